// Stand-ins for NGUI's UIGrid (active children sorted by name, placed in cells in a row or a
// column) and UITable (active children, in child order, stacked downwards by their widget heights).
// Both lay their children out when they start.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool keepWithinPanel;
    public bool repositionNow;

    public void Reposition()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform t in transform)
        {
            if (t.gameObject.activeSelf)
            {
                list.Add(t);
            }
        }
        list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        for (int i = 0; i < list.Count; i++)
        {
            Vector3 pos = list[i].localPosition;
            pos.x = arrangement == Arrangement.Horizontal ? i * cellWidth : 0f;
            pos.y = arrangement == Arrangement.Vertical ? -i * cellHeight : 0f;
            list[i].localPosition = pos;
        }
        if (keepWithinPanel)
        {
            UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
            if (sv != null)
            {
                sv.RestrictWithinBounds();
            }
        }
    }

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }
}

public class UITable : MonoBehaviour
{
    void Start()
    {
        Reposition();
    }

    public void Reposition()
    {
        float y = 0f;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf)
            {
                continue;
            }
            // A widget is centred on its transform, so its centre sits half its height below the top.
            UIWidget w = t.GetComponent<UIWidget>();
            float h = w != null ? w.height : 0f;
            Vector3 pos = t.localPosition;
            pos.y = y - h * 0.5f;
            t.localPosition = pos;
            y -= h;
        }
    }
}
