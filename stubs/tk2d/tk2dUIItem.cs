// Stand-in for 2D Toolkit's tk2dUIItem: a tap (the host calls Click) sends the click message, with the item, to the target.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName = "";

    // Called by the host for a tap on the item; the target defaults to the item's own object.
    public void Click()
    {
        if (string.IsNullOrEmpty(SendMessageOnClickMethodName)) return;
        GameObject target = sendMessageTarget != null ? sendMessageTarget : gameObject;
        target.SendMessage(SendMessageOnClickMethodName, this);
    }
}
