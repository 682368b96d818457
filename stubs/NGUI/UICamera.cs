// Stand-in for NGUI's UICamera: delivers clicks and presses to a GameObject by SendMessage of
// OnClick / OnPress(bool), as NGUI's raycasts do, and raises onScreenResize from its Update
// when the screen size changes.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public delegate void OnScreenResize();

    public static OnScreenResize onScreenResize;
    public static RaycastHit lastHit;

    private int m_lastWidth;
    private int m_lastHeight;

    public static void Click(GameObject go)
    {
        if (CanReceive(go))
        {
            go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        }
    }

    public static void Press(GameObject go, bool pressed)
    {
        if (CanReceive(go))
        {
            go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
        }
    }

    // Only an active object whose collider (if any) is enabled can be hit; a hit sets lastHit.
    private static bool CanReceive(GameObject go)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return false;
        }
        Collider col = go.GetComponent<Collider>();
        if (col != null && !col.enabled)
        {
            return false;
        }
        lastHit.point = go.transform.position;
        return true;
    }

    void Awake()
    {
        m_lastWidth = Screen.width;
        m_lastHeight = Screen.height;
    }

    void Update()
    {
        if (m_lastWidth != Screen.width || m_lastHeight != Screen.height)
        {
            m_lastWidth = Screen.width;
            m_lastHeight = Screen.height;
            if (onScreenResize != null)
            {
                onScreenResize();
            }
        }
    }
}
