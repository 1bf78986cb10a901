// Stand-in for NGUI's UIScrollView: MoveRelative moves the view; Scroll moves its content (first child) up, wrapping round so a reel loops over the content's children.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    // Pixels the content moves per unit of Scroll delta.
    public const float PixelsPerUnit = 100;

    public bool restrictWithinPanel;

    bool _hasBase;
    float _baseY;

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition = transform.localPosition + relative;
    }

    // The content's y stays within one turn of the reel from where it started, so every child
    // comes past the centre of the view in turn.
    public void Scroll(float delta)
    {
        if (transform.childCount == 0) return;
        Transform content = transform.GetChild(0);
        if (!_hasBase)
        {
            _hasBase = true;
            _baseY = content.localPosition.y;
        }
        float cell = CellHeight(content);
        float turn = cell * Mathf.Max(1, content.childCount);
        float offset = content.localPosition.y - _baseY + delta * PixelsPerUnit + cell / 2;
        offset -= turn * System.MathF.Floor(offset / turn);
        Vector3 p = content.localPosition;
        content.localPosition = new Vector3(p.x, _baseY + offset - cell / 2, p.z);
    }

    static float CellHeight(Transform content)
    {
        UIGrid grid = content.GetComponent<UIGrid>();
        if (grid != null && grid.cellHeight > 0) return grid.cellHeight;
        if (content.childCount > 1)
        {
            float d = Mathf.Abs(content.GetChild(1).localPosition.y - content.GetChild(0).localPosition.y);
            if (d > 0) return d;
        }
        return 100;
    }
}
