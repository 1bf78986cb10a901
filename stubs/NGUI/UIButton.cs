// Stand-in for NGUI's UIButton and UISlider: the button's normal sprite name (enabled comes from Behaviour) and the slider's value.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public string normalSprite = "";
}

public class UISlider : MonoBehaviour
{
    public float value = 1;
}
