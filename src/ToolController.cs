using UnityEngine;

public class ToolController : MonoBehaviour
{
    public int _type;
}
