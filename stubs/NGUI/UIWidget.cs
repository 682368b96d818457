// Stand-in for NGUI's UIWidget: a coloured rectangle of width x height centred on its transform.
// With autoResizeBoxCollider, a BoxCollider on the same object keeps the widget's size.
using UnityEngine;

public class UIWidget : UIRect
{
    public Color color = Color.white;

    [SerializeField] private int m_width = 100;
    [SerializeField] private int m_height = 100;
    [SerializeField] private bool m_autoResizeBoxCollider;

    public int width
    {
        get { return m_width; }
        set { SetDimensions(value, m_height); }
    }

    public int height
    {
        get { return m_height; }
        set { SetDimensions(m_width, value); }
    }

    public bool autoResizeBoxCollider
    {
        get { return m_autoResizeBoxCollider; }
        set
        {
            m_autoResizeBoxCollider = value;
            ResizeCollider();
        }
    }

    public void SetDimensions(int w, int h)
    {
        m_width = w;
        m_height = h;
        ResizeCollider();
    }

    private void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (m_autoResizeBoxCollider && box != null)
        {
            box.size = new Vector3(m_width, m_height, box.size.z);
        }
    }
}
