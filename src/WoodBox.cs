using UnityEngine;

public class WoodBox : MonoBehaviour {

	public SpawnController _spawnController;
	public UIController _uiController;
	public GameObject _prop;

	void Start () {
		// Replaces any existing completion handler, so the box destroys itself as soon as any clip
		// on its animator finishes.
		this.GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = OnAnimationComplete;
	}

	void OnAnimationComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clipId) {
		Destroy (this.gameObject);
	}

	public void DropProp () {
		// Clicks are ignored once the round is won or lost.
		if (!GameController.isWin && !GameController.isLose) {
			AudioController.Play ("Click");
			// drop_num must hold at least eight integers separated by '_' or '|', read as min/max
			// pairs for base, tool, prop and coupon values; "+1" makes the max inclusive, so "2_5"
			// yields 2 to 5.
			string[] _splits = _spawnController.drop_num.Split ('_', '|');
			int _valueBase = Random.Range (int.Parse (_splits [0]), int.Parse (_splits [1]) + 1);
			int _valueTool = Random.Range (int.Parse (_splits [2]), int.Parse (_splits [3]) + 1);
			int _valueProp = Random.Range (int.Parse (_splits [4]), int.Parse (_splits [5]) + 1);
			int _valueCoupon = Random.Range (int.Parse (_splits [6]), int.Parse (_splits [7]) + 1);
			int _valueWeapon = 0;
			GameObject drop = Instantiate (_prop, new Vector3 (this.transform.position.x, this.transform.position.y, -3f), this.transform.rotation);
			// Gives 0–99: 0–68 base (69%), 69–72 tool (4%), 73–81 prop (9%), 82–95 coupon (14%),
			// 96–99 weapon (4%).
			int ran_type = Random.Range (0, 100);
			if (ran_type < 69) {
				drop.GetComponent<PropsDrop> ()._type = 1;
				drop.GetComponent<PropsDrop> ()._value = _valueBase;
			} else if (ran_type < 73) {//tools
				// With no selected tools, this roll falls back to a base drop.
				if (StaticVariable.selectedTool.Count < 1) {
					drop.GetComponent<PropsDrop> ()._type = 1;
					drop.GetComponent<PropsDrop> ()._value = _valueBase;
				} else {
					drop.GetComponent<PropsDrop> ()._type = 2;
					drop.GetComponent<PropsDrop> ()._value = _valueTool;
				}
			} else if (ran_type < 82) {
				drop.GetComponent<PropsDrop> ()._type = 3;
				drop.GetComponent<PropsDrop> ()._value = _valueProp;
			} else if (ran_type < 96) {
				drop.GetComponent<PropsDrop> ()._type = 4;
				drop.GetComponent<PropsDrop> ()._value = _valueCoupon;
			} else if (ran_type < 100) {//weapons
				// With fewer than two selected weapons, this roll becomes a base drop.
				if (StaticVariable.selectedWeapon.Count < 2) {
					drop.GetComponent<PropsDrop> ()._type = 1;
					drop.GetComponent<PropsDrop> ()._value = _valueBase;
				} else { 
					drop.GetComponent<PropsDrop> ()._type = 5;
					drop.GetComponent<PropsDrop> ()._value = _valueWeapon;
				}
			}
			// The spawned drop gets the same UI controller this box holds.
			drop.GetComponent<PropsDrop> ()._uiController = _uiController;
		}
	}
}
