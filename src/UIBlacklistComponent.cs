using UnityEngine;

/// <summary>
/// Blacklist panel of the chat; a click on m_Mask hides it.
/// </summary>
public class UIBlacklistComponent : MonoBehaviour
{
    public UIEventListener m_Mask;
}
