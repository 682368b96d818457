/*
 * Gives a scroll list a focus effect. For each direct child, it scales and tints that child's
 * first child according to its distance from the picking point on one axis, derived from the
 * centre of the scroll view's panel. It also shifts that first child vertically. The item whose
 * scale lands near m_selectScale turns white, gets its collider enabled and becomes SelectedItem.
 * Every other item turns grey and loses its collider. OnScrollEffect runs once in Awake and is
 * public so it can be called again whenever the list moves.
 */
using UnityEngine;
[RequireComponent(typeof(UICenterOnChild))]
public class UICenterOnChild_ZX : MonoBehaviour {
	public UIScrollView mScrollView;
	private Transform selectedItem;
	public Transform SelectedItem{
		get {return selectedItem;}
	}

    //缩放系数
    public float m_scaleFactor = 1.2f;

    public float m_selectScale = 2;

	public float m_eventOffset = 0.25f;

    public int m_posOffset = -200;
	void OnEnable () {
		
	}
	void Awake()
	{
		OnScrollEffect();
	}
	public void OnScrollEffect () {
		
		if (mScrollView == null)
		{
			mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
			
			if (mScrollView == null)
			{
				
				Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) + " on a parent object in order to work", this);
				enabled = false;
				return;
			}
		}
		// Returns without touching the children when the panel is missing, so SelectedItem keeps
		// its last value.
		if (mScrollView.panel == null) return;
		// Calculate the panel's center in world coordinates
		Vector3[] corners = mScrollView.panel.worldCorners;
		// The midpoint of two opposite world corners of the panel is its centre.
		Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;
		// Offset this value by the momentum
		Vector3 pickingCenter = panelCenter - mScrollView.currentMomentum * (mScrollView.momentumAmount * 0.1f);
		mScrollView.currentMomentum = Vector3.zero;
		Transform myTrans = transform;
		
		// Go through all the children
		for (int i = 0, imax = myTrans.childCount; i < imax; ++i)
		{
			// Each child must have a first child carrying a UISprite and a collider, and that
			// object needs its own first child with a UISprite. Otherwise the lines below throw.
			Transform t = myTrans.GetChild(i).GetChild(0);
            
            float offset = 0f;
            if (mScrollView.movement == UIScrollView.Movement.Horizontal)
			{
				offset = Mathf.Abs(t.position.x - pickingCenter.x);
			}
			else
			{
				offset = Mathf.Abs(t.position.y - pickingCenter.y);
			}
            //计算缩放值
            offset = Mathf.Clamp(offset, 0, 1);
            // With the defaults m_scaleFactor 1.2 and m_selectScale 2, offset 0 gives scale 2 and
            // offset 1 gives (0.2 / 1.2) + 1 ≈ 1.17.
            float scale = ((m_scaleFactor - offset) / m_scaleFactor) * (m_selectScale - 1) + 1;
            t.localScale = Vector3.one * scale;
            // The window is (m_selectScale − m_eventOffset, m_selectScale + m_eventOffset), which
            // is (1.75, 2.25) with the defaults. That means offset < 0.3. If several items
            // qualify, the last one in child order becomes SelectedItem.
            if(t.localScale.x > 1 * (m_selectScale - m_eventOffset) && t.localScale.x < 1 * (m_selectScale + m_eventOffset))
            {
                t.GetComponent<UISprite>().color = Color.white;
                t.GetChild(0).GetComponent<UISprite>().color = Color.white;
                selectedItem = t.parent;
                t.collider.enabled = true;
            }
            else
            {
                t.GetComponent<UISprite>().color = Color.gray;
                t.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				t.collider.enabled = false;
            }
            //调整坐标
            t.localPosition = new Vector3(t.localPosition.x, -(scale - 1) * m_posOffset, t.localPosition.z);
		}
	}

}
