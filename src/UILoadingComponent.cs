using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UILoadingComponent : UIMaster
{
	public UITexture m_w1;
	public UITexture m_w2;

	private int m_halfWidth;
	private TweenPosition m_tween1;
	private TweenPosition m_tween2;
	private bool m_isOpen = true;

	public void Init()
	{
		// Each curtain half is set to half the root width and to its full height.
		m_w2.width = m_w1.width = m_halfWidth = (int)UIRootScale_ZX.GetRootScaleSize().x / 2;
		m_w1.height = m_w2.height = (int)UIRootScale_ZX.GetRootScaleSize().y;
		// The halves start one half-width outside, offset vertically by -200 and 200, and each
		// tween slides its half to y 0.
		m_w1.transform.localPosition = new Vector3(m_w1.transform.localPosition.x - m_halfWidth, -200);
		m_w2.transform.localPosition = new Vector3(m_w2.transform.localPosition.x + m_halfWidth, 200);
	}

	/// <summary>
	/// m_isOpen true means the curtain is open: the first call closes it, and the next call reverses
	/// the tweens to open it.
	/// </summary>
	public void SetCurtain()
	{
		if(m_isOpen)
		{
			CloseWindow();
		}
		else
		{
			OpenWindow();
		}
	}

	void OpenWindow()
	{
		// This needs the tweens created by CloseWindow; calling it first throws on the null
		// tweens.
		m_tween1.PlayReverse();
		m_tween2.PlayReverse();
	}

	void CloseWindow()
	{
		Show();
		if (m_tween1 == null)
		{
			m_tween1 = TweenPosition.Begin(m_w1.gameObject, 1.2f, new Vector3(m_w1.transform.localPosition.x + m_halfWidth, 0));
			// Only the first tween reports completion; both run for 1.2 seconds, so it stands for
			// the pair.
			m_tween1.SetOnFinished(OnSetCurtainFinish);
		}
		else
		{
			m_tween1.PlayForward();
		}


		if (m_tween2 == null)
		{
			m_tween2 = TweenPosition.Begin(m_w2.gameObject, 1.2f, new Vector3(m_w2.transform.localPosition.x - m_halfWidth, 0));
		}
		else
		{
			m_tween2.PlayForward();

		}
	}
	/// <summary>
	/// Runs after each forward and reverse play: the closing play clears m_isOpen, and the opening
	/// play sets it back and closes the panel.
	/// </summary>
	void OnSetCurtainFinish()
	{
		if(m_isOpen)
		{
			m_isOpen = false;
		}
		else
		{
			m_isOpen = true;
			Close();
		}

	}

	protected override void OnAwake ()
	{
		Init();
	}

	protected override IEnumerator OnStart ()
	{
		yield return true;
	}
	
	protected override void OnShow (params object[] _args)
	{
		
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
	}
}
