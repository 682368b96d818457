/*
 * Lets other code follow this object's lifecycle. Awake, OnEnable, Update, FixedUpdate,
 * LateUpdate, OnDisable and OnDestroy each call the hook delegate with the object and a
 * HookAction, and Start runs the registered coroutines in turn. It also runs WWW GET and POST
 * requests as coroutines that report to a callback, and finds objects by child path or by name in
 * an inspector list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// A name and object pair searched by FindGameObjectRefed.
/// </summary>
[Serializable]
public class GameObjectRef
{
    public string m_Name;
    public GameObject m_object;
}

public class ObjectBehaviour : MonoBehaviour {

    public delegate void GameObjectDelegate(GameObject go, HookAction action);

    /// <summary>
    /// Starts as an empty delegate so every lifecycle call can invoke it without a null check.
    /// </summary>
    private GameObjectDelegate m_hookDelegate = delegate(GameObject a, HookAction b) { };

    public delegate IEnumerator CortStartDelegate(GameObject go);

    private CortStartDelegate m_cortStartDelegate;

    public delegate void WWWDelegate(WWW www, bool result);

    public void AttachWWWGetFunction(string url, WWWDelegate callback, Hashtable headers)
    {
        // The request runs as this component's coroutine, so deactivating or destroying the object
        // stops it before any callback.
        StartCoroutine(WWWGetMethod(url, callback, headers));
    }

    public void AttachWWWPostFunction(string url, WWWDelegate callback, byte[] postData, Hashtable headers)
    {
        StartCoroutine(WWWPostMethod(url, callback, postData, headers));
    }

    IEnumerator WWWGetMethod(string url, WWWDelegate callback, Hashtable headers)
    {
        // With a null body, WWW sends a GET with the given headers.
        WWW www = new WWW(url, null, headers);

        yield return www;

        // Success means WWW reported no error; on failure the error is logged and the callback
        // still gets the WWW, with false. A null callback is skipped.
        if (www.error == null)
        {
            if(callback != null)
                callback(www, true);
        }
        else
        {
            Debug.Log("WWWGetMethod, error is " + www.error);

			if(callback != null)
                callback(www, false);
        }
    }

    IEnumerator WWWPostMethod(string url, WWWDelegate callback, byte[] postData, Hashtable headers)
    {
        WWW www = new WWW(url, postData, headers);

        yield return www;

        if (www.error == null)
        {
            if (callback != null)
                callback(www, true);
        }
        else
        {
            Debug.Log("WWWPostMethod, error is " + www.error);

            if (callback != null)
                callback(www, false);
        }
    }

    public GameObject FindGameObject(string path)
    {
        return this.transform.Find(path).gameObject;
    }

    public GameObjectRef[] m_needGameObjects;

    public GameObject FindGameObjectRefed(string name)
    {
        // The first entry whose name matches wins; null comes back when none does.
        for (int i = 0; i < m_needGameObjects.Length; ++i)
        {
            if (m_needGameObjects[i].m_Name == name)
                return m_needGameObjects[i].m_object;
        }

        return null;
    }

    public void AddHookDelegate(GameObjectDelegate callback)
    {
        m_hookDelegate += callback;
    }

    public void RemoveHookDelegate(GameObjectDelegate callback)
    {
        m_hookDelegate -= callback;
    }

    public void AddStartDelegate(CortStartDelegate callback)
    {
        m_cortStartDelegate += callback;
    }

    public void RemoveStartDelegate(CortStartDelegate callback)
    {
        m_cortStartDelegate -= callback;
    }

    protected virtual void Awake()
    {
        // Hooks added after this ran, such as right after AddComponent, miss the Awake call.
        m_hookDelegate(this.gameObject, HookAction.Awake);
    }

    protected virtual void OnEnable()
    {
        m_hookDelegate(this.gameObject, HookAction.OnEnable);
    }

    protected virtual void OnDestroy()
    {
        m_hookDelegate(this.gameObject, HookAction.OnDestroy);

        // Drops all subscribers once the final event has been sent.
        m_hookDelegate = delegate(GameObject a, HookAction b) { };

    }

    protected virtual void OnDisable()
    {
        m_hookDelegate(this.gameObject, HookAction.OnDisable);
    }

    IEnumerator Start () {
	
    	// Each registered coroutine finishes before the next one starts; only delegates registered
    	// before Start runs take part.
    	if(m_cortStartDelegate != null)
            foreach (CortStartDelegate start in m_cortStartDelegate.GetInvocationList())
                yield return StartCoroutine(start(this.gameObject));
	}

    protected virtual void Update()
    {
        m_hookDelegate(this.gameObject, HookAction.Update);
    }

    protected virtual void FixedUpdate()
    {
        m_hookDelegate(this.gameObject, HookAction.FixedUpdate);
    }

    protected virtual void LateUpdate()
    {
        m_hookDelegate(this.gameObject, HookAction.LateUpdate);
    }
}
