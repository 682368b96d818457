/*
 * Animates one hero's experience bar after a battle. SetItemData sets the icon, level and starting
 * bar, works out the step size, the number of level-ups and the end value, then after two seconds
 * calls ExpBarUpdate every 0.01 s. While m_counter is above zero, ExpBarUpdate fills to the
 * current threshold, then wraps and raises the level. Once m_counter reaches zero it fills to
 * m_tarExp, and when nothing is left it cancels its own invoke.
 */
using UnityEngine;
using CustomData_ZX;

public class UIBattleResultItemComponent : MonoBehaviour
{
    private const float duration = 2.0f;

    public UIIconComponent m_icon;
	public UILabel _lv;
	public UILabel m_expLabel;
	public UISlider m_expBar;
	public UILabel m_expBarStr;

	private float curExp = 0;

	private int lv = 0;

	public UISprite m_levelup;

	private float m_tarExp;
	private uint m_maxExp;
	private uint m_maxNextExp;
	private float m_counter;

    private float _SPEED = 0.01f;

	private void Start()
	{

	}

	/// <summary>
	/// Example: curExp 80/100, gain 50, one level-up with target 30/150; it fills 80 to 100, wraps
	/// to level plus one with max 150, fills 0 to 30, then stops.
	/// </summary>
	private void ExpBarUpdate()
	{
		if (curExp < m_tarExp && m_counter == 0)
		{
			curExp += _SPEED;
			if (curExp > m_tarExp)
			{
				curExp = m_tarExp;
			}
			
			m_expBarStr.text = (int)curExp + "/" + m_maxExp;
			m_expBar.value = curExp / m_maxExp;
		}
		else if(curExp < m_maxExp && m_counter > 0)
		{
			curExp += _SPEED;
			if (curExp > m_maxExp)
			{
				curExp = m_maxExp;
			}
			
			m_expBarStr.text = (int)curExp + "/" + m_maxExp;
			m_expBar.value = curExp / m_maxExp;
		}
		else if(curExp >= m_maxExp && m_counter > 0)
		{
			m_counter--;
			
			m_expBar.value = 0;
			curExp = 0;
			NGUITools.SetActive(m_levelup.gameObject, true);
			lv++;
			_lv.text = "lv." + lv;

			m_maxExp = m_maxNextExp;

			if(m_tarExp == 0)
			{
				m_expBarStr.text = (int)curExp + "/" + m_maxExp;
			}
		}
		else
		{
			CancelInvoke("ExpBarUpdate");
		}
	}

	public void SetItemData(uint _exp, FormationItemData _fd, UIBattleResultComponent.CTarData _cd)
	{
		NGUITools.SetActive(gameObject, true);
		
		m_expLabel.text = "+" + _exp;
        // Each tick adds 1/200 of the gain, so a gain of 50 steps by 0.25.
        _SPEED = _exp / 200.0f;
		
		m_icon.SetIconData(_fd.m_icon, "Lv.");

		lv = (int)_fd.m_level;
		_lv.text = "lv." + _fd.m_level;
		m_expBar.value = (float)_fd.m_curExp / (float)_fd.m_nextExp;

		if(_fd.m_level == _cd.m_lv)
		{
			
		}
		else
		{
			m_counter = _cd.m_lv - _fd.m_level;
		}

		m_maxExp = _fd.m_nextExp;
		if(_fd.m_curExp + _exp >= _fd.m_nextExp)
		{
			// The bar ends at the experience the hero holds in the target level.
			m_tarExp = _cd.m_curExp;
		}
		else
		{
			m_tarExp = _fd.m_curExp + _exp;
		}

		m_expBarStr.text = _fd.m_curExp + "/" + _fd.m_nextExp;
		curExp = _fd.m_curExp;

		m_maxNextExp = _cd.m_nextExp;
		
		NGUITools.SetActive(m_expBarStr.gameObject, true);
		InvokeRepeating("ExpBarUpdate", 2.0f, 0.01f);
	}
}
