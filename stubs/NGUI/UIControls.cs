// Stand-ins for NGUI's input controls: UIInput (typed text and its placeholder), UIToggle,
// UIProgressBar and UISlider (a 0..1 value), UIPopupList (items and the chosen one) and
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
    public string value;
}

public class UICenterOnChild : MonoBehaviour
{
}
