/*
 * Keeps a single instance across scene loads: the first Awake claims the static slot and later
 * copies destroy their own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioLocalController : MonoBehaviour
{
    public static AudioLocalController _instance;
    void Awake()
    {
        if (!_instance) _instance = this;
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
    }
}
