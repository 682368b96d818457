/*
 * Test harness: Start replaces the label's done callback with one that logs, and an on-screen
 * button restarts the countdown at LastTime seconds.
 */
using UnityEngine;


public class TestAutoCountDownUILabel : MonoBehaviour {
	
	public AutoCountDownUILabel Label;
	public int LastTime = 99;

	void OnGUI()
	{
		if (GUI.Button(new Rect(0, 0, 120, 30), "Test"))
		{
			Label.CountSeconds = LastTime;
		}
	}
	
	// Use this for initialization
	void Start () {
		Label.m_OnCounterDone = OnTick;
	}
	
	void OnTick(bool value)
	{
		Debug.Log("ontick");
	}
}
