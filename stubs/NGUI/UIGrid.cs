// Stand-in for NGUI's UIGrid: lays its children out in a column, child i at local y = -i * cellHeight.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellHeight = 100;

    // Like NGUI, the grid lays out when started and in the Update after it is enabled, then turns
    // itself off, so setting enabled = true again lays it out again (by then children destroyed
    // that frame are gone). Enabling also lays out at once so the rows are placed straight away.
    void OnEnable()
    {
        Reposition();
    }

    void Start()
    {
        Reposition();
        enabled = false;
    }

    void Update()
    {
        Reposition();
        enabled = false;
    }

    public void Reposition()
    {
        int row = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child == null) continue;
            child.localPosition = new Vector3(0, -row * cellHeight, child.localPosition.z);
            row++;
        }
    }
}
