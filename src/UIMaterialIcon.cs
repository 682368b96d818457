/*
 * Fills a single material icon cell: the quality frame, the item sprite from the items atlas, an
 * optional selection marker, an optional corner flag chosen from the item's flag type, and an
 * owned/required count label. One SetItemData overload sets the selection marker, while the other
 * sets the count through SetNum. SetItemIcon and SetNum can also be called on their own; when the
 * inspector field is empty, they look up their sprite or label by child path. GetDefineID reads
 * back the stored define ID.
 */
using UnityEngine;

public class UIMaterialIcon : MonoBehaviour 
{

	/// <summary>
	/// The second constructor takes no define ID, so m_defineid stays 0 for items built with it.
	/// </summary>
	public class ItemData
	{
		public uint m_defineid;
		public uint m_iconid;
		public uint m_quality;

        public UIBagItem.EItemBgType m_bgType;
        public UIBagItem.EItemFalgType m_flagType;

        public ItemData( uint _defineid, uint _iconid, uint _quality, UIBagItem.EItemBgType _bgType = UIBagItem.EItemBgType.Normal, UIBagItem.EItemFalgType _flagType = UIBagItem.EItemFalgType.Normal)
		{
			m_defineid = _defineid;
			m_iconid = _iconid;
			m_quality = _quality;
            m_bgType = _bgType;
            m_flagType = _flagType;
		}

        public ItemData(uint _iconid, uint _quality, UIBagItem.EItemBgType _bgType = UIBagItem.EItemBgType.Normal, UIBagItem.EItemFalgType _flagType = UIBagItem.EItemFalgType.Normal)
        {
            m_iconid = _iconid;
            m_quality = _quality;
            m_bgType = _bgType;
            m_flagType = _flagType;
        }
	}
	
	public UISprite m_quality;
	public UISprite m_item;
	
	uint m_defineid;
	public UILabel m_numText;
	public GameObject m_select;

    uint m_requireNum;
    uint m_possessNum;

    public GameObject arr;

    public UISprite m_flag;

    //镶嵌位所需品质框
    public UISprite m_bg;
    
	// Use this for initialization
	void Awake () 
	{
	}

    public void SetItemData(UIMaterialIcon.ItemData _data, bool select = false)
    {
        m_quality.spriteName = "uibox_itemquality0" + _data.m_quality;
        m_item.atlas = UILogicHelper.GetAtlasByName( "Atlas_Items");
        m_item.spriteName = _data.m_iconid.ToString();
        m_defineid = _data.m_defineid;

        if (null != m_select)
        {
            NGUITools.SetActive(m_select, select);
        }

        if (null != m_flag)
        {
            // Only Normal, Fragment and Stone are handled, and any other flag type leaves the flag
            // sprite as it was. Here Normal uses sprite "1", while the overload with counts clears
            // the name instead.
            switch (_data.m_flagType)
            {
                case (UIBagItem.EItemFalgType.Normal):
                    {
                        m_flag.spriteName = "1";
                        break;
                    }
                case (UIBagItem.EItemFalgType.Fragment):
                    {
                        m_flag.spriteName = "piece";
                        break;
                    }
                case (UIBagItem.EItemFalgType.Stone):
                    {
                        m_flag.spriteName = "piece3";
                        break;
                    }
            }
        }
    }

    public void SetItemIcon(uint iconID)
    {
        if (null == m_item)
            m_item = transform.Find("Container/item").GetComponent<UISprite>();

        m_item.atlas = UILogicHelper.GetAtlasByName( "Atlas_Items");
        m_item.spriteName = iconID.ToString();
    }

    public void SetItemData(UIMaterialIcon.ItemData _data, uint possess, uint require)
    {
        m_quality.spriteName = "uibox_itemquality0" + _data.m_quality;
        m_item.atlas = UILogicHelper.GetAtlasByName( "Atlas_Items");
        m_item.spriteName = string.Empty + _data.m_iconid;
        m_defineid = _data.m_defineid;

        SetNum(possess,require);

        if (null != m_flag)
        {
            switch (_data.m_flagType)
            {
                case (UIBagItem.EItemFalgType.Normal):
                    {
                        m_flag.spriteName = string.Empty;
                        break;
                    }
                case (UIBagItem.EItemFalgType.Fragment):
                    {
                        m_flag.spriteName = "piece";
                        break;
                    }
                case (UIBagItem.EItemFalgType.Stone):
                    {
                        m_flag.spriteName = "piece3";
                        break;
                    }
            }
        }
    }

    public void SetNum(uint possess, uint require)
    {
        Debug.Log("SetNum()");
        if (null == m_numText)
        {
            // This is the same lazy lookup as in SetItemIcon, using the child named "num".
            m_numText = transform.Find("num").GetComponent<UILabel>();
        }

        // The label turns red when the player is short and green when there is enough. For
        // example, 3 owned of 5 shows a red "3/5", and 5 of 5 shows a green "5/5".
        if (possess < require)
            m_numText.color = Color.red;
        else
            m_numText.color = Color.green;

        m_numText.text = possess.ToString() + "/" + require.ToString();
    }

    public void SetArrVisible(bool _b)
    {
        NGUITools.SetActive(arr, _b);
    }

	public uint GetDefineID()
	{
		return m_defineid;
	}
	
	// Use this for initialization
	void Start() 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
