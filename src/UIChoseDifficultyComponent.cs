/*
 * Fills a difficulty picker from the positional arguments passed to OnShow: texts, click
 * callbacks, a remaining count, an unlocked count and per-button unlock levels. The remaining
 * count decides whether the buy button is shown. After a purchase, UpdateUIAfterBuy hides that
 * button and rebuilds the count text from the prefix saved during OnShow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIChoseDifficultyComponent : UIMaster
{
    #region self UI
    public UILabel m_title;
    public UILabel m_content;
    public UILabel m_count;
    public UILabel m_buyTxt;
    public UIButton m_buy;
    public UIEventTrigger m_mask;

    string m_countPrefix;

    public UIButton[] m_btnSel;
    public UILabel[] m_btnSelStr;

    private Color red = new Color32(215,93,71,255);
    #endregion
    protected override void OnAwake()
    {

    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    /// <summary>
    /// _args layout: 0 mask click, 1 texts (0 title, 1 count prefix, 2 difficulty label, 3
    /// none-left text, 4 buy text, 5 content), 2 difficulty click, 3 unlocked count, 4 buy click, 5
    /// remaining count, 6 unlock levels.
    /// </summary>
    protected override void OnShow(params object[] _args)
    {
        EventDelegate.Callback maskCallback = (EventDelegate.Callback)_args[0];
        EventDelegate.Add(m_mask.onClick, maskCallback);


        EventDelegate.Add(m_buy.onClick, (EventDelegate.Callback)_args[4]);

        List<string> texts = (List<string>)_args[1];
        m_title.text = texts[0];
        m_buyTxt.text = texts[4];
        m_content.text = texts[5];
        m_countPrefix = texts[1];
		
		UnityEngine.Debug.LogError(_args[5].ToString());
        // The count is parsed from its text, so a non-numeric value throws. A count of 3 shows
        // prefix + "3" and hides buy; zero or less shows texts[3] and the buy button.
        if (int.Parse(_args[5].ToString()) > 0)
        {
            m_count.text = texts[1] + _args[5].ToString();
            NGUITools.SetActive(m_buy.gameObject, false);
        }
        else
        {
            m_count.text = texts[3];
            NGUITools.SetActive(m_buy.gameObject,true);
        }
        uint[] unlockLevels = (uint[])_args[6];
        int unlockedCount = (int)_args[3];
        EventDelegate.Callback difficultyCallback = (EventDelegate.Callback)_args[2];
        for (int i = 0; i < m_btnSel.Length; i++)
        {
            // With unlockedCount 2, buttons 0 and 1 are enabled and labelled texts[2] + "1" and
            // texts[2] + "2". Later buttons are disabled and show their unlockLevels entry plus
            // the LVL_OPEN string in red, so unlockLevels needs an entry for each of those
            // buttons.
            bool unlocked = i < unlockedCount;
            m_btnSel[i].isEnabled = unlocked;

            m_btnSelStr[i].text = unlocked ? texts[2] + (i + 1) : unlockLevels[i] + LogicHelper.GetUIStringById("LVL_OPEN");
            m_btnSelStr[i].color = unlocked ? Color.white : red ;
            EventDelegate.Add(m_btnSel[i].onClick, difficultyCallback);
        }
    }

    protected override void OnReShow()
    {

    }

    protected override void OnUpdate()
    {

    }

    protected override void OnBeginDestroy()
    {

    }

    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

    ////////buy success .to remove buyBtn 
    public void UpdateUIAfterBuy(uint _times)
    {
        NGUITools.SetActive(m_buy.gameObject,false);
        m_count.text = m_countPrefix + _times;
    }

}
