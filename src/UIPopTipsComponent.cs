/*
 * Shows a popup tip window on UIMaster. Each InitControls call clones the template row, sets its
 * text and click handler, and grows the background. Hooks are empty except OnClose, which calls
 * the CloseCallback passed first with false.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using CustomData_ZX;

public class UIPopTipsComponent : UIMaster
{
	public UILabel m_InfoName;
	public UIGrid m_Grid;
	public GameObject m_Tmp;
	public UISprite m_SptBg;

	public OpenMyURLFuncComponent.VoidDelegate m_analyzeFunc;

	protected override void OnAwake ()
	{
	}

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

	public void InitControls (byte _type, string _str = "")
	{
		// The template needs a "txt" child carrying both a UILabel and an OpenMyURLFuncComponent.
		GameObject clone = Clone (_type, m_Tmp);
		clone.transform.Find ("txt").GetComponent<UILabel> ().text = _str;
		// m_analyzeFunc is read at clone time, so it must be set before InitControls. Rows added
		// earlier keep the earlier value.
		clone.transform.Find ("txt").GetComponent<OpenMyURLFuncComponent> ().onClick = this.m_analyzeFunc;
		NGUITools.SetActive (clone, true);
		// Each call adds 80 to the height, so three rows add 240.
		m_SptBg.height += 80;
	}

	private GameObject Clone (byte _type, GameObject cloneObj)
	{
		GameObject clone = UnityEngine.Object.Instantiate (cloneObj, Vector3.zero, Quaternion.identity) as GameObject;
		// The clone takes the template's parent and local position and is named by _type. For
		// example, 3 gives "3". m_Grid is not repositioned here.
		clone.transform.parent = cloneObj.transform.parent;
		clone.transform.localPosition = cloneObj.transform.localPosition; 
		clone.transform.localScale = new Vector3 (1, 1, 1);
		clone.name = _type.ToString ();
		return clone;
	}
}
