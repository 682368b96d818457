/*
 * Writes the countdown text into the first UILabel on or under the label object, looked up in
 * Awake.
 */
using UnityEngine;

public class AutoCountDownNGUILabel : AutoCountDownUILabel
{
    UILabel m_label;

    protected override void SetTime(string timeStr)
    {
        m_label.text = timeStr;
    }

    void Awake()
    {
        m_label = m_LabelObject.GetComponentInChildren<UILabel>();
    }
}
