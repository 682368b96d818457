/*
 * Holds a model panel's name and tip labels and star sprites, and lets callers set the name and
 * tip text.
 */
using UnityEngine;

public class UIModleShowComponent : MonoBehaviour
{
    public UILabel m_textName;
    public UILabel m_textTip;
    public UISprite[] m_sprStars = new UISprite[5];

    public void SetName(string name)
    {
        this.m_textName.text = name;
    }

    public void SetTip(string tip)
    {
        this.m_textTip.text = tip;
    }
}
