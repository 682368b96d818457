/*
 * Holds inspector references for a rank panel: two mode tabs with their selected states, a quit
 * button, a lower-left area and a looping grid.
 */
using UnityEngine;

public class UIDupRankComponet : MonoBehaviour
{ 
    public GameObject m_dupNormal;
    public GameObject m_dupJY;
    public GameObject m_dupNormalsSelect;
    public GameObject m_dupJYSelect;
    public UIButton m_quitButton;

    public GameObject m_leftDownArea;
    public LoopScrollView_ZX m_loopGrid;
}
