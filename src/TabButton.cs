using UnityEngine;

/// <summary>
/// A shop tab: the lit look when its page is shown, the unlit look otherwise. The sprite names
/// are set in the scene.
/// </summary>
public class TabButton : MonoBehaviour
{
    public UISprite _bg;
    public string _activeSprite;
    public string _normalSprite;

    public void ActiveSelf()
    {
        SetLook(_activeSprite);
    }

    public void DeActiveSelf()
    {
        SetLook(_normalSprite);
    }

    void SetLook(string spriteName)
    {
        _bg.spriteName = spriteName;
        _bg.GetComponent<UIButton>().normalSprite = spriteName;
        _bg.MakePixelPerfect();
    }
}
