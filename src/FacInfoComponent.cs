/*
 * Only holds inspector-set references to four labels and a scroll view.
 */
using UnityEngine;

public class FacInfoComponent : MonoBehaviour {
	public UILabel   	m_labDesc;
	public UILabel		m_labInfo;
	public UILabel      m_labDescTitle;
	public UILabel      m_labInfoTitle;
	public UIScrollView m_infoScroll;
}
