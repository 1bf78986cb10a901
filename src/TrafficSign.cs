using UnityEngine;

/// <summary>
/// The barrier tool. Its box lies on the "Sign" layer, so enemies that walk into it stop and attack
/// it instead of the boat until it breaks.
/// </summary>
public class TrafficSign : MonoBehaviour
{
	float _health;

	void Start () {
		// Health comes from the barrier's row (tool 5) in the tool table.
		_health = float.Parse (CSVReader.MyToolData [5]._hp);
	}

	public void DamageSign (float damage) {
		if (_health > 0) {
			_health -= damage;
			// Once it is gone, the enemies' raycasts find nothing and they walk on.
			if (_health <= 0) {
				Destroy (gameObject);
			}
		}
	}
}
