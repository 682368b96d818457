// Stand-in for NGUI's UIAtlas: the sprite sheet; its material's shader can be swapped (grey/normal).
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial;
}
