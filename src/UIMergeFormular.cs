/*
 * Shows a crafting recipe screen for one item and lets the player drill down into its ingredients.
 * The owner assigns the public delegates, which answer each lookup by item id (name, icon,
 * quality, cost, ingredients, bag count, required counts, sources) and carry out the merge and
 * close actions. ResetUI then rebuilds the view. It keeps a path of visited ids, shown as icons in
 * the materials scroll. It lays out either the item's icon, a row of ingredient icons and the
 * UIMergeTree branch lines, or, when the item has no ingredients, the list of ways to get it.
 * Clicking an ingredient or a path icon calls ResetUI with that id, and the OK button steps back
 * one level until only the first entry is left, when the close delegate runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIMergeFormular : MonoBehaviour
{
    /// <summary>
    /// The two layouts AdjustUI switches between: the recipe tree with the merge button, or the
    /// source list with the OK button.
    /// </summary>
    public enum UIState
    {
        Merge,
        GenPath,
    }

    /// <summary>
    /// Callbacks supplied by the owner of this panel; every one that takes an argument is keyed by
    /// an item id.
    /// </summary>
    public delegate List<uint> delegateFunc1(uint defineid);
    public delegate uint delegateFunc2(uint defineid);
    public delegate void delegateMergeBtn(uint defineid);
    public delegate uint delegateGetNumInBag(uint defineid);
    public delegate string delegateGetItemName(uint defineid);
    public delegate List<UIGenPathItem.Data> delegateGetGenPathData(uint defineid);
    public delegate void delegateUpdateMaterialTipState();
    public delegate uint delegateGetCost(uint id);
    public delegate uint delegateGetItemQuality(uint id);
    public delegate uint[] delegateGetComposeNum(uint id);
    public delegate void delegatePlayClick();
    public delegate uint delegateMoney();
    public delegate void delegateClose();

    /// <summary>
    /// Ingredient ids of the current item, one entry per slot, so an ingredient needed in two slots
    /// appears twice.
    /// </summary>
    private List<uint> m_SubMaterialList;
    /// <summary>
    /// Ids visited from the first item shown to the current one; the last entry is the item on
    /// screen after each ResetUI.
    /// </summary>
    private List<uint> m_MergeSequenceList;

    /// <summary>
    /// Holds the merge cost text written by SetCost; ResetUI hides it in the source layout.
    /// </summary>
    public UILabel m_cost;
    public UILabel m_materialname;

    public GameObject m_MaterialGotProcess;
    public GameObject m_MergeTree;
    public GameObject m_MaterialsScroll;
    public GameObject m_btnMerge;
    public GameObject m_btnOK;
    public GameObject arr;
    public GameObject costText;

    public GameObject _ICON;
    public GameObject m_item;
    public UIGrid m_scroll;
    /// <summary>
    /// Written by SetCost_totem, separately from m_cost.
    /// </summary>
    public UILabel m_money;
    public UIButton m_qh;

    public int SequenceGap;
    /// <summary>
    /// SubMaterialSize plus SubGap is the horizontal step between ingredient icons for rows of
    /// fewer than four; larger rows use a fixed step of 96.
    /// </summary>
    public int SubMaterialSize;
    public int SubGap;
    /// <summary>
    /// Passed to UIMergeTree.DrawBranch as the full vertical length, split between trunk and
    /// branches.
    /// </summary>
    public int MergeTreeHeight;

    /// <summary>
    /// ResetUI stops right after creating its lists unless the sub-material, icon, bag-count and
    /// item-name delegates are all set.
    /// </summary>
    public delegateFunc1 m_delegateGetSubMaterial;
    public delegateFunc2 m_delegateGetMaterilaIcon;
    public delegateMergeBtn m_delegateMergeBtn;
    public delegateGetNumInBag m_delegateGetNumInBag;
    public delegateGetItemName m_delegateGetItemName;
    public delegateGetGenPathData m_delegateGetGenPathData;
    public delegateUpdateMaterialTipState m_delegateUpdateMaterialTipState;
    public delegateGetCost m_delegateGetCost;
    public delegateGetItemQuality m_delegateGetItemQuality;
    public delegateGetComposeNum m_delegateGetComposeNum;
    public delegatePlayClick m_delegatePlayClick;
    public delegateMoney m_delegateGetMoney;
    public delegateClose m_delegateClose;
    /// <summary>
    /// Id of the item on screen; the merge button passes it to m_delegateMergeBtn.
    /// </summary>
    private uint m_MergeID;
    /// <summary>
    /// Icons made by ResetUI for the current item, destroyed at the start of the next ResetUI call.
    /// </summary>
    private List<GameObject> m_clones;

    /// <summary>
    /// Scratch holder reused for each icon's data while ResetUI builds them.
    /// </summary>
    private UIMaterialIcon.ItemData _data;

    /// <summary>
    /// Shared handler for ingredient icons and path icons: reloading for the clicked id either
    /// appends it to the path or cuts the path back to it.
    /// </summary>
    void OnMaterialIconClick(GameObject obj)
    {
        uint _defineid = obj.GetComponent<UIMaterialIcon>().GetDefineID();
        ResetUI(_defineid);
        m_delegatePlayClick();
    }
    /// <summary>
    /// The arr object is hidden in both layouts.
    /// </summary>
    void AdjustUI(UIState eState)
    {
        switch (eState)
        {
            case UIState.Merge:
                NGUITools.SetActive(m_MergeTree, true);
                NGUITools.SetActive(m_MaterialGotProcess, false);
                NGUITools.SetActive(arr, false);
                NGUITools.SetActive(m_btnMerge, true);
                NGUITools.SetActive(m_btnOK, false);
                break;
            case UIState.GenPath:
                NGUITools.SetActive(m_MergeTree, false);
                NGUITools.SetActive(m_MaterialGotProcess, true);
                NGUITools.SetActive(arr, false);
                NGUITools.SetActive(m_btnMerge, false);
                NGUITools.SetActive(m_btnOK, true);
                break;
        }
    }


    /// <summary>
    /// Adds an event listener to each button if it lacks one, then wires the merge button to
    /// SendPacketFunc and the OK button to OnClose, replacing any earlier onClick.
    /// </summary>
    void Awake()
    {
        if (m_btnMerge.GetComponent<UIEventListener>() == null)
        {
            m_btnMerge.AddComponent<UIEventListener>();
        }
        m_btnMerge.GetComponent<UIEventListener>().onClick = SendPacketFunc;

        if (m_btnOK.GetComponent<UIEventListener>() == null)
        {
            m_btnOK.AddComponent<UIEventListener>();
        }
        m_btnOK.GetComponent<UIEventListener>().onClick = OnClose;
    }
    /// <summary>
    /// Writes a cost into m_money in white, or in red when isEnough is false; a cost of zero hides
    /// the label.
    /// </summary>
    public void SetCost_totem(uint _cost, bool isEnough = true)
    {
        m_money.text = _cost.ToString();
        if (isEnough)
        {
            m_money.color = Color.white;
        }
        else
        {
            m_money.color = Color.red;
        }

        NGUITools.SetActive(m_money.gameObject, _cost != 0);
    }

    /// <summary>
    /// OK button handler, shown only in the source layout: plays the click, then steps back one
    /// level through UpdateMergeState.
    /// </summary>
    void OnClose(GameObject obj)
    {
        m_delegatePlayClick();
        UpdateMergeState();
    }
    void SendPacketFunc(GameObject obj)
    {
        m_delegateMergeBtn(m_MergeID);
    }

    /// <summary>
    /// Rebuilds the panel for item ID, default 0. The lists are created lazily so the first call
    /// works without any other setup.
    /// </summary>
    public void ResetUI(uint ID = 0)
    {
        m_MergeID = ID;
        // Hidden first; AdjustUI below shows it again only when the item has no ingredients.
        NGUITools.SetActive(m_MaterialGotProcess, false);
        if (m_MergeSequenceList == null)
        {
            m_MergeSequenceList = new List<uint>();
        }
        if (m_clones == null)
        {
            m_clones = new List<GameObject>();
        }
        if (m_SubMaterialList == null)
        {
            m_SubMaterialList = new List<uint>();
        }
        if (m_delegateGetSubMaterial == null || m_delegateGetMaterilaIcon == null || m_delegateGetNumInBag == null || m_delegateGetItemName == null)
        {
            return;
        }
        // The old icons are destroyed and the list cleared.
        if (m_clones != null && m_clones.Count != 0)
        {
            foreach (GameObject oldClone in m_clones)
            {
                Destroy(oldClone);
            }
            m_clones.Clear();
        }

        // Example: path [A, B, C, D] with ID B gives IndexOf 1, so RemoveRange(2, 4 - 1 - 1)
        // leaves [A, B]; with ID D the count is 0 and nothing is removed.
        if (!m_MergeSequenceList.Contains(ID))
        {
            m_MergeSequenceList.Add(ID);
        }
        else
        {
            m_MergeSequenceList.RemoveRange(m_MergeSequenceList.IndexOf(ID) + 1, m_MergeSequenceList.Count - 1 - m_MergeSequenceList.IndexOf(ID));
        }

        SetMaterialName(m_delegateGetItemName(ID), m_delegateGetItemQuality(ID));
        SetCost(m_delegateGetCost(ID));

        // One path icon per entry, oldest first; the scroll receives the click handler before its
        // items.
        List<UIMaterialIcon.ItemData> _listdata = new List<UIMaterialIcon.ItemData>();
        for (int i = 0; i < m_MergeSequenceList.Count; i++)
        {
            _data = new UIMaterialIcon.ItemData(m_MergeSequenceList[i], m_delegateGetMaterilaIcon(m_MergeSequenceList[i]),
                m_delegateGetItemQuality(m_MergeSequenceList[i]),
                UILogicHelper.GetItemBgType(Guid.Empty, m_MergeSequenceList[i]), UILogicHelper.GetItemFlagType(Guid.Empty, m_MergeSequenceList[i]));
            _listdata.Add(_data);
        }
        m_MaterialsScroll.GetComponent<UIMaterialsScroll>().SetDelegateFunc(OnMaterialIconClick);
        m_MaterialsScroll.GetComponent<UIMaterialsScroll>().AddGridItem(_listdata);

        m_SubMaterialList = m_delegateGetSubMaterial(ID);
        int subMaterialCount = m_SubMaterialList.Count;
        // No ingredients: the cost labels hide and the source list is filled from
        // m_delegateGetGenPathData.
        if (subMaterialCount == 0)
        {
            AdjustUI(UIState.GenPath);
            NGUITools.SetActive(m_cost.gameObject, false);
            NGUITools.SetActive(costText, false);
            if (m_delegateGetGenPathData == null)
            {
                Debug.Log("m_delegateGetGenPathData is NULL!");
            }
            m_MaterialGotProcess.GetComponent<UIGotProcess>().AddGridItem(m_delegateGetGenPathData(ID));
        }
        else
        {
            AdjustUI(UIState.Merge);
            NGUITools.SetActive(m_cost.gameObject, true);
            NGUITools.SetActive(costText, true);

            //创建ICON
            GameObject  mainIcon = Instantiate(_ICON) as GameObject;
            _data = new UIMaterialIcon.ItemData(ID, m_delegateGetMaterilaIcon(ID), m_delegateGetItemQuality(ID), UILogicHelper.GetItemBgType(Guid.Empty, ID), UILogicHelper.GetItemFlagType(Guid.Empty, ID));
            mainIcon.GetComponent<UIMaterialIcon>().SetItemData(_data, false);

            // MergePos scale is set to 1 before parenting so the icon keeps unit scale. The x of
            // -40 matches the shift applied to every ingredient below, so the main icon sits over
            // the centre of the row.
            transform.Find("Sprite/MergePos").localScale = new UnityEngine.Vector3(1f, 1f, 1f);
            mainIcon.transform.parent = transform.Find("Sprite/MergePos");
            mainIcon.transform.localPosition = new Vector3(-40, 0, 0);
            mainIcon.transform.localScale = new UnityEngine.Vector3(1, 1, 1);

            NGUITools.SetActive(mainIcon, true);

            m_clones.Add(mainIcon);

            // Left offset of the first ingredient, centring the row. With SubMaterialSize 80 and
            // SubGap 16: 2 items give -48, 3 items -96, 4 items on the 96 step -144.
            int iPosx;
            // DrawBranch later gets -iPosx * 2 as its width, the distance from the first to the
            // last icon centre: 96 for two items, 192 for three, 288 for four.
            if (subMaterialCount % 2 == 0)
            {
                if (subMaterialCount < 4)
                {
                    iPosx = -subMaterialCount / 2 * (SubMaterialSize + SubGap) + (SubMaterialSize + SubGap) / 2;
                }
                else
                {
                    iPosx = -subMaterialCount / 2 * 96 + 96 / 2;
                }
            }
            else
            {
                // The negation applies before the integer division, which truncates toward zero:
                // one item gives (-1)/2 = 0, so a lone ingredient is centred; three items give
                // (-3)/2 = -1 step.
                iPosx = -subMaterialCount / 2 * (SubMaterialSize + SubGap);
            }

            // ComposeNums is indexed in step with m_SubMaterialList, so it needs at least subMaterialCount
            // entries.
            uint[] ComposeNums = m_delegateGetComposeNum(ID);
            // First pass counts slots per ingredient id, e.g. [X, X, Y] gives X → 2, Y → 1. The
            // Hashtable stores boxed uint values, so reads cast back with (uint).
            Hashtable HTsameMaterial = new Hashtable();
            uint slotCount = 0;
            for (int i = 0; i < subMaterialCount; i++)
            {
                if (!HTsameMaterial.ContainsKey(m_SubMaterialList[i]))
                {
                    slotCount = 1;
                    HTsameMaterial.Add(m_SubMaterialList[i], slotCount);
                }
                else
                {
                    slotCount = (uint)HTsameMaterial[m_SubMaterialList[i]] + 1;
                    HTsameMaterial[m_SubMaterialList[i]] = slotCount;
                }
            }
            // Second pass: when one ingredient fills several slots and the bag holds fewer than
            // that, slots past the owned amount show zero owned. numMax counts each ingredient's
            // slots apart.
            uint numInBag = 0;
            uint numMax = 1;
            Hashtable HTnumMax = new Hashtable();
            for (int i = 0; i < subMaterialCount; i++)
            {
                uint HaveNum = 0;
                // The first pass added every id in the list, so this check always passes and
                // numInBag is fetched for each slot.
                if (HTsameMaterial.ContainsKey(m_SubMaterialList[i]))
                {
                    numInBag = m_delegateGetNumInBag(m_SubMaterialList[i]);

                    // Only an ingredient filling several slots, with a bag count above zero and
                    // below its slot count, is adjusted; otherwise each slot shows the full bag
                    // count. Trace for X in three slots with 2 in the bag: slot one reads numMax 1
                    // and stores 2, slot two reads 2 and stores 3, and slot three reads 3, which
                    // reaches the slot count, so it shows 0. The slots read 2, 2, 0.
                    if (((uint)HTsameMaterial[m_SubMaterialList[i]]) > 1)
                        if (numInBag > 0 && numInBag < ((uint)HTsameMaterial[m_SubMaterialList[i]]))
                        {
                            numMax = HTnumMax.ContainsKey(m_SubMaterialList[i]) ? (uint)HTnumMax[m_SubMaterialList[i]] : 1;
                            if (numMax >= ((uint)HTsameMaterial[m_SubMaterialList[i]]))
                            {
                                numInBag = 0;
                                numMax = 1;
                            }
                            numMax++;
                            HTnumMax[m_SubMaterialList[i]] = numMax;
                        }
                }
                HaveNum = numInBag;
                //创建ICON
                GameObject subIcon = Instantiate(_ICON) as GameObject;
                _data = new UIMaterialIcon.ItemData(m_SubMaterialList[i], m_delegateGetMaterilaIcon(m_SubMaterialList[i]),
                    m_delegateGetItemQuality(m_SubMaterialList[i]),
                    UILogicHelper.GetItemBgType(Guid.Empty, m_SubMaterialList[i]), UILogicHelper.GetItemFlagType(Guid.Empty, m_SubMaterialList[i]));
                subIcon.GetComponent<UIMaterialIcon>().SetItemData(_data, false);
                // Owned count shown against ComposeNums[i], the amount needed for this slot.
                subIcon.GetComponent<UIMaterialIcon>().SetNum(HaveNum, ComposeNums[i]);

                transform.Find("Sprite/SubPos").localScale = new UnityEngine.Vector3(1f, 1f, 1f);
                subIcon.transform.parent = transform.Find("Sprite/SubPos");

                // Icon i sits at iPosx + i * step - 40. With a step of 96 and two items, that
                // gives -88 and 8.
                if (subMaterialCount < 4)
                {
                    subIcon.transform.localPosition = new Vector3(iPosx + i * (SubMaterialSize + SubGap) - 40, 0, 0);
                }
                else
                {
                    subIcon.transform.localPosition = new Vector3(iPosx + i * 96 - 40, 0, 0);
                }
                subIcon.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);

                // Each ingredient icon reloads the panel for its own id when clicked.
                if (subIcon.GetComponent<UIEventListener>() == null)
                {
                    subIcon.AddComponent<UIEventListener>();
                }
                subIcon.GetComponent<UIEventListener>().onClick = OnMaterialIconClick;
                NGUITools.SetActive(subIcon, true);
                m_clones.Add(subIcon);
            }

            //创建分支
            m_MergeTree.GetComponent<UIMergeTree>().DrawBranch(MergeTreeHeight, -iPosx * 2, subMaterialCount);

        }


    }
    /// <summary>
    /// Builds the cost text from the localized HECHENGHUAFEI string, five spaces and the cost
    /// inside an NGUI colour tag: green, or red when the cost exceeds what m_delegateGetMoney
    /// returns. Without a money delegate the cost stays green, and a null m_cost gets no text.
    /// </summary>
    public void SetCost(uint cost)
    {
        string colorTag = "[00ff00]";
        if ((m_delegateGetMoney!=null)&&(cost > m_delegateGetMoney()))
        {
            colorTag = "[ff0000]";
        }
        if (m_cost != null)
        {
            m_cost.text = LogicHelper.GetUIStringById("HECHENGHUAFEI") + "     " + colorTag + cost.ToString();
        }
    }
    /// <summary>
    /// The name goes through UILogicHelper.GetQualityColor with the quality value before it is
    /// written; a null label is skipped.
    /// </summary>
    public void SetMaterialName(string name, uint _color)
    {
        name = UILogicHelper.GetQualityColor(name, _color, true, false);
        if (m_materialname != null)
        {
            m_materialname.text = name;
        }
    }
    /// <summary>
    /// Steps back: with two or more entries it reloads the second-to-last, and ResetUI's path
    /// update then drops the last, so [A, B, C] becomes [A, B]. Otherwise it refreshes the material
    /// tip state and calls the close delegate.
    /// </summary>
    public void UpdateMergeState()
    {
        if (m_MergeSequenceList.Count > 1)
        {
            ResetUI(m_MergeSequenceList[m_MergeSequenceList.Count - 2]);
        }
        else
        {
            m_delegateUpdateMaterialTipState();
            m_delegateClose();
        }
    }

    void Start()
    {
    }

    void Update()
    {

    }
    /// <summary>
    /// Leaves active only the children of Sprite named background and totem_item, and hides every
    /// other child, MergePos and SubPos included.
    /// </summary>
    public void Init_diaowen()
    {
        Transform parent = transform.Find("Sprite");
        int iCount = parent.GetChildCount();

        for (int i = 0; i < iCount; i++)
        {
            Transform childTrans = parent.GetChild(i);
            if (childTrans.gameObject.name.Equals("background") || childTrans.gameObject.name.Equals("totem_item"))
            {
                NGUITools.SetActive(childTrans.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(childTrans.gameObject, false);
            }
        }
    }
}
