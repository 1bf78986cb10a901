/*
 * Destroys the whole panel object rather than hiding it, so it cannot be shown again.
 */
using UnityEngine;

public class PanelGift : MonoBehaviour {

	public void Close(){
		Object.Destroy (gameObject);
	}
}
