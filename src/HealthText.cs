using UnityEngine;

public class HealthText : MonoBehaviour
{
    public float _value;
    public bool isCrit;
}
