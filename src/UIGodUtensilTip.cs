/*
 * Tooltip for an equipment item. Awake looks up its quality, icon, name, attribute, description
 * and required-level widgets by scene path and hides the required-level row. SetItemData fills the
 * widgets from an ItemData and keeps its Guid.
 */
using UnityEngine;
using System;

public class UIGodUtensilTip : MonoBehaviour
{
    public class ItemData
    {
        //装备ID
        public Guid m_uid;
        //装备名
        public string m_itemname;
        public string m_Attr;
        public string m_Desc;
        //装备图标ID
        public uint m_iconid;
        //装备品质
        public uint m_quality;
        public ItemData(Guid _uid, string _itemname,
        string _Attr, string _Desc, uint _iconid, uint _quality)
        {
            m_uid = _uid;
            m_itemname = _itemname;
            m_Attr = _Attr;
            m_Desc = _Desc;
            m_iconid = _iconid;
            m_quality = _quality;
        }
    }

    private UISprite m_Quality;
    private UISprite m_Item;
    private UILabel m_Attr;
    private UILabel m_Desc;
    private UILabel m_ItemName;
    private UILabel m_Lv;

    private GameObject m_require;
    private Guid m_guid;
    private string m_strDesc;
    private string m_strAttr;

        void Awake()
        {
            // GameObject.Find searches the whole scene rather than this object's children, so
            // these paths resolve to whichever matching active object it returns; inactive targets
            // are not found.
            m_Quality = GameObject.Find("Container/Sprite/quality").GetComponent<UISprite>();
            m_Item = GameObject.Find("Container/Sprite/Icon").GetComponent<UISprite>();
            m_ItemName = GameObject.Find("Container/Sprite/itemname").GetComponent<UILabel>();
            m_Attr = GameObject.Find("Container/Sprite/attribute").GetComponent<UILabel>();
            m_Desc = GameObject.Find("Container/Sprite/desc").GetComponent<UILabel>();

            //level
            m_Lv = GameObject.Find("Container/Sprite/require/requireLV").GetComponent<UILabel>();
            //传承
            m_require = GameObject.Find("Container/Sprite/require");
            NGUITools.SetActive(m_require, false);
        }

    /// <summary>
    /// The row is hidden unless bShow is true, but the level text is written either way.
    /// </summary>
    private void SetRequireLv(int lv, bool bShow=false)
    {
        NGUITools.SetActive(m_require, bShow);
        m_Lv.text = lv.ToString();
    }

    public void SetItemData(ItemData _data)
    {
        // The quality sprite is cleared rather than set; the icon sprite name is the icon id as
        // text.
        m_Quality.spriteName = string.Empty;
        m_Item.spriteName = string.Empty + _data.m_iconid.ToString();
        SetItemNameText(_data.m_itemname);
        SetAttrText(_data.m_Attr);
        SetDescText(_data.m_Desc);

        m_guid = _data.m_uid;
    }


    public void SetItemNameText(string str)
    {
        m_ItemName.text = str;
    }

    public void SetAttrText(string str)
    {
        m_Attr.text = str;
    }

    private Guid GetGuid()
    {
        return m_guid;
    }

    public void SetDescText(string str)
    {
        m_Desc.text = str;
    }

	// Use this for initialization
	void Start ()
    {
        // Start runs after Awake has hidden the row, so the required-level row becomes visible
        // with the value 100.
        SetRequireLv(100, true);
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
