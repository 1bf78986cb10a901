using UnityEngine;

public class HeadIron : MonoBehaviour
{
    public SpriteRenderer _head;
}
