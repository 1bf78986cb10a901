// Stand-in for NGUI's UIWidget, UILabel and UISprite: a widget's colour, a label's text, a sprite's name and fill.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public float fillAmount = 1;

    // Sizing to the atlas art: there is no art here, so nothing changes.
    public void MakePixelPerfect()
    {
    }
}
