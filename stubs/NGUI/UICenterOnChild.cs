// Stand-in for NGUI's UICenterOnChild: centeredObject is the child nearest (in world y) the centre of the scroll view above it.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    /// <summary>
    /// Worked out afresh on each read from world y. NGUI instead returns the child its last
    /// Recenter chose, and nothing here moves the view.
    /// </summary>
    public GameObject centeredObject
    {
        get
        {
            float centre = transform.position.y;
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                if (t.GetComponent<UIScrollView>() != null)
                {
                    centre = t.position.y;
                    break;
                }
            }
            GameObject nearest = null;
            float best = float.MaxValue;
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                if (child == null || !child.gameObject.activeInHierarchy) continue;
                float d = Mathf.Abs(child.position.y - centre);
                if (d < best)
                {
                    best = d;
                    nearest = child.gameObject;
                }
            }
            return nearest;
        }
    }
}
