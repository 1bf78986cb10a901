using UnityEngine;

/// <summary>
/// Tutorial pointer. The step number is static so it carries across scenes; each scene's
/// controller points at the target of the current step in that scene.
/// </summary>
public class TutController : MonoBehaviour
{
    public static int _tutIndex;
    /// <summary>
    /// Targets by step, 0 to 16; a step without a target hides the pointer.
    /// </summary>
    public Transform[] _tutPos = new Transform[17];
    public GameObject _hand;

    /// <summary>
    /// A scene opens on the current step, so the pointer goes to that step's target here.
    /// </summary>
    void Start()
    {
        Point(true);
    }

    public void NextTutIndex(bool isShow)
    {
        _tutIndex++;
        Point(isShow);
    }

    void Point(bool isShow)
    {
        if (isShow && _tutIndex < _tutPos.Length && _tutPos[_tutIndex] != null)
        {
            _hand.SetActive(true);
            _hand.transform.position = _tutPos[_tutIndex].position;
        }
        else
        {
            _hand.SetActive(false);
        }
    }
}
