/*
 * Counts down once per second from the Start coroutine while the count is above zero. Each
 * CountSeconds assignment shows the label object, passes HH:MM:SS text to the overridable SetTime,
 * and hides the object when the value is zero. The done callback runs on every assignment, getting
 * true at zero and false otherwise.
 */
using System.Collections;

using UnityEngine;

public class AutoCountDownUILabel : MonoBehaviour {
	
	public delegate void OnCounterDone(bool value);
	
	public GameObject m_LabelObject;
	public OnCounterDone m_OnCounterDone = delegate(bool a) { };
	
	private int m_countSeconds = 0;
	
	protected virtual void SetTime(string timeStr)
	{
		
	}
	
	protected void TriggerWhenCounterDone(int value)
	{
		m_LabelObject.SetActive(value != 0);
		
		if(m_OnCounterDone != null)
			m_OnCounterDone(value == 0);
	}
	
	public int CountSeconds
	{
		get { return m_countSeconds; }
		set 
		{
			m_countSeconds = value;
			
			System.TimeSpan time = new System.TimeSpan(0,0, m_countSeconds);
			
			m_LabelObject.SetActive(true);
			
			// Hours come from TotalHours, so they keep whole days: 90000 seconds shows as
			// 25:00:00.
			SetTime(string.Format("{0}:{1}:{2}", ((int)time.TotalHours).ToString ("00"), time.Minutes.ToString("00"), time.Seconds.ToString("00")));
			
			TriggerWhenCounterDone(value);
		}
	}
	
	// Use this for initialization
	IEnumerator Start () {
		
		while (true)
		{
			yield return new WaitForSeconds(1);
		
			if(m_countSeconds > 0)
				CountSeconds = CountSeconds - 1;
		}
	}
}
