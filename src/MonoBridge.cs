/*
 * Relays Unity's Update each frame to every delegate added through AddUpdateDelegate; the empty
 * starting delegate lets it run even with none added.
 */
using UnityEngine;

public class MonoBridge : MonoBehaviour {
    public delegate void UpdateDelegate();

    private UpdateDelegate m_updateDelegate = delegate() { };

    public void AddUpdateDelegate(UpdateDelegate updateFunction)
    {
        m_updateDelegate += updateFunction;
    }

    public void RemoveUpdateDelegate(UpdateDelegate updateFunction)
    {
        m_updateDelegate -= updateFunction;
    }

    void Update()
    {
        if(m_updateDelegate != null)
            m_updateDelegate();
    }
}
