// Stand-ins for NGUI's UIButtonColor (the button state) and UIButton (runs onClick while enabled
// and shows the sprite of its state on the UISprite of the same object).
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    private State m_state = State.Normal;

    public State state
    {
        get { return m_state; }
        set { SetState(value); }
    }

    protected virtual void SetState(State s)
    {
        // This stub only stores the state. NGUI's UIButtonColor also tweens the target widget's
        // colour to the colour of the new state.
        m_state = s;
    }
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    [SerializeField] private string m_normalSprite;
    [SerializeField] private string m_hoverSprite;
    [SerializeField] private string m_pressedSprite;
    [SerializeField] private string m_disabledSprite;

    public string normalSprite
    {
        get { return m_normalSprite; }
        set { m_normalSprite = value; SetState(state); }
    }

    public string hoverSprite
    {
        get { return m_hoverSprite; }
        set { m_hoverSprite = value; SetState(state); }
    }

    public string pressedSprite
    {
        get { return m_pressedSprite; }
        set { m_pressedSprite = value; SetState(state); }
    }

    public string disabledSprite
    {
        get { return m_disabledSprite; }
        set { m_disabledSprite = value; SetState(state); }
    }

    // Enabled while the component is and its collider (if any) is.
    public bool isEnabled
    {
        get
        {
            // A missing collider counts as enabled here, whereas NGUI reports a button with no
            // collider as disabled.
            Collider col = GetComponent<Collider>();
            return enabled && (col == null || col.enabled);
        }
        set
        {
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
            }
            else
            {
                enabled = value;
            }
            SetState(value ? State.Normal : State.Disabled);
        }
    }

    void Awake()
    {
        UISprite sprite = GetComponent<UISprite>();
        if (m_normalSprite == null && sprite != null)
        {
            m_normalSprite = sprite.spriteName;
        }
    }

    protected override void SetState(State s)
    {
        base.SetState(s);
        string name = m_normalSprite;
        if (s == State.Hover && !string.IsNullOrEmpty(m_hoverSprite))
        {
            name = m_hoverSprite;
        }
        else if (s == State.Pressed && !string.IsNullOrEmpty(m_pressedSprite))
        {
            name = m_pressedSprite;
        }
        else if (s == State.Disabled && !string.IsNullOrEmpty(m_disabledSprite))
        {
            name = m_disabledSprite;
        }
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null && !string.IsNullOrEmpty(name))
        {
            sprite.spriteName = name;
        }
    }

    void OnPress(bool isPressed)
    {
        if (isEnabled)
        {
            SetState(isPressed ? State.Pressed : State.Normal);
        }
    }

    void OnClick()
    {
        if (isEnabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}
