/*
 * A purchase window for four box draws: gold or diamond, once or ten times. OnShow binds the four
 * buy buttons and the close object to handlers the caller passes in a fixed order. The setter
 * methods each route one text to a label chosen by EBoxType. Only the single-draw types have
 * cooldown and button-caption labels; ten-draw types and unknown values just log a message.
 * Closing passes false to the callback given as the first close argument.
 */
using System.Collections;
using UnityEngine;

public class UITreasureBoxComponent : UIMaster
{
    public UIButton m_BuyDiamond_One;
    public UIButton m_BuyDiamond_Ten;
    public UIButton m_BuyGold_One;
    public UIButton m_BuyGold_Ten;
    public UILabel m_textGoldOne_Cost;
    public UILabel m_textGoldTen_Cost;
    public UILabel m_textDiamondOne_Cost;
    public UILabel m_textDiamondTen_Cost;
    public UILabel m_textFreeCD_Gold;
    public UILabel m_textFreeCD_Diamond;
    public GameObject m_btnClose;
    public GameObject m_Contains;
    public GameObject m_objEffectDiamondOnce;
    public GameObject m_objEffectDiamondTen;
    public GameObject m_objEffectGoldOnce;
    public UILabel m_textDiamondOne_tip;
    public UILabel m_textDesc;
    public UILabel m_textOnce_Gold;
    public UILabel m_textOnce_Diamond;
    public UILabel m_textTen_Gold;
    public UILabel m_textTen_Diamond;
    public UILabel m_textBtnGoldOne;
    public UILabel m_textBtnDiamondOne;
    public UILabel m_textBtnDiamondTen;
    public UILabel m_title;
    public Animation[] m_Animations;
    /// <summary>
    /// Starts as four null slots, which must be filled in the inspector before use.
    /// </summary>
    public UILabel[] m_textItemTitle = new UILabel[4];

    protected override void OnAwake()
    {
    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnClose(params object[] _args)
    {
        ((UIMaster.CloseCallback) _args[0])(false);
    }

    protected override void OnReShow()
    {
    }

    protected override void OnShow(params object[] _args)
    {
        // _args holds four EventDelegate.Callback values in this order: gold once, gold ten,
        // diamond once, diamond ten. Then comes a UIEventListener.VoidDelegate for close. A
        // shorter array or a wrong type throws. The buy handlers are added to each button's
        // onClick list, while the close handler is assigned and replaces any earlier one.
        EventDelegate.Add(this.m_BuyGold_One.onClick, (EventDelegate.Callback) _args[0]);
        EventDelegate.Add(this.m_BuyGold_Ten.onClick, (EventDelegate.Callback) _args[1]);
        EventDelegate.Add(this.m_BuyDiamond_One.onClick, (EventDelegate.Callback) _args[2]);
        EventDelegate.Add(this.m_BuyDiamond_Ten.onClick, (EventDelegate.Callback) _args[3]);
        this.m_btnClose.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate) _args[4];
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnUpdate()
    {
    }

    /// <summary>
    /// Writes the price text of the given draw type into its own cost label.
    /// </summary>
    public void SetCost(string _costStr, UITreasureBoxComponent.EBoxType _type)
    {
        switch (_type)
        {
            case UITreasureBoxComponent.EBoxType.Gold_One:
                this.m_textGoldOne_Cost.text = _costStr;
                break;

            case UITreasureBoxComponent.EBoxType.Gold_Ten:
                this.m_textGoldTen_Cost.text = _costStr;
                break;

            case UITreasureBoxComponent.EBoxType.Diamond_One:
                this.m_textDiamondOne_Cost.text = _costStr;
                break;

            case UITreasureBoxComponent.EBoxType.Diamond_Ten:
                this.m_textDiamondTen_Cost.text = _costStr;
                break;

            // Any value outside 1 to 4, such as a zero cast to EBoxType, only logs and changes no
            // label.
            default:
                Debug.Log("CD BoxType not Found.....type = " + _type);
                break;
        }
    }

    /// <summary>
    /// Only gold-once and diamond-once have a cooldown label. The ten-draw types log an error and
    /// leave every label unchanged.
    /// </summary>
    public void SetFreeCD(string _costStr, UITreasureBoxComponent.EBoxType _type)
    {
        switch (_type)
        {
            case UITreasureBoxComponent.EBoxType.Gold_One:
                this.m_textFreeCD_Gold.text = _costStr;
                break;

            case UITreasureBoxComponent.EBoxType.Gold_Ten:
                Debug.Log("CD BoxType Err.....type = " + _type);
                break;

            case UITreasureBoxComponent.EBoxType.Diamond_One:
                this.m_textFreeCD_Diamond.text = _costStr;
                break;

            case UITreasureBoxComponent.EBoxType.Diamond_Ten:
                Debug.Log("CD BoxType Err.....type = " + _type);
                break;

            default:
                Debug.Log("CD BoxType not Found.....type = " + _type);
                break;
        }
    }

    /// <summary>
    /// Sets the caption of a single-draw buy button. Ten-draw captions cannot be changed here;
    /// those calls only log.
    /// </summary>
    public void SetButtonState(string _str, UITreasureBoxComponent.EBoxType _type)
    {
        switch (_type)
        {
            case UITreasureBoxComponent.EBoxType.Gold_One:
                this.m_textBtnGoldOne.text = _str;
                break;

            case UITreasureBoxComponent.EBoxType.Gold_Ten:
                Debug.Log("CD BoxType Err.....type = " + _type);
                break;

            case UITreasureBoxComponent.EBoxType.Diamond_One:
                this.m_textBtnDiamondOne.text = _str;
                break;

            case UITreasureBoxComponent.EBoxType.Diamond_Ten:
                Debug.Log("CD BoxType Err.....type = " + _type);
                break;

            default:
                Debug.Log("CD BoxType not Found.....type = " + _type);
                break;
        }
    }

    /// <summary>
    /// Values start at 1, so default(EBoxType), which is 0, matches no case and falls to the
    /// default branch. UITreasureBoxResult.SetCost switches on the same values.
    /// </summary>
    public enum EBoxType
    {
        Gold_One = 1,
        Gold_Ten = 2,
        Diamond_One = 3,
        Diamond_Ten = 4
    }
}
