using UnityEngine;

public class PropsDrop : MonoBehaviour
{
    public int _type;
    public int _value;
    public UIController _uiController;
    public bool isBossProp;
}
