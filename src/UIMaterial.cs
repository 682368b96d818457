/*
 * Drives one material slot in NGUI. SetItemData fills the quality frame and icon from an ItemData
 * and stores its define ID and position for GetDefineID and GetPos. It then hands the chosen
 * EState to SetMaterialState, which tints the icon and toggles the state-text and cross sprites. A
 * separate tween path starts with PlayTween(true); when that tween finishes, ResetTween runs the
 * callback set by SetDelegate, rewinds the tweens and hides the tween's object. SetEffectItemData
 * changes only the frame and icon and leaves the stored IDs and state alone.
 */
using UnityEngine;

public class UIMaterial : MonoBehaviour
{

    /// <summary>
    /// Carries what one slot shows. SetItemData copies m_pos and m_defineID into the component, and
    /// GetPos and GetDefineID read them back.
    /// </summary>
    public class ItemData
    {
        public uint m_defineID;
        public string m_itemname;
        public uint m_iconid;
        public uint m_quality;
        public uint m_pos;

        public ItemData(uint _defineID, string _itemname, uint _iconid, uint _quality, uint _pos)
        {
            m_defineID = _defineID;
            m_itemname = _itemname;
            m_iconid = _iconid;
            m_quality = _quality;
            m_pos = _pos;
        }
    }


    public enum EState : int
    {
        Normal = 0,
        CanEquip = 1,
        CanMerge = 2,
        NoneExist = 3,
        CanNotEquip = 4,
        GodUtensilTip = 5,
    };
    EventDelegate.Callback m_delegate;

    public UISprite m_quality;
    public UISprite m_item;
    public UISprite m_add;
    public UISprite m_stateText;
    public UITweener m_Tween;

    uint m_pos;
    uint m_defineid;
    Color m_colorOrg;
    private EState m_state;

	public UIAtlas m_greyAtlas;

    /// <summary>
    /// With no tween assigned, only the icon's starting colour is recorded. With one, the tween is
    /// put in group 1 and played in reverse through Play(false).
    /// </summary>
    void Awake()
    {
        if (m_Tween == null)
        {
            m_colorOrg = m_item.color;
            return;
        }

        m_Tween.tweenGroup = 1;
        m_Tween.Play(false);
    }

    public EState GetState()
    {
        return m_state;
    }

    /// <summary>
    /// The icon takes the atlas passed, or the item atlas when none is.
    /// </summary>
    public void SetItemData(ItemData _data, EState state, UIAtlas _atlas = null, string str = "")
    {
        // The quality is appended as decimal digits, so quality 3 gives "uibox_itemquality03" and
        // quality 12 gives "uibox_itemquality012".
        m_quality.spriteName = "uibox_itemquality0" + _data.m_quality;

        if (_atlas != null)
            m_item.atlas = _atlas;
        else
            m_item.atlas = UILogicHelper.GetAtlasByName( "Atlas_Items");
        // The icon sprite name is the icon id as text, so icon 1042 selects sprite "1042".
        m_item.spriteName = string.Empty + _data.m_iconid;
        m_defineid = _data.m_defineID;
        m_pos = _data.m_pos;
        // This call comes last so that the state visuals apply on top of the icon that was just
        // set.
        SetMaterialState(state, str);

    }

    public void SetMaterialState(EState state, string str = "")
    {
        // The state is stored even when no case matches. GodUtensilTip has no case below, so it
        // only changes what GetState returns and leaves the sprites as they were.
        m_state = state;
        switch (state)
        {
            case EState.Normal:
                {
                    m_item.color = new Color(255, 255, 255, 255);
                    NGUITools.SetActive(m_add.gameObject, false);
                    NGUITools.SetActive(m_stateText.gameObject, false);
                }
                break;
            case EState.CanEquip:
                {
                    // CanEquip and CanMerge differ only in the state-text sprite, and both show
                    // the green cross.
                    m_item.color = new Color(0, 255, 255);
                    NGUITools.SetActive(m_stateText.gameObject, true);
                    m_stateText.spriteName = "txt_kzb";
                    m_add.spriteName = "ui_cross_green";
                    NGUITools.SetActive(m_add.gameObject, true);
                }
                break;

            case EState.CanMerge:
                {
                    m_item.color = new Color(0, 255, 255);
                    NGUITools.SetActive(m_stateText.gameObject, true);
                    m_stateText.spriteName = "txt_khc";
                    m_add.spriteName = "ui_cross_green";
                    NGUITools.SetActive(m_add.gameObject, true);
                }
                break;
            case EState.NoneExist:
                {
                    // NoneExist is the only state besides Normal that hides the cross sprite.
                    m_item.color = new Color(0, 255, 255);
                    NGUITools.SetActive(m_stateText.gameObject, true);
                    m_stateText.spriteName = "txt_wuzb";
                    NGUITools.SetActive(m_add.gameObject, false);
                }
                break;
            case EState.CanNotEquip:
                {
                    m_item.color = new Color(0, 255, 255);
                    m_stateText.spriteName = "txt_wzb";
                    NGUITools.SetActive(m_stateText.gameObject, true);
                    m_add.spriteName = "ui_cross_black";
                    NGUITools.SetActive(m_add.gameObject, true);
                }
                break;
        }
	}
    /// <summary>
    /// Only the frame and icon are refreshed; m_defineid, m_pos and m_state keep their earlier
    /// values.
    /// </summary>
    public void SetEffectItemData(ItemData _data)
    {
        m_quality.spriteName = "uibox_itemquality0" + _data.m_quality;
        m_item.atlas = UILogicHelper.GetAtlasByName( "Atlas_Items");
        m_item.spriteName = string.Empty + _data.m_iconid;
    }

    /// <summary>
    /// Passing true enables the tween, registers ResetTween as its finish handler and plays it
    /// forward. Passing false sets enabled to false and plays the tween backward without
    /// registering a handler.
    /// </summary>
    public void PlayTween(bool _b)
    {
        m_Tween.tweenGroup = 1;
        m_Tween.enabled = _b;
        if(_b)
        {
            m_Tween.SetOnFinished( ResetTween);
            m_Tween.Play(_b);
            
        }
        else
        {
            m_Tween.Play(false);
        }
    }

    /// <summary>
    /// Runs as the tween's finish handler. The caller's callback fires first, then the main tween
    /// is rewound along with the TweenScale and TweenAlpha on this same object, and the tween's
    /// object is hidden. Both TweenScale and TweenAlpha must exist on this object, because their
    /// GetComponent results are used without a check.
    /// </summary>
    void ResetTween()
    {
        if(m_delegate != null)
        {
            m_delegate();
        }
        m_Tween.ResetToBeginning();
        transform.GetComponent<TweenScale>().ResetToBeginning();
        transform.GetComponent<TweenAlpha>().ResetToBeginning();

        NGUITools.SetActive( m_Tween.gameObject, false);
    }

    public void SetDelegate(EventDelegate.Callback _delegate)
    {
        m_delegate = _delegate;
    }

    public uint GetPos()
    {
        return m_pos;
    }

    public uint GetDefineID()
    {
        return m_defineid;
    }
    
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
