/*
 * Holds a title row's background, label and selection marker.
 */
using UnityEngine;


public class UIServerListTitleLine : MonoBehaviour
{
    #region component
    public UISprite m_sprbg;
    public UILabel m_labTitle;
    public GameObject m_selected;
    #endregion 
}
