/*
 * Only holds inspector-set references: a close listener, row instances, a row template, a scroll
 * view, a table and a title.
 */
using UnityEngine;

public class FactionDupRankCompnent : MonoBehaviour {
	public UIEventListener	  	m_btnClose;
	public FactionDupRankLine[] m_lines;
	public FactionDupRankLine 	m_lineClone;
	public UIScrollView 	  	m_ScrollView;
	public UITable		      	m_lineTable;
	public UILabel				m_labTitle;
}
