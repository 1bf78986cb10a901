// Stand-in for 2D Toolkit's tk2dBaseSprite, tk2dSprite and tk2dClippedSprite: a sprite's colour and a clipped sprite's clip rectangle.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dClippedSprite : tk2dBaseSprite
{
    // The visible part in 0..1 sprite units (x, y, width, height).
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}
