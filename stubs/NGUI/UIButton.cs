// Stand-in for NGUI's UIButton and UISlider: the button's normal sprite name (enabled comes from Behaviour) and the slider's value (0 to 1: a value past either end is held there).
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public string normalSprite = "";
}

public class UISlider : MonoBehaviour
{
    float _value = 1;

    public float value
    {
        get { return _value; }
        set { _value = Mathf.Clamp01(value); }
    }
}
