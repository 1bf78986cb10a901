using UnityEngine;

public class InAppController : MonoBehaviour
{
    public static int typeBuyWeapon;
    public static int typeBuyTool;

    public void Buy(string productId) { }
}
