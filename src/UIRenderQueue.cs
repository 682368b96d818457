/*
 * Forces a render queue value onto the shared materials of this object's renderer and of the
 * renderers found under it. It runs in the editor too. Because the materials are shared, every
 * object using them is affected. The value is reapplied every frame unless runOnlyOnce is set in
 * play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIRenderQueue : MonoBehaviour
{
    public bool runOnlyOnce = false;
    public int renderQueue = 3000;
    private Renderer[] _renders;

    void Start()
    {
        if (transform.childCount > 0)
        {
           // Child renderers are collected once. Renderers added later are not picked up, and
           // without children only the object's own renderer is handled.
           _renders = GetComponentsInChildren<Renderer>();
        }
        // Applies the queue immediately instead of waiting for the first frame.
        Update();
    }
    
    void Update()
    {
        if(renderer && renderer.sharedMaterial)
        {
            renderer.sharedMaterial.renderQueue = renderQueue;
        }
        if (_renders != null)
        {
            foreach (var render in _renders)
            {
                if (render.sharedMaterial)
                {
                    render.sharedMaterial.renderQueue = renderQueue;
                }
            }
            
        }
        if(runOnlyOnce && Application.isPlaying)
        {
            this.enabled=false;
        }
    }
}
