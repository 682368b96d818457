/*
 * Draws the connector lines of the recipe tree: a trunk, a horizontal bar and one vertical branch
 * per ingredient. DrawBranch finds the three template sprites on first use, destroys the branches
 * of its previous call and places new copies of the branch template, spaced evenly across the bar.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMergeTree : MonoBehaviour
{

    private UISprite m_vertical;
    private UISprite m_vertical_branch;
    private UISprite m_horizontal;

    private List<GameObject> m_clones;
    /// <summary>
    /// Line thickness, passed as the second dimension to each SetDimensions call here.
    /// </summary>
    static int LINEWIDTH = 4;

    void Awake()
    {
        Debug.Log("init Branch");
    }


    public void DrawBranch(int len_v, int len_h, int nbranch)
    {

        Debug.Log("DrawBranch");
        Debug.Log("width:" + len_h + "height:" + len_v + "nums of branch:" + nbranch);
        if (m_vertical == null)
        {
            m_vertical = transform.Find("vertical").GetComponent<UISprite>();
        }
        if (m_vertical_branch == null)
        {
            m_vertical_branch = transform.Find("branch/vertical_branch").GetComponent<UISprite>();
        }
        if (m_horizontal == null)
        {
            m_horizontal = transform.Find("horizontal").GetComponent<UISprite>();
        }
        // The template stays hidden; only its copies are shown.
        NGUITools.SetActive(m_vertical_branch.gameObject, false);

        if (m_clones == null)
        {
            m_clones = new List<GameObject>();
        }
        // Entries of the last call are destroyed and the list cleared.
        foreach (GameObject oldClone in m_clones)
        {
            Destroy(oldClone);
        }
        m_clones.Clear();
        transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);

        // Half of len_v goes to the trunk, placed above the origin, and half to each branch,
        // placed below. With len_v 100, the trunk is centred at y 25 and the branches at y -25.
        int height_v = len_v / 2;

        m_vertical.SetDimensions(height_v, LINEWIDTH);
        m_vertical.transform.localPosition = new Vector3(0, height_v / 2, 0);
        m_horizontal.SetDimensions(len_h, LINEWIDTH);
        //创建树杈

        GameObject branchLine;

        // A spacing of len_h / (nbranch - 1) puts the first and last branches at the bar's ends:
        // len_h 192 with three branches gives 96, so x = -96, 0, 96. One branch gets spacing 0 and
        // sits at -len_h / 2.
        int diatance = nbranch > 1 ? (len_h / (nbranch - 1)) : 0;

        for (int i = 0; i < nbranch; i++)
        {
            branchLine = Instantiate(m_vertical_branch.gameObject) as GameObject;
            branchLine.GetComponent<UISprite>().SetDimensions(height_v, LINEWIDTH);
            branchLine.transform.parent = transform.Find("branch");
            branchLine.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
            branchLine.transform.localPosition = new Vector3(-len_h / 2 + i * diatance, -height_v / 2, 0);
            NGUITools.SetActive(branchLine, true);
            m_clones.Add(branchLine);
        }

    }

    void Start()
    {
    }

    void Update()
    {
    }

}
