/*
 * Maps each non-null GameObject in DllUseGameObjects by its name during Awake. Callers can then
 * fetch that object, or one of its MonoBehaviour components, by name. Both lookups return null for
 * an unknown name, so they only work after Awake has filled the table.
 */
using UnityEngine;
using System.Collections;

public class UIComponent : MonoBehaviour 
{
    public GameObject[] DllUseGameObjects= null;

    private Hashtable m_hashGameObjs=null;

	// Use this for initialization
	void Awake () 
    {
        m_hashGameObjs = new Hashtable();

        for (int i = 0; i < DllUseGameObjects.Length; i++)
        {
            if(DllUseGameObjects[i]!=null)
            {
                // Hashtable.Add throws ArgumentException when two entries share a name.
                m_hashGameObjs.Add(DllUseGameObjects[i].name, DllUseGameObjects[i]);
            } 
        }
	}

    public T GetComponent<T>(string strObjName) where T : MonoBehaviour
    {
        if (m_hashGameObjs.ContainsKey(strObjName))
        {
            GameObject obj = (GameObject)m_hashGameObjs[strObjName];
            return obj.GetComponent<T>();
        }

        return null;
    }

    public GameObject GetGameObject(string strObjName)
    {
        if (m_hashGameObjs.ContainsKey(strObjName))
        {
            return (GameObject)m_hashGameObjs[strObjName];
        }
        return null;
    }
	
}
