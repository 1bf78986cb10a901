using UnityEngine;

public class TabButton : MonoBehaviour
{
    public void ActiveSelf() { }
    public void DeActiveSelf() { }
}
