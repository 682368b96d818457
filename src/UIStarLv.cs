using UnityEngine;

/// <summary>
/// Row of star sprites showing a star level.
/// </summary>
public class UIStarLv : MonoBehaviour
{
    public UISprite[] m_Stars;

    /// <summary>
    /// Shows the first _lv stars and hides the rest.
    /// </summary>
    public void SetStarLvVisible(uint _lv)
    {
        for (int i = 0; i < m_Stars.Length; i++)
        {
            NGUITools.SetActive(m_Stars[i].gameObject, i < _lv);
        }
    }
}
