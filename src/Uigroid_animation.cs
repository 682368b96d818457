using UnityEngine;

/// <summary>
/// Lays out the mission grid's rows after MissionGrid refills them.
/// </summary>
public class Uigroid_animation : MonoBehaviour
{
    public enum offset
    {
        MISSION,
    }

    public offset m_offset;

    /// <summary>
    /// Same list refilled: the active rows are laid out again and the scroll view stays where it is.
    /// </summary>
    public void reposition_in_prant()
    {
        GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Another list shown: the rows are laid out and the list goes back to its top.
    /// </summary>
    public void reposition_2()
    {
        GetComponent<UIGrid>().Reposition();
        NGUITools.FindInParents<UIScrollView>(gameObject).ResetPosition();
    }
}
