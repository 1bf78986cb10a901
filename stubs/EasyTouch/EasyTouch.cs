// Stand-in for EasyTouch and its Gesture: static touch-down and touch-up events, raised by the host's tap.
using UnityEngine;

public class Gesture
{
    // The object whose 3D box lies under the touch, else null (the host picks it).
    public GameObject pickedObject;
    // The screen point of the touch (0..1280 x 0..720, origin bottom left).
    public Vector2 position;
}

public class EasyTouch
{
    public delegate void TouchDownHandler(Gesture gesture);
    public delegate void TouchUpHandler(Gesture gesture);

    public static event TouchDownHandler On_TouchDown;
    public static event TouchUpHandler On_TouchUp;

    // Called by the host for a tap: touch down, then touch up, at the same point.
    public static void Tap(GameObject pickedObject, Vector2 screenPosition)
    {
        try
        {
            if (On_TouchDown != null) On_TouchDown(new Gesture { pickedObject = pickedObject, position = screenPosition });
        }
        catch (System.Exception e)
        {
            Host.Report(e, "EasyTouch.On_TouchDown");
        }
        try
        {
            if (On_TouchUp != null) On_TouchUp(new Gesture { pickedObject = pickedObject, position = screenPosition });
        }
        catch (System.Exception e)
        {
            Host.Report(e, "EasyTouch.On_TouchUp");
        }
    }

    // Called by Host.Reset: drops every handler.
    internal static void Reset()
    {
        On_TouchDown = null;
        On_TouchUp = null;
    }
}
