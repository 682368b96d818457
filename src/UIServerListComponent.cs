/*
 * Exposes inspector-assigned widgets for a server list screen: title labels, a close button, a
 * looped title list, and a server list grid.
 */
using UnityEngine;

public class UIServerListComponent : MonoBehaviour
{
    #region self UI
    public UILabel m_labTitle;
    public UILabel m_labLastLogin;
    public UIButton m_btnClose;

    // left list , title list
    public UIGrid m_GridTitleList;
    public UIScrollView m_scrollTitleList;
    public LoopScrollView_ZX m_loopScrollTitle;

    public UIServerListLine m_lineLastServer;
    public UIServerListLine m_ServerLine;
    public UIGrid m_GridServerList;
    public UIScrollView m_ScrollServerList;
    #endregion

}
