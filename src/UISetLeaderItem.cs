/*
 * Shows one leader icon entry: SetItemData picks the quality and icon sprites by name from the
 * data, and SetLeader toggles the frame.
 */
using UnityEngine;

public class UISetLeaderItem : MonoBehaviour {

	public UISprite m_Quality;
	public UISprite m_Icon;
	public UISprite m_Framel;

	public int m_index = -1;

	void Start () {
	}
	public void SetItemData(UISetLeaderComponent.LeaderIconData _data)
	{
		if(m_Quality!=null)
		{
			// Quality is zero-padded to two digits, so 3 gives "uibox_quality03".
			m_Quality.spriteName = "uibox_quality" + _data.m_quality.ToString("00");
		}
		if(m_Icon!=null)
		{
			m_Icon.spriteName = "icon_" + _data.m_iconID;
		}
	}
	public void SetLeader(bool _b)
	{
		if(m_Framel!=null)
		{
			if(_b)
			{
				m_Framel.gameObject.SetActive(true);
			}else
			{
				m_Framel.gameObject.SetActive(false);
			}
		}
	}
}
