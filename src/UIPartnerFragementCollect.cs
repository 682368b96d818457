/*
 * Fills a detail panel for a partner or item: icon, quality frame, stars, name, attribute text,
 * title, collection progress and the list of ways to get it. Callers build a Data holding every
 * value and pass it to SetData; clicking the mask calls the close delegate.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPartnerFragementCollect : MonoBehaviour
{
    /// <summary>
    /// Plain holder of display values; the only constructor sets every field, so m_isPartner's
    /// default of true is always replaced.
    /// </summary>
    public class Data
    {
        public Data(string _itemName,string _strAttr, string _title, uint _itemIconId, uint _ItemColor, uint _posses, int _require,
            List<UIGenPathItem.Data> _genPath,uint _star,bool _isPartner,string _strFlag,string _genPathTip = null)
        {
            m_ItemName = _itemName;
            m_strAttr = _strAttr;
            m_strTitle = _title;
            m_ItemIconId = _itemIconId;
            m_ItemColor = _ItemColor;
            m_posses = _posses;
            m_require = _require;
            m_genPath = _genPath;
            m_isPartner = _isPartner;
            m_genPathTip = _genPathTip;
            m_star = _star;
            m_strFlag = _strFlag;
        }
        
        public string m_ItemName;
        public string m_strAttr;
        public string m_strTitle;
        public uint m_ItemIconId;
        public uint m_ItemColor;
        /// <summary>
        /// Owned and needed counts for the progress bar, which SetData shows only for partners
        /// whose m_require is above zero.
        /// </summary>
        public uint m_posses;
        public int m_require;
        public uint m_star;
        public string m_strFlag;
        public bool m_isPartner = true;
        public List<UIGenPathItem.Data> m_genPath;
        public string m_genPathTip;
    }
    public delegate void delegateClose();

    public UIGotProcess m_genPath;
    public UILabel m_ItemName;
    public UILabel m_ItemAttr;
    public UILabel m_Title;

    public UISprite m_PartnerIcon;
    public UISprite m_PartnerColor;
    public UIStarLv m_Star;

    public UIRankProgress m_CollectProgress;

    public GameObject flag;
    public GameObject mask;

    public delegateClose m_delegateClose;

    void OnClose(GameObject obj)
    {
        m_delegateClose();
    }

    void Awake()
    {
        if (mask != null)
        {
            // Expects mask to already carry a UIEventListener; none is added here.
            mask.GetComponent<UIEventListener>().onClick = OnClose;
        }
    }

    public void SetData(Data data)
    {
        // Partners use sprite "icon_" plus the id from Atlas_Monsters and show progress instead of
        // attribute text when m_require is above zero. Items use the bare id from Atlas_Items and
        // leave both visibilities as they were.
        if (data.m_isPartner)
        {
            m_PartnerIcon.spriteName = "icon_" + data.m_ItemIconId.ToString();
            // The quality number is appended to the frame name, e.g. colour 3 gives
            // uibox_itemquality03.
            m_PartnerColor.spriteName = "uibox_itemquality0" + data.m_ItemColor.ToString();
            if (data.m_require > 0)
            {
                NGUITools.SetActive(m_ItemAttr.gameObject, false);
                NGUITools.SetActive(m_CollectProgress.gameObject, true);
                m_CollectProgress.SetProgress(data.m_posses, data.m_require, string.Empty);
            }
            else
            {
                NGUITools.SetActive(m_ItemAttr.gameObject, true);
                NGUITools.SetActive(m_CollectProgress.gameObject, false);
            }
            m_PartnerIcon.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
        }
        else
        {
            m_PartnerIcon.spriteName = data.m_ItemIconId.ToString();
            m_PartnerIcon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
            m_PartnerColor.spriteName = "uibox_itemquality0" + data.m_ItemColor.ToString();
        }
          
        flag.GetComponent<UISprite>().spriteName = data.m_strFlag;

        m_Star.SetStarLvVisible(data.m_star);
        m_ItemName.text = data.m_ItemName;
        m_ItemName.color =  UILogicHelper.GetQualityColor(data.m_ItemColor, false);
        m_ItemAttr.text = data.m_strAttr;
        m_Title.text = data.m_strTitle;
        // m_genPath must not be null, since its Count is read right after.
        m_genPath.AddGridItem(data.m_genPath);
        // The tip shows only when there are no sources.
        if (data.m_genPath.Count<1)
        {
            UILabel tip = base.gameObject.transform.Find("Background/GotProcess/Sprite/Scroll View/tip").GetComponent<UILabel>();
            NGUITools.SetActive(tip.gameObject, true);
            // Without a custom tip, the label keeps whatever text it already had.
            if (data.m_genPathTip != null)
            {
                tip.text = data.m_genPathTip;
            }
        }
        else
        {
            NGUITools.SetActive(base.gameObject.transform.Find("Background/GotProcess/Sprite/Scroll View/tip").gameObject, false);
        }
    }

    void Start()
    {

    }
}
