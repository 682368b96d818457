/*
 * One reward slot in a box-draw result. SetItemData builds the icon, quality frame, name, count,
 * stars, flag and background from a TreasureBoxItemData, and stores its id, quality and type.
 * PlayTween(true) runs a 0.3 s entrance tween whose finish calls ShowModel. Through delegates set
 * by the owner, ShowModel adds a quality effect above quality 2, reports the item as shown, and
 * starts passing presses to the tips delegate.
 */
using UnityEngine;

public class UITreasureBoxItem : MonoBehaviour
{
    public UISprite m_Quality;
    public UISprite m_Icon;
    public UILabel m_name;
    public UIStarLv m_star;
    public UILabel m_Num;
    public UITweener m_Tween;
    public UISprite m_flag;
    public UISprite m_bg;
    public UIEventListener m_EventListener;
    public UITreasureBoxItem.delegateShowModel m_delegateShowModel;
    public UITreasureBoxItem.delegateAddEffect m_delegateAddEffect;
    public UITreasureBoxItem.delegateShowButton m_delegateShowButton;
    public UITreasureBoxItem.delegateShowTips m_delegateShowTips;
    private uint modelID;
    private uint m_color;
    private uint m_type;

    private void Awake()
    {
        // m_type is set only by SetItemData, so this check sees real data only if SetItemData ran
        // before the object first became active. Otherwise m_type is 0 and the tween branch runs.
        // Type 11 passes true as the second argument and type 4 passes false.
        if ((this.m_type == 4) || (this.m_type == 11))
        {
            if (this.m_delegateShowModel != null)
            {
                this.m_delegateShowModel(this.modelID, this.m_type != 4);
            }
        }
        else if (this.m_Tween != null)
        {
            this.m_Tween.tweenGroup = 1;
            // Play(false) runs the tween backwards.
            this.m_Tween.Play(false);
        }
    }

    private void OnPressTip(GameObject obj, bool pressed)
    {
        // Fires on both press and release, with pressed passed through as the open-or-close flag.
        this.m_delegateShowTips(this.modelID, this.m_type, pressed);
    }

    private void Start()
    {
    }

    public void SetItemData(TreasureBoxItemData _data)
    {
        this.modelID = _data.m_defineid;
        this.m_color = _data.m_quality;
        // Type 4 uses monster icons named icon_ plus the id and a two-digit quality frame: quality
        // 3 gives uibox_quality03. Every other type uses item icons named by the bare id, and
        // frames named uibox_itemquality0 plus the quality, such as uibox_itemquality03.
        switch (_data.m_itemtype)
        {
            case 4:
                this.m_Icon.spriteName = "icon_" + _data.m_iconid;
                this.m_Icon.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                this.m_Quality.spriteName = "uibox_quality" + _data.m_quality.ToString("00");
                break;

            default:
                this.m_Icon.spriteName = _data.m_iconid.ToString();
                this.m_Icon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                this.m_Quality.spriteName = "uibox_itemquality0" + _data.m_quality.ToString();
                break;
        }
        if (this.m_name != null)
        {
            this.m_name.text = _data.m_itemname;
        }
        if (this.m_Num != null)
        {
            // Counts of 0 or 1 show no number.
            if (_data.m_num > 1)
            {
                uint count = _data.m_num;
                string countText = count.ToString();
                // Counts above 10000 are shown in units of 10000 plus a suffix string: 30000
                // becomes 3 and 15000 becomes 1.5. Exactly 10000 is not above the limit and prints
                // as 10000.
                if (count > 0x2710)
                {
                    if ((count % 0x2710) == 0)
                    {
                        count /= 0x2710;
                        countText = count.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                    }
                    else
                    {
                        float scaledCount = count / 10000f;
                        countText = scaledCount.ToString() + UILogicHelper.m_delegateGetUIStringById("TRIAL_HUOBI");
                    }
                }
                this.m_Num.text = countText;
            }
            else
            {
                this.m_Num.text = string.Empty;
            }
        }
        if (this.m_star != null)
        {
            this.m_star.SetStarLvVisible(_data.m_star);
        }
        // Stored after the display is built; Awake and OnPressTip read this value.
        this.m_type = _data.m_itemtype;
        if (this.m_flag != null)
        {
            switch (_data.m_flag)
            {
                case UIBagItem.EItemFalgType.Normal:
                    this.m_flag.spriteName = "0";
                    break;

                case UIBagItem.EItemFalgType.Fragment:
                    this.m_flag.spriteName = "piece";
                    break;

                // Stone replaces the icon and frame chosen above with a monster icon and an
                // item-style frame, whatever the item type.
                case UIBagItem.EItemFalgType.Stone:
                    this.m_flag.spriteName = "piece3";
                    this.m_Icon.spriteName = "icon_" + _data.m_iconid;
                    this.m_Icon.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                    this.m_Quality.spriteName = "uibox_itemquality0" + _data.m_quality;
                    break;
            }
        }
        if (this.m_bg != null)
        {
            this.m_bg.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
            switch (_data.m_bg)
            {
                case UIBagItem.EItemBgType.Normal:
                    this.m_bg.spriteName = "uibox_bg2";
                    break;

                // Crystal shrinks the icon to 70%; the other branches leave its scale as it was.
                case UIBagItem.EItemBgType.Crystal:
                    this.m_bg.spriteName = "uibox_bg2";
                    this.m_Icon.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    break;

                case UIBagItem.EItemBgType.GodUtensil:
                    this.m_bg.spriteName = "uibox_bg2";
                    break;
            }
        }
    }

