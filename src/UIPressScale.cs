/*
 * Press feedback: the object shrinks to m_Scale of its Awake scale while held and returns on
 * release. For m_Scale < 1 the BoxCollider is enlarged by 1 / m_Scale during the press, so its
 * world hit area stays the same. Example: a size of 100 becomes about 111.1, which at scale 0.9
 * covers 100 again. The widget's autoResizeBoxCollider is switched off meanwhile so it cannot
 * overwrite that size. Release restores the saved flag and size.
 */
using UnityEngine;

public class UIPressScale : MonoBehaviour {
    public float m_Scale = 0.9f;
    private Vector3 m_OrglocalScale;
    private Vector3 m_OrglocalBoxSize;

    private BoxCollider collider;
    private UIWidget m_uiWidget;
    private bool m_bOrglocalWidget;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void Awake()
    {
        // The scale, collider size and widget flag are saved once here. Release restores these
        // values, not whatever they were just before the press.
        m_OrglocalScale = this.gameObject.transform.localScale;

        collider = gameObject.GetComponent<BoxCollider>();
        if (collider != null)
        {
            m_OrglocalBoxSize = collider.size;
        }
        m_uiWidget = gameObject.GetComponent<UIWidget>();
        if (m_uiWidget != null)
        {
            m_bOrglocalWidget = m_uiWidget.autoResizeBoxCollider;
        }
    }
    void OnPress(bool Isdown)
    {
        if (Isdown)
        {
            gameObject.transform.localScale = m_OrglocalScale * m_Scale;
            if (m_Scale < 1)
            {
                if (m_uiWidget != null)
                {
                    m_uiWidget.autoResizeBoxCollider = false;
                }
                if (collider != null)
                {
                    // Divides the current size, which is the saved size unless something changed
                    // the collider after Awake.
                    collider.size = collider.size / m_Scale;
                }
            }
                   
        }
        else
        {
            gameObject.transform.localScale = m_OrglocalScale;
            if (m_Scale < 1)
            {
                if (m_uiWidget != null)
                {
                    m_uiWidget.autoResizeBoxCollider = m_bOrglocalWidget;
                }
                if (collider != null)
                {
                    collider.size = m_OrglocalBoxSize;
                }
            }
        }
    }
}
