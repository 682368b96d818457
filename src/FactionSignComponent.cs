using UnityEngine;

/// <summary>
/// Only holds inspector-set NGUI references, mostly arrays of sprites, labels, button listeners and
/// effect objects, plus one progress bar; nothing here ties the array lengths together.
/// </summary>
public class FactionSignComponent : MonoBehaviour {
	public UIProgressBar      m_progress;
	public UISprite[]	      m_sprSignCostType;
	public UILabel[]          m_sprVipSignTip;
	public UILabel[]		  m_labSignCounts;
	public UILabel[]          m_labSignDescs;
	public UILabel[]		  m_labSignCosts;
	public UISprite[]         m_sprSignEnd;
	public UIEventListener[]  m_btnSigns;
	public GameObject[]       m_GetRewardEffects;
	public UISprite[]         m_sprGetRewardsState;
	public UIEventListener[]  m_btnGetRewards;
	public UILabel[]		  m_titleText;
}
