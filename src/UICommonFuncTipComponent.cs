/*
 * Holds Inspector references for a titled tip with a close button.
 */
using UnityEngine;

public class UICommonFuncTipComponent : MonoBehaviour
{
    public UILabel m_labTitle;
    public UILabel m_labDesc;

    public UIEventListener m_btnClose;

}