    /// <summary>
    /// Forces tween group 1 and a 0.3 s duration. Only the forward play attaches ShowModel as the
    /// finish callback; the backward play clears it.
    /// </summary>
    public void PlayTween(bool _b)
    {
        // With no tween, nothing runs, so ShowModel is never reached for this item.
        if (this.m_Tween == null)
        {
            return;
        }
        this.m_Tween.tweenGroup = 1;
        this.m_Tween.duration = 0.3f;
        this.m_Tween.enabled = _b;
        if (_b)
        {
            this.m_Tween.SetOnFinished(new EventDelegate.Callback(this.ShowModel));
            this.m_Tween.Play(_b);
        }
        else
        {
            this.m_Tween.onFinished.Clear();
            this.m_Tween.Play(false);
        }
    }

    private void ShowModel()
    {
        // Only quality 3 and up gets an effect; UITreasureBoxResult.AddEffect maps quality 3 to
        // the first entry of its effect array.
        if (this.m_color > 2)
        {
            this.m_delegateAddEffect(base.gameObject, this.m_color);
        }
        if (this.m_delegateShowButton != null)
        {
            this.m_delegateShowButton();
        }
        // Press tips become available only after the entrance tween has finished.
        this.m_EventListener.onPress = new UIEventListener.BoolDelegate(this.OnPressTip);
    }

    public uint GetDefineID()
    {
        return this.modelID;
    }

    /// <summary>
    /// Plain data holder. Optional arguments default to an empty name, zero stars, and the zero
    /// values of the flag and background enums.
    /// </summary>
    public class TreasureBoxItemData
    {
        public UIBagItem.EItemBgType m_bg;
        public uint m_defineid;
        public UIBagItem.EItemFalgType m_flag;
        public uint m_iconid;
        public string m_itemname;
        public uint m_itemtype;
        public uint m_num;
        public uint m_quality;
        public uint m_star;

        public TreasureBoxItemData(uint _defineid, uint _itemtype, uint _num, uint _iconid, uint _quality, string _itemname = "", uint _star = 0, UIBagItem.EItemFalgType _flag = 0, UIBagItem.EItemBgType _bg = 0)
        {
            this.m_defineid = _defineid;
            this.m_itemtype = _itemtype;
            this.m_num = _num;
            this.m_iconid = _iconid;
            this.m_quality = _quality;
            this.m_star = _star;
            this.m_itemname = _itemname;
            this.m_flag = _flag;
            this.m_bg = _bg;
        }
    }

    /// <summary>
    /// color is the item's quality value, always above 2 when ShowModel calls it.
    /// </summary>
    public delegate void delegateAddEffect(GameObject obj, uint color);

    public delegate void delegateShowButton();

    public delegate void delegateShowModel(uint _id, bool _isHaved);

    public delegate void delegateShowTips(uint _id, uint nType, bool bOpen);
}
