using UnityEngine;

public class TrafficSign : MonoBehaviour
{
    public void DamageSign(float damage) { }
}
