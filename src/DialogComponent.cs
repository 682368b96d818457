/*
 * A dialog window built on UIMaster's lifecycle hooks. OnShow wires one click callback from its
 * arguments to both the background and the mask, and OnClose passes false to the close callback it
 * receives. SetRewards fills up to two result rows with an icon and text, and up to two item slots
 * with counts.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class DialogComponent : UIMaster
{
	public UILabel				m_TextNPCName;
	public UILabel				m_TextPlayerName;
	public UITexture 			m_NPCHeaderImg;
	public UITexture 			m_PlayerHeaderImg;
	public UILabel 				m_TextTalkText;
	public UILabel 				m_TextTaskResult1;
	public UILabel 				m_TextTaskResult2;
	public UILabel 				m_TextTaskResult3;
	public UILabel 				m_TextTaskResult4;
	public UIButton				m_Mask;
	public UIButton				m_DialogBg;
	public UnityEngine.GameObject[] m_rewardIcons = null;
	public UITreasureBoxItem[] m_items = new UITreasureBoxItem[2] ;
	
	protected override void OnAwake ()
	{
	}
				
	protected override void OnClose (params object[] _args)
	{
		// The first argument must be a UIMaster.CloseCallback, or the cast fails.
		UIMaster.CloseCallback _callback = (UIMaster.CloseCallback)_args[0];
		_callback(false);
	}
	
	protected override void OnShow (params object[] _args)
	{
		// args[0] must be an EventDelegate.Callback.
		EventDelegate.Add(m_DialogBg.onClick, (EventDelegate.Callback)_args[0]);
		EventDelegate.Add(m_Mask.onClick, (EventDelegate.Callback)_args[0]);
	}
	
	protected override void OnReShow ()
	{
	}
	
	protected override void OnBeginDestroy ()
	{
	}
	
	protected override void OnUpdate ()
	{
	}	
	
	protected override IEnumerator OnStart ()
	{
		yield return true;
	}
	
	
	public void SetRewards(List<string> resultList,List<string> itemList ,List<uint> itemNumList ,List<uint> itemColorList,List<UITreasureBoxItem.TreasureBoxItemData>   itemlist){
		
		
		
		if(resultList.Count>0)
		{	
			// Each result entry has the form key:text; for example, Gold:100 shows the ui_golds
			// icon at height 50 and the text 100. Only the first two entries are used, and any
			// third colon-separated part is dropped.
			string[] firstParts=resultList[0].Split(new char[]{':'});
			SetIcon(0,firstParts[0] );
			m_TextTaskResult1.text=firstParts[1];
			if(resultList.Count>1)
			{
				string[] secondParts=resultList[1].Split(new char[]{':'});
				SetIcon(1,secondParts[0]);
				m_TextTaskResult2.text=secondParts[1];
			}
		}

		
		// Each item fills the m_items slot at the same index, so itemlist must not be longer than
		// m_items (two by default); itemNumList needs a count for each of the first two items.
		for(int i = 0; i< itemlist.Count;i++)
		{
			m_items[i].gameObject.SetActive(true);
			m_items[i].SetItemData(itemlist[i]);
			if(i==0)
			{	
				m_TextTaskResult3.text="x"+(itemNumList[0]);
					
			}
			else if( i==1) 
			{ m_TextTaskResult4.text="x"+(itemNumList[1]);}
		}
		
	}
	
	private void SetIcon(int iconIndex, string key){
	
		NGUITools.SetActive(m_rewardIcons[iconIndex],true);
		// Exp, Diamond and Gold each set a sprite name and a height; every other key sets the
		// sprite name to null and keeps the current height.
		switch(key)
		{
		case "Exp":
			m_rewardIcons[iconIndex].GetComponent<UISprite>().spriteName = "exp";
			m_rewardIcons[iconIndex].GetComponent<UISprite>().height = 30;
			break;
		case "Diamond":
			m_rewardIcons[iconIndex].GetComponent<UISprite>().spriteName = "ui_gem";
			m_rewardIcons[iconIndex].GetComponent<UISprite>().height = 50;
			break;
		case "Gold":
			m_rewardIcons[iconIndex].GetComponent<UISprite>().spriteName = "ui_golds";
			m_rewardIcons[iconIndex].GetComponent<UISprite>().height = 50;
			break;
		case "XiaYi":
			 m_rewardIcons[iconIndex].GetComponent<UISprite>().spriteName = "null";
			break;
		case "LiLian":
			m_rewardIcons[iconIndex].GetComponent<UISprite>().spriteName = "null";
			break;
		case "GuildOffer":
			m_rewardIcons[iconIndex].GetComponent<UISprite>().spriteName = "null";
			break;
		default:
			m_rewardIcons[iconIndex].GetComponent<UISprite>().spriteName = "null";
			break;
		}

	}
}
