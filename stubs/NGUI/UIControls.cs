// Stand-ins for NGUI's input controls: UIInput (typed text and its placeholder), UIToggle,
// UIProgressBar and UISlider (a 0..1 value), UIPopupList (items and the chosen one, onChange) and
// UICenterOnChild (a holder that UICenterOnChild_ZX requires).
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string value = string.Empty;
    public string defaultText = string.Empty;
}

public class UIToggle : MonoBehaviour
{
    public bool value;
}

public class UIProgressBar : MonoBehaviour
{
    [SerializeField] private float m_value = 1f;

    public float value
    {
        get { return m_value; }
        set { m_value = Mathf.Clamp01(value); }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] private string m_value;

    // Changing to another value runs onChange.
    public string value
    {
        get { return m_value; }
        set
        {
            if (m_value != value)
            {
                m_value = value;
                EventDelegate.Execute(onChange);
            }
        }
    }
}

public class UICenterOnChild : MonoBehaviour
{
}
