/*
 * Drives the limited-time hero summon panel. Other code pushes values in through the public update
 * methods, which turn them into label text, colors and which objects are active. Reward rows and
 * ranking rows are cloned from templates and cached in two Hashtables keyed by id, so a repeated
 * add for the same id refills the same row. OnShow hides every cached row and the add methods
 * re-enable rows as they are sent. OnClose destroys all rows and empties both caches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UILimitTimeHeroComponent : UIMaster 
{
	public UILabel m_titleName;
	public UILabel m_activeTime;
	public LoopScrollView_ZX m_scroeRankGrid;
	public GameObject m_scroeRankItem;
	public UITable m_rankRewardGrid;
	public GameObject m_rankRewardItemOne;
	public GameObject m_rankRewardItemTwo;
	public GameObject m_heroHeadContainer;
	public UIButton m_callHeroOnce;
	public UILabel m_callHeroOnceInfoLabel;
	public UIButton m_callHeroTen;
	public GameObject m_callHeroTenInfoLabel;
	public UILabel m_getFiveStarHeroNeedNumLabel;
	public UILabel m_curScoreLabel;
	public UILabel m_curRankLabel;
	public UIButton m_closeButton;
	public UIButton m_goToShop;
	public UIButton m_wenHao;
	public UILabel m_discountLabel;
	public GameObject m_infoPanel;
	public UILabel m_infoText;
	public UILabel m_freeDiamondOnceLabel;
	public UILabel m_dimaondOnceLabel;
	public GameObject m_freeDiamondOnceIcon;
	public GameObject m_callGetFiveStarHeroGo;
	public GameObject m_fiveStarHeroStrGo;

	public UILabel m_title;
	public UILabel m_storetitle;
	public UILabel m_ranktitle;
	/// <summary>
	/// Maps a reward id (uint) to its row GameObject.
	/// </summary>
	private Hashtable m_rankRewardItemContainer = new Hashtable();
	/// <summary>
	/// Maps a ranking id to its row. That id is also shown as the row's rank.
	/// </summary>
	private Hashtable m_rankingItemContainer = new Hashtable();

	/// <summary>
	/// First is 1, so the members line up with ranks 1 to 3.
	/// </summary>
	public enum Rank
	{
		First = 1,
		Secend,
		Three,
	}

	protected override void OnAwake ()
	{
		// Removes every handler already on these buttons, so only handlers added later are run.
		m_callHeroTen.onClick.Clear();
		m_closeButton.onClick.Clear();
		m_callHeroOnce.onClick.Clear();
		m_goToShop.onClick.Clear();
		m_wenHao.onClick.Clear();

		m_heroHeadContainer.GetComponent<UIButton>().onClick.Clear();
		m_infoPanel.transform.FindChild("BLACK - BG").GetComponent<UIButton>().onClick.Clear();

		// These child paths must exist. Otherwise FindChild returns null and the GetComponent call
		// throws.
		transform.FindChild("UILabel/Info").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("LIMITTIMEHERO_01");
		transform.FindChild("UIButtonAtlas/CallOnce/buyvalue").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("LIMITTIMEHERO_02");
		transform.FindChild("UIButtonAtlas/CallTen/buyvalue").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("LIMITTIMEHERO_03");

		transform.FindChild("UILabel/NotCanFiveStarStr/CenterLabel").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("LIMITTIMEHERO_04");
		transform.FindChild("UILabel/NotCanFiveStarStr/Pre").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("LIMITTIMEHERO_05");
		transform.FindChild("UILabel/NotCanFiveStarStr/CenterLabel/Last").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("LIMITTIMEHERO_06");
	}

	public void UpdataHeroContainer( string name, uint headId, uint quality, int starLevel )
	{
		m_heroHeadContainer.GetComponent<UILimitHeroItemContainer>().SetContent(name, headId, quality, starLevel);
	}

	/// <summary>
	/// The template is chosen by id on every call, but it is used only when the row is first
	/// created.
	/// </summary>
	public void AddRankRewardItem( uint id, uint startIndex, uint lastIndex, string rewardInfo )
	{
		GameObject rewardItemGo = null;
		GameObject rewardItemTemplate = GetNeedRewardItemCloneByID(id);

		if(m_rankRewardItemContainer.ContainsKey(id) == false)
		{
			// AddChild instantiates the template under the reward table's object.
			rewardItemGo = NGUITools.AddChild(m_rankRewardGrid.gameObject, rewardItemTemplate);
			m_rankRewardItemContainer[id] = rewardItemGo;
		}
		else
		{
			rewardItemGo = m_rankRewardItemContainer[id] as GameObject;
		}

		// Re-enabling is needed because OnShow hides every cached row.
		NGUITools.SetActive(rewardItemGo, true);
		rewardItemGo.GetComponent<UILimitHeroRankItem>().SetContent(id,startIndex,lastIndex,rewardInfo);
	}

	public void AddRankingItem(uint id, string name, uint score)
	{
		GameObject rankingItemGo = null;
		
		if(m_rankingItemContainer.ContainsKey(id) == false)
		{
			rankingItemGo = NGUITools.AddChild(m_scroeRankGrid.gameObject, m_scroeRankItem);
			m_rankingItemContainer[id] = rankingItemGo;
		}
		else
		{
			rankingItemGo = m_rankingItemContainer[id] as GameObject;
		}
		
		NGUITools.SetActive(rankingItemGo, true);
		// The cache key id is passed as the rank, so ids 1 to 3 get medal sprites.
		rankingItemGo.GetComponent<UILimitHeroScoreRankItem>().SetContent(id,name,score);
	}

	private GameObject GetNeedRewardItemCloneByID( uint id )
	{
		if(id <= 3 )
		{
			return m_rankRewardItemOne;
		}
		else
		{
			return m_rankRewardItemTwo;
		}
	}

	/// <summary>
	/// time of 0 or less with isClose shows the over text, and without isClose leaves the label
	/// unchanged. A positive time shows a prefix chosen by isClose followed by GetFormatTime.
	/// </summary>
	public void UpdateActiveEndTime( int time, bool isClose )
	{
		if (time <= 0)
		{
			if(isClose)
			{
				m_activeTime.text = LogicHelper.GetUIStringById("LIMITTIMEHERO_ACTIVEOVER");
			}
		}
		else
		{
			if(isClose)
			{
				m_activeTime.text = LogicHelper.GetUIStringById("LIMITTIMEHERO_ACTIVEOVERTIME") + GetFormatTime((uint)time);
			}
			else
			{
				m_activeTime.text = LogicHelper.GetUIStringById("LIMITTIMEHERO_CALLHEROTIME") + GetFormatTime((uint)time);
			}

		}
	}

	public void UpdateDimondTen( uint dimond, float discount, bool diamondNotFull = false )
	{
		// discount is divided by 10, so 85 shows "8.5" followed by the discount text.
		m_discountLabel.text = (discount / 10.0f).ToString() + LogicHelper.GetUIStringById("LIMITTIMEHERO_DISCOUNT");
		m_callHeroTenInfoLabel.GetComponent<UILabel>().text = dimond + "";
		m_callHeroTenInfoLabel.GetComponent<UILabel>().color = diamondNotFull ? Color.red : Color.green;
	}

	/// <summary>
	/// A freeCD of 0 or less shows the free label in green and hides the cost, icon and countdown.
	/// Otherwise it shows the cost, red when diamondNotFull, and the countdown, so freeCD 3725
	/// gives "01:02:05".
	/// </summary>
	public void UpdateDimondOnce( int freeCD, float dimondcost, bool diamondNotFull = false )
	{
		if (freeCD <= 0)
		{
			NGUITools.SetActive(m_callHeroOnceInfoLabel.gameObject, false);
			NGUITools.SetActive(m_freeDiamondOnceLabel.gameObject, true);
			NGUITools.SetActive(m_dimaondOnceLabel.gameObject, false);
			NGUITools.SetActive(m_freeDiamondOnceIcon,false);
			m_freeDiamondOnceLabel.color = Color.green;
			m_freeDiamondOnceLabel.text = LogicHelper.GetUIStringById("UITREASUREBOX_FREE_COST");
		}
		else
		{
			NGUITools.SetActive(m_callHeroOnceInfoLabel.gameObject, true);
			NGUITools.SetActive(m_freeDiamondOnceLabel.gameObject, false);
			NGUITools.SetActive(m_dimaondOnceLabel.gameObject, true);
			NGUITools.SetActive(m_freeDiamondOnceIcon,true);
			m_dimaondOnceLabel.text = dimondcost + "";
			m_dimaondOnceLabel.color = diamondNotFull ? Color.red : Color.green;
			m_callHeroOnceInfoLabel.color = Color.white;
			m_callHeroOnceInfoLabel.text =GetFormatHMSTime((uint)freeCD) + LogicHelper.GetUIStringById("LIMITTIMEHERO_08");
		}
	}

	/// <summary>
	/// num 0 shows m_callGetFiveStarHeroGo in place of the count text. Otherwise the count is
	/// written and the other object is hidden.
	/// </summary>
	public void CallAgainGetFreeHeroNum( uint num )
	{
		if (num == 0)
		{
			NGUITools.SetActive(m_fiveStarHeroStrGo, false);
			NGUITools.SetActive(m_callGetFiveStarHeroGo, true);
		}
		else
		{
			NGUITools.SetActive(m_fiveStarHeroStrGo, true);
			NGUITools.SetActive(m_callGetFiveStarHeroGo, false);
			m_getFiveStarHeroNeedNumLabel.text = num + "";
		}
	}

	public void UpdateScoreAndRanking( uint score, uint rank )
	{
		// The uint values are appended to the localized prefixes as decimal text.
		m_curScoreLabel.text = LogicHelper.GetUIStringById("LIMITTIMEHERO_SCORE") + score ;
		m_curRankLabel.text = LogicHelper.GetUIStringById("LIMITTIMEHERO_RANK") +  rank ;
	}

	protected override IEnumerator OnStart ()
	{
		yield return true;
	}

	protected override void OnShow (params object[] _args)
	{
		// Rows are only hidden here, not destroyed. Any id not sent again after showing stays
		// hidden.
		foreach(GameObject itemGo in m_rankRewardItemContainer.Values)
		{			
			NGUITools.SetActive(itemGo, false);
		}
		foreach(GameObject itemGo in m_rankingItemContainer.Values)
		{						
			NGUITools.SetActive(itemGo, false);
		}
	}

	/// <summary>
	/// Hours and minutes are left out when zero, and seconds are always shown. For example 3725
	/// gives 1, 2 and 5 with their unit strings, while 65 gives only minutes and seconds.
	/// </summary>
	public static string GetFormatTime(uint secondTime) {
		uint tHour   = secondTime / 3600;
		uint tMinute = (secondTime % 3600) / 60;
		uint tSecond = ((secondTime % 3600) % 60);
		
		string szHour = tHour > 0 ? tHour.ToString() + LogicHelper.GetUIStringById("STR_HOUR") : string.Empty;
		string szMinute = tMinute > 0 ? tMinute.ToString() + LogicHelper.GetUIStringById("STR_MIN") : string.Empty;
		string szSecond = tSecond.ToString() + LogicHelper.GetUIStringById("STR_SECEND");
		
		
		return szHour + szMinute + szSecond;
	}

	/// <summary>
	/// Hours are not wrapped at 24, so 90000 gives "25:00:00". Values of 100 hours or more show
	/// three hour digits.
	/// </summary>
	public static string GetFormatHMSTime(uint secondTime) {
		uint tHour   = secondTime / 3600;
		uint tMinute = (secondTime % 3600) / 60;
		uint tSecond = ((secondTime % 3600) % 60);

		return tHour.ToString("00") + ":" + tMinute.ToString("00") + ":" + tSecond.ToString("00");
	}

	public void ShowInfoPanel( string info)
	{
		m_infoText.text = info;
		// The text is set before the panel is shown.
		NGUITools.SetActive(m_infoPanel, true);
	}

	public void CloseInfoPanel()
	{
		NGUITools.SetActive(m_infoPanel, false);
	}

	protected override void OnReShow ()
	{
		
	}
	
	protected override void OnUpdate ()
	{
		
	}

	protected override void OnBeginDestroy()
	{
	}
	
	protected override void OnClose (params object[] _args)
	{
		// The rows are destroyed with the cache, so later adds create them again.
		foreach(GameObject itemGo in m_rankRewardItemContainer.Values)
		{
			Destroy(itemGo);
		}
		foreach(GameObject itemGo in m_rankingItemContainer.Values)
		{
			Destroy(itemGo);
		}
		// The caches are cleared after the loops, because changing a Hashtable while enumerating
		// its Values throws.
		m_rankRewardItemContainer.Clear();
		m_rankingItemContainer.Clear();

	}
}
