/*
 * Plays the slot sound each time a 2D collider tagged PropSlot enters this object's trigger.
 */
using UnityEngine;

public class FlagSlot : MonoBehaviour {

    // Use this for initialization
    void Start() {
    
    }

    void OnTriggerEnter2D(Collider2D col) {
        if (col.CompareTag("PropSlot")) {
            AudioController.Play("Slot");
        }
    }
}
