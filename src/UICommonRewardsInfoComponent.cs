/*
 * Holds reward panel references on a UIMaster window and adds no behaviour. Every hook is empty
 * except OnClose, which calls the CloseCallback passed first with false.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using CustomData_ZX;


public class UICommonRewardsInfoComponent : UIMaster
{
	public GameObject m_item;
	public GameObject m_title;
	public GameObject m_btnOK;
	public GameObject m_mask;
	public GameObject m_description;

	protected override void OnAwake ()
	{
	}

	/// <summary>
	/// _args[0] is read without a check, so the close must pass a CloseCallback.
	/// </summary>
	protected override void OnClose (params object[] _args)
	{
		((CloseCallback)_args [0]) (false);
	}

	protected override void OnShow (params object[] _args)
	{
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
}
