/*
 * Dims everything behind a panel. Awake gives the required UITexture an 8x8 texture tinted black
 * at 0.78 alpha, with its collider resized to fit, and OnDestroy frees that texture.
 */
using UnityEngine;


[RequireComponent (typeof(BoxCollider))]
[RequireComponent (typeof(UITexture))]
[ExecuteInEditMode]
public class UIMaskComponent : MonoBehaviour
{
	private UITexture m_texture;

	void Awake ()
	{
		m_texture = GetComponent<UITexture> ();
		m_texture.mainTexture = new Texture2D (8, 8);
		m_texture.color = new Color (0.0f, 0.0f, 0.0f, 0.78f);
		m_texture.autoResizeBoxCollider = true;
	}

	void Start ()
	{
	}

	/// <summary>
	/// The texture Awake made goes with the mask.
	/// </summary>
	void OnDestroy ()
	{
		DestroyImmediate (m_texture.mainTexture);
	}
}
