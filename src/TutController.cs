using UnityEngine;

public class TutController : MonoBehaviour
{
    public static int _tutIndex;
    public Transform[] _tutPos = new Transform[17];

    public void NextTutIndex(bool isShow) { }
}
