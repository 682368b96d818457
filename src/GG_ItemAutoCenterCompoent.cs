/*
 * Places the active items in a row centred on local x = 0, in array order, keeping each y and
 * setting z to 0; inactive items leave no gap. Start first fills an empty array from the direct
 * children.
 */
using UnityEngine;

public class GG_ItemAutoCenterCompoent : MonoBehaviour {
	public GameObject[] m_item;
	private float distance;
	//私有成员
	// Use this for initialization
	void Start () {
		if(m_item.Length==0){
			int Childcount=this.transform.GetChildCount();
		m_item=new GameObject[Childcount];
		int i=0;
		foreach(Transform  child in this.transform)
		{
			m_item[i]=child.gameObject;
			i++;
			if(i==Childcount)
				break;
		}
		}
		ReCheckItempostion();
	}
	
	
	[ContextMenu("Execute")]
	public void ReCheckItempostion(){
		if(m_item==null ||m_item.Length==0)
			return;
		// Spacing is the smallest gap between neighbouring entries, measured once from their
		// current positions; with fewer than two items it stays 0.
		distance=distance==0?TogetherMindistance():distance;
		//根据存在的GameObject的个数对等比相应的移动
		int activeNum=0;
		for(int i=0;i<m_item.Length;i++)
		{
			if(m_item[i].activeInHierarchy)
				activeNum++;
		}
		// For three active items 100 apart, start = -1.5*100 + 50 = -100, which gives positions
		// -100, 0 and 100.
		float posStart=activeNum==1?0:(-(float)activeNum/2.0f*distance+distance/2);
		int j=0;
		int move=0;
		for(;j<m_item.Length;j++)
		{
			if(m_item[j].activeInHierarchy)
			{
				m_item[j].transform.localPosition=new Vector3(posStart+move*distance,m_item[j].transform.localPosition.y,0);
				move++;
			}
		}
		
	}
	float TogetherMindistance()
	{
		if(m_item.Length<2)
			return 0;
		float minDistance = Vector3.Distance(m_item[0].transform.localPosition,m_item[1].transform.localPosition);
		for(int i=2;i<m_item.Length;i++)
		{
			float neighbourDistance = Vector3.Distance(m_item[i-1].transform.localPosition,m_item[i].transform.localPosition);
			minDistance=minDistance<=neighbourDistance?minDistance:neighbourDistance;
		}
		return minDistance;
	}
}
