using UnityEngine;

public class CGEventHelper : MonoBehaviour {

	// Use this for initialization
	public CGEventHelper()
	{
	
	}

	public void PlayAnimation(int nGameObjIndex, string strAnimName)
	{
	}
}
