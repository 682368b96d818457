/*
 * Drives a slider with a value label that shows current over maximum, or free text.
 */
using UnityEngine;

public class UIRankProgress : MonoBehaviour
{
    private uint m_current;
    private int m_max;

    private UILabel m_valueText;
    private UISlider m_slider;

    void Awake()
    {
        m_valueText = transform.FindChild("ProgressValue").GetComponent<UILabel>();
        m_slider = GetComponent<UISlider>();
    }

    /// <summary>
    /// A _max of -1 selects text mode: the label shows _str and the slider is full. Otherwise, 3 of
    /// 10 reads "3/10" with the slider at 0.3. Foreground hides when the value is 0. Children are
    /// looked up again if this runs before Awake.
    /// </summary>
    public void SetProgress(uint _curr, int _max, string _str = "")
    {
        if (m_valueText == null)
        {
            m_valueText = transform.FindChild("ProgressValue").GetComponent<UILabel>();
        }
        if (m_slider == null)
        {
            m_slider = GetComponent<UISlider>();
        }
        m_current = _curr;
        m_max = _max;
        if (_max != -1)
        {
            m_valueText.text = m_current.ToString() + "/" + m_max.ToString();
        }
        else
        {
            m_valueText.text = _str;
        }
        
        if (_max != -1)
        {
            m_slider.value = (float)m_current / (float)m_max;
        }
        else
        {
            m_slider.value = 1;
        }

        if (m_slider.value > 0)
        {
            transform.FindChild("Foreground").gameObject.SetActive(true);
        }
        else
        {
            transform.FindChild("Foreground").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The uint and int are compared as long, so after a maximum of -1 this is never true.
    /// </summary>
    public bool GatherAll()
    {
        return m_current == m_max;
    }

    void Start()
    {

    }
}
