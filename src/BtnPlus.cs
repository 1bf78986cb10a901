using UnityEngine;

/// <summary>
/// Holds only a type number for other scripts to read.
/// </summary>
public class BtnPlus : MonoBehaviour {
    public int _type;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
