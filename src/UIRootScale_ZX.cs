/*
 * Picks an NGUI UIRoot scaling mode by comparing a configured height-to-width ratio with the
 * screen's width-to-height ratio. Start sets the root's heights, keeps the first root in a static
 * field for GetRootScaleSize, then runs Update. Later screen-resize events rerun Update, but only
 * after Start has finished. Start always forces m_runOnlyOnce, so in play mode Update disables the
 * component after its first pass.
 */
using UnityEngine;

[ExecuteInEditMode, RequireComponent(typeof(UIRoot))]
public class UIRootScale_ZX : MonoBehaviour
{
    public int m_aspectRatioHeight;
    public int m_aspectRatioWidth;
    public bool m_runOnlyOnce;
    private UIRoot m_Root;
    private bool m_Started;
    private static UIRoot currentRoot;

    private void Awake()
    {
        // Subscribed here and removed in OnDestroy, so resize events keep arriving while the
        // component is disabled.
        UICamera.onScreenResize += new UICamera.OnScreenResize(this.ScreenSizeChanged);
    }

    private void OnDestroy()
    {
        UICamera.onScreenResize -= new UICamera.OnScreenResize(this.ScreenSizeChanged);
    }

    private void Start()
    {
        this.m_Root = NGUITools.FindInParents<UIRoot>(base.gameObject);
        this.m_runOnlyOnce = true;
        // Design ratio is height over width, screen ratio is width over height. For example,
        // settings 16 and 9 give 1.78, and a 1280x720 screen also gives 1.78; that is not greater,
        // so FixedSize is chosen. A zero width setting gives infinity and picks the first branch.
        float aspectRatio = (((float) this.m_aspectRatioHeight) * 1f) / ((float) this.m_aspectRatioWidth);
        if (aspectRatio > ((Screen.width * 1f) / ((float) Screen.height)))
        {
            this.m_Root.scalingStyle = UIRoot.Scaling.FixedSizeOfWidth;
            this.m_Root.manualHeight = 0x300;
            this.m_Root.minimumHeight = 0x300;
            this.m_Root.maximumHeight = 0x300;
        }
        else
        {
            this.m_Root.scalingStyle = UIRoot.Scaling.FixedSize;
            this.m_Root.manualHeight = 0x400;
            this.m_Root.minimumHeight = 0x400;
            this.m_Root.maximumHeight = 0x400;
        }
        // Only the first root to start is kept; later instances never replace it.
        if (currentRoot == null)
        {
            currentRoot = this.m_Root;
        }
        // Update then overwrites manualHeight but not the minimum and maximum limits. In the width
        // branch this writes 0x556 over the 0x300 set here.
        this.Update();
        this.m_Started = true;
    }

    private void ScreenSizeChanged()
    {
        // Resize events arriving before Start are ignored, because m_Root is still unassigned
        // then.
        if (this.m_Started && this.m_runOnlyOnce)
        {
            this.Update();
        }
    }

    private void Update()
    {
        float aspectRatio = (((float) this.m_aspectRatioHeight) * 1f) / ((float) this.m_aspectRatioWidth);
        if (aspectRatio > ((Screen.width * 1f) / ((float) Screen.height)))
        {
            this.m_Root.scalingStyle = UIRoot.Scaling.FixedSizeOfWidth;
            this.m_Root.manualHeight = 0x556;
        }
        else
        {
            this.m_Root.scalingStyle = UIRoot.Scaling.FixedSize;
            this.m_Root.manualHeight = 0x400;
        }
        if (this.m_runOnlyOnce && Application.isPlaying)
        {
            base.enabled = false;
        }
    }

    public static Vector2 GetRootScaleSize()
    {
        // Needs some instance's Start to have run first. Example: activeHeight 1024 on a 768-high
        // screen gives scale 1.333, so a 1366-wide screen yields about 1821 by 1024.
        float scale = ((float) currentRoot.activeHeight) / ((float) Screen.height);
        Debug.Log("Scale:" + scale);
        Vector2 vector = new Vector2(Screen.width * scale, (float) currentRoot.activeHeight);
        return vector;
    }
}
