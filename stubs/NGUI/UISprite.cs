// Stand-ins for NGUI's sprite widgets: UIBasicSprite (flip), UISprite (a named sprite of an
// atlas) and UITexture (a widget drawing one texture).
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    public enum Flip
    {
        Nothing,
        Horizontally,
        Vertically,
        Both,
    }

    public Flip flip = Flip.Nothing;
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
}
