using UnityEngine;

/// <summary>
/// A thrown tool (tag "Tool"), made by GameController.MakeTool where the player tapped. _type is
/// its row in the tool table: 0 bomb, 1 molotov, 2 frost bottle, 3 oil drum, 4 frozen bomb, 5
/// barrier, 6 thundercloud. While it lies there StaticVariable.usedTool is set, so the special bird
/// comes for it.
/// </summary>
public class ToolController : MonoBehaviour
{
	public int _type;

	MyTool _tool;
	float _damage;
	float _rangeX;
	float _rangeY;
	float _buffTime;
	bool isUsed;

	void Start () {
		_tool = CSVReader.MyToolData [_type];
		// Damage grows with the tool's level, as a bullet's does. Ranges are in 1280x720 screen
		// units and reach that far either side. For example, range 200 reaches 2 units on x.
		_damage = ConvertVariableScreen.GetDamageBullet (_tool._atk, StaticVariable.levelTool [_type]);
		_rangeX = ConvertVariableScreen.ConvertFloatWidth (float.Parse (_tool._range));
		_rangeY = ConvertVariableScreen.ConvertFloatHeight (float.Parse (_tool._y_range));
		foreach (MyBuff buff in CSVReader.MyBuffData) {
			if (buff._id == _tool._buffid) {
				_buffTime = float.Parse (buff._time);
			}
		}
		StaticVariable.usedTool = true;
		if (_type == 5) {
			// The barrier: a column on the "Sign" layer over every lane at its x, so the downward
			// raycast of each enemy that reaches it stops there (MonsterController.Update).
			gameObject.layer = LayerMask.NameToLayer ("Sign");
			BoxCollider2D box = GetComponent<BoxCollider2D> ();
			box.offset = new Vector2 (0, -transform.position.y);
			box.enabled = true;
		}
		else if (_type != 3) {
			// The oil drum waits for a shot (BulletHit); the other tools act a second after they
			// land, which gives the special bird its chance.
			Invoke ("Explode", 1f);
		}
	}

	void OnDestroy () {
		// The bird's CheckAttack looks for a tool while this flag is set, so it stays set only
		// while another tool lies on the field.
		gameObject.tag = "Untagged";
		StaticVariable.usedTool = GameObject.FindGameObjectWithTag ("Tool") != null;
	}

	/// <summary>
	/// Sent by a shot that lands next to the tool. Only the oil drum explodes from it.
	/// </summary>
	public void BulletHit () {
		if (_type == 3 && _tool != null) {
			Explode ();
		}
	}

	void Explode () {
		if (isUsed) {
			return;
		}
		isUsed = true;
		gameObject.tag = "Untagged";
		if (_tool._explode_sound != "0") {
			AudioController.Play (_tool._explode_sound);
		}
		if (_tool._shake == "1") {
			GameObject controller = GameObject.FindGameObjectWithTag ("GameController");
			if (controller != null) {
				controller.GetComponent<GameController> ().ShakeCamera (float.Parse (_tool._shake_length));
			}
		}
		// A copy of the list, because a hit can end an enemy and change the list.
		foreach (GameObject enemy in SpawnController.listCurrentEnemy.ToArray ()) {
			if (enemy != null && InRange (enemy.transform.position)) {
				MonsterController monster = enemy.GetComponent<MonsterController> ();
				switch (_type) {
				case 0:
				case 3:
					monster.DamageEnemy (_damage, false);
					break;
				case 1:
					monster.BurnEnemy (_damage);
					break;
				case 2:
					monster.SlowEnemy (_buffTime);
					break;
				case 4:
					monster.FreezeEnemy (_buffTime);
					break;
				case 6:
					monster.Electric (_damage);
					break;
				default:
					break;
				}
			}
		}
		Destroy (gameObject);
	}

	/// <summary>
	/// Within _rangeX either side on x, and within _rangeY either side on y; the thundercloud only
	/// reaches down, to the enemies below it.
	/// </summary>
	bool InRange (Vector3 pos) {
		if (Mathf.Abs (pos.x - transform.position.x) > _rangeX) {
			return false;
		}
		if (_type == 6) {
			return pos.y <= transform.position.y && transform.position.y - pos.y <= _rangeY;
		}
		return Mathf.Abs (pos.y - transform.position.y) <= _rangeY;
	}
}
