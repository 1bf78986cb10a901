using UnityEngine;

public class MutongController : MonoBehaviour
{
    public SpawnController _controller;
    public Vector3 _target;
}
