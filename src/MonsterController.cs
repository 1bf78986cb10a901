/*
 * Runs one enemy's life: Start reads the PlayMaker variables for target point, move speed and
 * health, and the rest of the class rewrites those shared values as the enemy is hit, slowed,
 * frozen, stunned or turned into a sheep. Each status effect also sets the Spine timeScale and
 * cancels the effects it overrides. Spine Complete and Event callbacks pick the next animation,
 * fire bullets on the attack frame and destroy the object when a die animation ends. Update
 * retargets the enemy onto any sign found below it, and NextRound ties death to kill counts, drops
 * and wave progress.
 */
using UnityEngine;
using System.Collections;
using Spine;
using HutongGames.PlayMaker;
using DG.Tweening;

public class MonsterController : Monsters {
	/// <summary>
	/// Cleared the first time DamageEnemy takes health below half while isThunder is set, so the
	/// head-loss sequence plays once.
	/// </summary>
	public bool isHead = false;
	public int typeHead;
	public bool isThunder = false;
	public bool isBoom = false;
	public bool isBoss = false;
	/// <summary>
	/// Nonzero makes Attack mark the enemy dead and stop it; CompleteSpineAnimation destroys it
	/// when "attack" finishes.
	/// </summary>
	public int _explosion = 0;
	/// <summary>
	/// Multiplied by 1.3 in Start, then lowered together with the FSM Health variable so the two
	/// stay equal.
	/// </summary>
	public float _localHealth;
	public float _speed = 0f;
	/// <summary>
	/// Nonzero makes a finished "attack" call MyRun, which starts a run-then-hit cycle.
	/// </summary>
	public int _hitRun;
	/// <summary>
	/// Values 0 and 4 select animation sets; with 4 the enemy switches to the "Ngu" animations once
	/// its head is gone.
	/// </summary>
	public int _skill;
	public float _damage;
	public bool isInsWave;
	public bool isSpecialBird;
	/// <summary>
	/// Divided by 100 and added to -4.1 to give the x the enemy walks to; for example 150 gives
	/// -2.6.
	/// </summary>
	public float _atk_range;
	/// <summary>
	/// Passed to GetPosBorn for the spawn position in Start and for the height MyRun returns to.
	/// </summary>
	public Vector4 _posBorn;
	/// <summary>
	/// 2 adds an endless vertical bob and slower speed; 1 alternates "run" and "fly" animations and
	/// sets isDive.
	/// </summary>
	public int _typeMove;

	public SpawnController _spawnController;
	public UIController _uiController;
	public GameObject _healthBar;
	public GameController _gameController;
	public GameObject SnowEffect;
	public GameObject FreezeEffect;
	public MyBullet _bullet;
	public SkeletonDataAsset _sheep;
	/// <summary>
	/// Skeleton and skin saved by MakeSheep so RemoveSheep can restore them.
	/// </summary>
	SkeletonDataAsset _oldSke;
	string _nameSkin;

	[Header ("-------Spine---------")]
	public Sprite _head;
	public Sprite[] _toolSprite;
	
	[Header ("-------Object Instance---------")]
	public GameObject _prop;
	public GameObject _fireBurn;
	public GameObject _dieEffect;
	public Transform _posFire;
	public GameObject _headOb;
	public GameObject _explosionOb;
	public GameObject _healthText;
	public GameObject _bulletOb;
	public Transform _posHealth;

	public bool _isSheep = false;
	/// <summary>
	/// Health after the 1.3 scaling; basis for burn damage, the half-health head check and the
	/// health bar ratio.
	/// </summary>
	float _healthMax = 0;
	tk2dClippedSprite _clipHealth;
	SkeletonAnimation _animation;
	/// <summary>
	/// Writing Value on these changes what the state machine reads, so every speed or target change
	/// goes through them.
	/// </summary>
	FsmVector3 _target;
	FsmFloat _speedMove;
	FsmFloat _health;
	float _damageBurn;
	float _timeSlow;
	float _timeFreeze;

	bool isRun;
	bool isAttack;
	bool isBurn;
	public bool isDead = false;
	bool isSnow;
	bool isFreeze;
	/// <summary>
	/// While true DamageEnemy ignores hits; it is set when a "fly" animation completes for
	/// _typeMove 1.
	/// </summary>
	bool isDive;
	bool isAttackPlayer = true;
	GameObject _signStop;
	/// <summary>
	/// Set while the downward ray in Update hits a sign; attacks then go to _signStop instead of
	/// the player.
	/// </summary>
	bool isStopSign;
	PlayMakerFSM _fsm;
	Tween _moveTween;
	GameObject snow;
	GameObject _freeze;
	GameObject fire;
	Tween _birdTween;
	GameObject _toolTarget;
	// Use this for initialization
	void Start () {
		// The FSM variables are fetched before any of them is written, and Spine callbacks are
		// hooked here and removed in OnDisable.
		_fsm = GetComponent<PlayMakerFSM> ();
		_animation = GetComponent<SkeletonAnimation> ();
		_animation.state.Complete += CompleteSpineAnimation;
		_animation.state.Event += SpineEventAnimation;
		if (!isInsWave) {
			transform.position = GetPosBorn(_posBorn);
		}
		_target = _fsm.FsmVariables.GetFsmVector3("PosTarget");
		_speedMove = _fsm.FsmVariables.GetFsmFloat("SpeedMove");
		_health = _fsm.FsmVariables.GetFsmFloat("Health");

		if (isBoom) {
			// A boom enemy gets a random goal: x between -5.5 and -3.5, y from -1.39 plus a value
			// between -2 and 3.5.
			_target.Value = new Vector3 (Random.Range (-5.5f, -3.5f), (-1.54f + 0.15f) + Random.Range (-2.0f, 3.5f), transform.position.z);
		}
		else {
			_target.Value = new Vector3 (-4.1f + _atk_range / 100.0f, transform.position.y, transform.position.z);
		}
		
		// Scaled once before _healthMax is taken, so current and maximum match; 100 becomes 130.
		_localHealth *= 1.3f;
		_speedMove.Value = _speed;
		_health.Value = _localHealth;
		_healthMax = _localHealth;
		_clipHealth = _healthBar.GetComponent<tk2dClippedSprite> ();
		if (_typeMove == 2) {
			// Bobs one unit up and back each second with no end; speed is then divided by 1.5, so
			// 3 becomes 2.
			_moveTween = transform.DOMoveY(transform.position.y + 1, 1).SetLoops(-1, LoopType.Yoyo);
			_speed /= 1.5f;
			_speedMove.Value = _speed;
		}
		if (_posFire == null) {
			// Falls back to the enemy's own position so bullets always have a spawn point.
			_posFire = transform;
		}
		// Always replaced with the health bar's transform, which DamageEnemy uses as the spawn
		// point of the falling head.
		_posHealth = _healthBar.transform;
	}

	void OnDisable () {
		_animation.state.Complete -= CompleteSpineAnimation;
		_animation.state.Event -= SpineEventAnimation;
	}

	/// <summary>
	/// A tick is the truncated percentage of max health plus the given damage: 0.7% for a boss, 2%
	/// otherwise. With max 1300 and damage 5 a normal enemy loses 26 + 5 = 31 per tick. A call
	/// while already burning is ignored.
	/// </summary>
	public void BurnEnemy (float _damage) {
		if (!isBurn) {
			if (isBoss) {
				_damageBurn = (int)(_healthMax * 0.7f/ 100.0f) + _damage;
			}
			else {
				_damageBurn = (int)(_healthMax * 2.0f/ 100.0f) + _damage;
			}
			// Started by name so CancelBurn can stop it with StopCoroutine by the same name.
			StartCoroutine ("Burn");
		}
	}

	/// <summary>
	/// Burn overrides slow and freeze, then deals 12 ticks 0.3 seconds apart, about 3.6 seconds. If
	/// the enemy dies mid-burn the remaining loop passes skip the wait and the fire is removed at
	/// once.
	/// </summary>
	IEnumerator Burn () {
		if (!isDead) {
			isBurn = true;
			if (isSnow) {
				CancelSnow ();
			}
			if (isFreeze) {
				CancelFreeze ();
			}
			fire = Instantiate (_fireBurn, transform.position, transform.rotation);
			// Parented so the fire follows the enemy and is destroyed with the other children in
			// Dead.
			fire.transform.parent = transform;
			for (int i = 0; i < 12; i++) {
				if (!isDead) {
					DamageEnemy (_damageBurn, false);
					yield return new WaitForSeconds (0.3f);
				}
			}
			Destroy (fire);
			isBurn = false;
		}
	}
	void CancelBurn () {
		StopCoroutine ("Burn");
		Destroy (fire);
		isBurn = false;
	}

	/// <summary>
	/// MakeSnow reads this duration when it reaches its wait.
	/// </summary>
	public void SlowEnemy (float _time) {
		_timeSlow = _time;
		StartCoroutine ("MakeSnow");
	}

	/// <summary>
	/// A slow is skipped when the enemy is dead, already slowed or frozen, but an active burn is
	/// still cancelled first.
	/// </summary>
	IEnumerator MakeSnow () {
		if (isBurn) {
			CancelBurn ();
		}
		if (!isDead && !isSnow && !isFreeze) {
			snow = Instantiate (SnowEffect, transform.position, transform.rotation);
			snow.transform.parent = transform;
			snow.transform.rotation = Quaternion.Euler (new Vector3 (-90, 0, 0));
			snow.transform.localPosition = new Vector3 (0, 1.3f, 0);
			GetComponent<SkeletonAnimation> ().timeScale = 0.5f;
			// Speed and animation run at half rate. The end of the slow doubles the current value
			// back, unless a stun or the bird's roaming has already restored it to _speed.
			_speedMove.Value /= 2.0f;
			isSnow = true;
			yield return new WaitForSeconds (_timeSlow);
			if (_speedMove.Value != _speed) {
				_speedMove.Value *= 2.0f;
			}
			isSnow = false;
			GetComponent<SkeletonAnimation> ().timeScale = 1.0f;
			Destroy (snow);
		}
	}

	void CancelSnow () {
		StopCoroutine ("MakeSnow");
		// Doubles without checking, undoing the halving done by MakeSnow.
		_speedMove.Value *= 2.0f;
		isSnow = false;
		GetComponent<SkeletonAnimation> ().timeScale = 1.0f;
		Destroy (snow);
	}


	public void FreezeEnemy (float _time) {
		// Freeze lasts two thirds of the given time; 3 seconds becomes 2.
		_timeFreeze = _time * 2.0f / 3.0f;
		StartCoroutine ("MakeFreeze");
	}

	/// <summary>
	/// Burn and slow are cancelled first, so speed is restored before freeze sets it to zero. When
	/// freeze ends, speed goes back to _speed rather than any earlier value, and a special bird
	/// restarts its roaming.
	/// </summary>
	IEnumerator MakeFreeze () {
		if (isBurn) {
			CancelBurn ();
		}
		if (isSnow) {
			CancelSnow ();
		}
		if (!isDead && !isFreeze) {
			snow = Instantiate (SnowEffect, transform.position, transform.rotation);
			snow.transform.parent = transform;
			snow.transform.rotation = Quaternion.Euler (new Vector3 (-90, 0, 0));
			snow.transform.localPosition = new Vector3 (0, 1.3f, 0);
			_freeze = Instantiate (FreezeEffect, transform.position, transform.rotation);
			isFreeze = true;
			_birdTween.Pause ();
			_freeze.transform.parent = transform;
			_freeze.transform.localPosition = new Vector3 (-0.1f, 0.8f, -0.1f);
			// timeScale 0 stops the Spine animation so the enemy visibly stands still with the
			// moving tweens paused.
			GetComponent<SkeletonAnimation> ().timeScale = 0;
			_moveTween.Pause ();
			_speedMove.Value = 0;
			yield return new WaitForSeconds (_timeFreeze);
			Destroy (snow);
			isFreeze = false;
			_birdTween.Play ();
			_speedMove.Value = _speed;
			_moveTween.Play ();
			if (isSpecialBird) {
				MoveSpecialBird ();
			}
			GetComponent<SkeletonAnimation> ().timeScale = 1;
			Destroy (_freeze);
		}
	}

	/// <summary>
	/// Mirrors the end of MakeFreeze but does not restart the special bird's roaming.
	/// </summary>
	void CancelFreeze () {
		StopCoroutine ("MakeFreeze");
		Destroy (snow);
		isFreeze = false;
		_birdTween.Play ();
		_speedMove.Value = _speed;
		_moveTween.Play ();
		GetComponent<SkeletonAnimation> ().timeScale = 1.0f;
		Destroy (_freeze);
	}
	// Hàm gây sát thương lên con quái
	public void DamageEnemy (float _damage, bool isCrit) {
		// Dead or diving enemies take no damage. The damage popup appears only while health was
		// still positive before this hit. Reaching zero does nothing here; Dead is not called from
		// this method.
		if (!isDead && !isDive) {
			if (_localHealth > 0) {
				GameObject _text = Instantiate (_healthText, new Vector3 (transform.position.x + Random.Range (-0.6f, 0.6f), transform.position.y + 1, transform.position.z), transform.rotation);
				if (_text) {
					_text.GetComponent<HealthText>()._value = _damage;
					_text.GetComponent<HealthText>().isCrit = isCrit;
				}
			}
			// FSM health and local health drop by the same amount so the state machine and this
			// class agree.
			_health.Value -= _damage;
			_localHealth -= _damage;
			UpdateHealthBar();
			_fsm.SendEvent("Hurt");
			if (isBoss) {
				_spawnController.currentBarBoss = _localHealth;
				_spawnController.ChangeProgress();
			}
			if (_localHealth <= 0) {

			} else if (isHead && _localHealth < _healthMax / 2.0f && isThunder) {
				_fsm.SendEvent("DestroyHead");
				if (!_isSheep && !isBoss) {
					// Skill 0 plays "bum", drops a head object using _head and removes the "Mu"
					// attachment; other skills play "Box Banh" and run 2.5 times faster.
					// CompleteSpineAnimation picks what follows.
					if (_skill == 0) {
						_animation.state.SetAnimation(0, "bum", false);
						_headOb.GetComponent<HeadIron> ()._head.sprite = _head;
						Instantiate(_headOb, _posHealth.position, transform.rotation);
						GetComponent<SkeletonAnimation>().skeleton.SetAttachment("Mu", null);
					}
					else {
						_animation.state.SetAnimation(0, "Box Banh", false);
						_speedMove.Value *= 2.5f;
					}
				}
				isHead = false;
			}
		}
	}

	/// <summary>
	/// Removing this object from the enemy list first lets NextRound's empty-list check count this
	/// kill.
	/// </summary>
	public void Dead () {
		StaticVariable.countKill ++;
		SpawnController.listCurrentEnemy.Remove(gameObject);
		if (_isSheep) {
			if (_typeMove == 2) {
				// The sheep's "bom" or "die" completion destroys the object because isDead is set
				// before this method returns.
				GetComponent<SkeletonAnimation> ().state.SetAnimation (0, "bom", false);
			} else {
				GetComponent<SkeletonAnimation> ().state.SetAnimation (0, "die", false);
			}
		}
		else {
			if (_typeMove == 0) {
				GameObject dead = Instantiate (_dieEffect, transform.position, transform.rotation);
				// The death effect rises half a unit and fades to transparent over one second,
				// then is destroyed.
				dead.transform.DOMoveY(transform.position.y + 0.5f, 1);
				dead.GetComponent<tk2dSprite>().DOColor(new Color(1.0f, 1.0f, 1.0f, 0), 1f);
				Destroy(dead, 1f);
				if (_hitRun == 0 && !isBoom) {
					// Integer Random.Range excludes the upper bound, so this picks 0, 1 or 2 and
					// the default is never reached.
					int rand = Random.Range (0, 3);
					switch (rand) {
					case 0:
						AudioController.Play ("monsterDie1");
						break;
					case 1:
						AudioController.Play ("monsterDie2");
						break;
					case 2:
						AudioController.Play ("monsterDie3");
						break;
					default:
						break;
					}
				}
			} else if (_typeMove == 2) {
				AudioController.Play ("birdDie");
			} else if (_typeMove == 1) {
				AudioController.Play("birdDie");
			}
			if (isBoom) {
				Instantiate (_explosionOb, transform.position, transform.rotation);
				AudioController.Play ("ultimateEx1");
				// Destroy takes effect at the end of the frame, so the rest of this method still
				// runs for a boom enemy.
				Destroy (gameObject);
			}
			for (int i = 0; i < transform.childCount; i ++) {
				// Removes snow, fire and freeze effects; timeScale is reset so the die animation
				// plays even when frozen.
				Destroy (transform.GetChild (i).gameObject);
				GetComponent<SkeletonAnimation> ().timeScale = 1;
			}
			if (_hitRun != 0) {
				AudioController.Play ("EnemyWomenDie");
			}
			if (_skill == 4) {
				_animation.state.SetAnimation(0, "Ngu die", false);
			} else {
				_animation.state.SetAnimation(0, "die", false);
			}
		}
		if (!isBoss) {
			// Gives 1 or 2 anger points, since the integer upper bound is excluded.
			_uiController.IncreaseAngerBar (Random.Range (1, 3));
		} else {
			if(!GameController.isEndless)
				_gameController.KillAllEnemy();

			_spawnController.WinBoss();
			_uiController.IncreaseAngerBar (50);
		}
		isDead = true;
		// Stops pending invokes such as the health bar hide and RemoveSheep.
		CancelInvoke ();
		_speed = 0;
		_speedMove.Value = 0;

		_moveTween.Kill (false);
	}

	/// <summary>
	/// Restores the run animation for types 0 and 1 unless dead or already running; the state's
	/// string form is compared with animation names throughout this class.
	/// </summary>
	public void Ally () {
		if (_typeMove == 1 || _typeMove == 0) {
			if (GetComponent<SkeletonAnimation>().state.ToString() != "run" && !isDead) {
				if (_isSheep) {
					GetComponent<SkeletonAnimation> ().state.SetAnimation (0, "run", true);
				} else if (_skill == 0) {
					GetComponent<SkeletonAnimation> ().state.SetAnimation (0, "run", true);
				} else if (_skill == 4) {
					if (isHead) {
						GetComponent<SkeletonAnimation> ().state.SetAnimation (0, "run", true);
					}
					else {
						GetComponent<SkeletonAnimation> ().state.SetAnimation (0, "Ngu run", true);
					}
				}
				else if (_typeMove == 1) {
					// A _typeMove 1 enemy with another skill plays "run" once and leaves its dive,
					// letting the run/fly alternation continue.
					_animation.state.SetAnimation(0, "run", false);
					isDive = false;
				}
			}
		}
	}

	/// <summary>
	/// Dead must run first so the list count below already excludes this enemy.
	/// </summary>
	public void NextRound () {
		Dead ();
		RandomDropProps ();
		if (!isBoss && !SpawnController.isBossMap) {
			_spawnController.ChangeProgress();
		}
		if (SpawnController.listCurrentEnemy.Count <= 0 && _spawnController.isCompletewave) {
			_spawnController.NextRound ();
		}
	}

	void RandomDropProps () {
		// Values 0 to 14 out of 0 to 99 give a 15% drop chance.
		int _percentBase = Random.Range (0, 100);
		if (_percentBase < 15) {
			GetInfoDrop ();
		}
	}

	void GetInfoDrop () {
		// drop_num must split on '_' and '|' into at least eight integers, read as four min/max
		// pairs; +1 makes each max inclusive, so "2" and "5" give 2 to 5.
		string[] _splits = _spawnController.drop_num.Split (new char[]{'_', '|'});

		int _valueBase = Random.Range (int.Parse(_splits [0]), int.Parse(_splits [1]) + 1);
		int _valueTool = Random.Range (int.Parse(_splits [2]), int.Parse(_splits [3]) + 1);
		int _valueProp = Random.Range (int.Parse(_splits [4]), int.Parse(_splits [5]) + 1);
		int _valueCoupon = Random.Range (int.Parse(_splits [6]), int.Parse(_splits [7]) + 1);
		int _valueWeapon = 0;

		GameObject _instance = Instantiate (_prop, new Vector3 (transform.position.x, transform.position.y, -3), transform.rotation);
		// Rolls 0 to 99: 0-68 base (69%), 69-72 tool (4%), 73-81 prop (9%), 82-95 coupon (14%),
		// 96-99 weapon (4%). Tool falls back to base with no selected tool, weapon with fewer than
		// two selected weapons.
		int rand = Random.Range (0, 100);
		if (rand < 69) {
			_instance.GetComponent<PropsDrop> ()._type = 1;
			_instance.GetComponent<PropsDrop> ()._value = _valueBase;
		} else if (rand < 73) {
			if (StaticVariable.selectedTool.Count < 1) {
				_instance.GetComponent<PropsDrop> ()._type = 1;
				_instance.GetComponent<PropsDrop> ()._value = _valueBase;
			}
			else {
				_instance.GetComponent<PropsDrop> ()._type = 2;
				_instance.GetComponent<PropsDrop> ()._value = _valueTool;
			}
		} else if (rand < 82) {
			_instance.GetComponent<PropsDrop> ()._type = 3;
			_instance.GetComponent<PropsDrop> ()._value = _valueProp;
		} else if (rand < 96) {
			_instance.GetComponent<PropsDrop> ()._type = 4;
			_instance.GetComponent<PropsDrop> ()._value = _valueCoupon;
		} else if (rand < 100) {
			if (StaticVariable.selectedWeapon.Count < 2) {
				_instance.GetComponent<PropsDrop> ()._type = 1;
				_instance.GetComponent<PropsDrop> ()._value = _valueBase;
			}
			else {
				_instance.GetComponent<PropsDrop> ()._type = 5;
				_instance.GetComponent<PropsDrop> ()._value = _valueWeapon;
			}
		}
		_instance.GetComponent<PropsDrop> ()._uiController = _uiController;
	}

	/// <summary>
	/// Boom enemies ignore electric hits entirely. Others but bosses stop and play "Set"; its
	/// completion calls ResumeAnim, which restores speed.
	/// </summary>
	public void Electric (float _damage) {
		if (!isBoom && !isDead) {
			if (!isBoss) {
				_speedMove.Value = 0;
				_animation.state.SetAnimation (0, "Set", false);
			}
			DamageEnemy (_damage, false);
		}
	}

	// Hàm cho quái thực hiện hành động tấn công
	public void Attack () {
		// isAttack stays set, so later stuns and sheep transformations resume into attacking. A
		// boom enemy explodes on contact, damaging the player or the sign, and advances the round
		// instead of playing an attack.
		isAttack = true;
		if (!_isSheep) {
			if (isBoom) {
				_gameController.ShakeCamera (0.5f);
				Instantiate (_explosionOb, transform.position, transform.rotation);
				if (!isStopSign) {
					_gameController.DamagePlayer (_damage);
				} else {
					_signStop.GetComponent<TrafficSign> ().DamageSign (_damage);
				}
				AudioController.Play ("BarrelEx");
				Destroy (gameObject);
				NextRound ();
			}
			if (isSpecialBird) {
				MoveSpecialBird ();
			}
			else if (_skill == 4) {
				if (!isHead) {
					if (_animation.state.ToString () != "Ngu attack") {
						_animation.state.SetAnimation (0, "Ngu attack", true);
					}
				}
				else if (_animation.state.ToString () != "Box attack") {
					_animation.state.SetAnimation (0, "Box attack", true);
				}
			}
			else if (_animation.state.ToString () != "attack"
				&& _animation.state.ToString () != "attack2"
				&& _animation.state.ToString () != "attack3") {
				if (_explosion != 0) {
					AudioController.Play ("BarrelEx");
					_gameController.ShakeCamera (0.2f);
					_speed = 0;
					_speedMove.Value = 0;
					isDead = true;
				}
				// A boss whose bullet id is "3" picks one of three attack animations at random on
				// each cycle.
				if (isBoss && _bullet != null && _bullet._id == "3") {
					int rand = Random.Range (0, 3);
					switch (rand) {
					case 0:
						_animation.state.SetAnimation (0, "attack", true);
						break;
					case 1:
						_animation.state.SetAnimation (0, "attack2", true);
						break;
					case 2:
						_animation.state.SetAnimation (0, "attack3", true);
						break;
					default:
						break;
					}
				}
				else {
					_animation.state.SetAnimation (0, "attack", true);
				}
				isDive = false;
			}
		}
	}

	/// <summary>
	/// With a tool found, the bird shows that tool's sprite by its _type index, destroys the tool,
	/// clears usedTool so no other bird chases it, and flies 10 units right over 3 seconds before
	/// FinishBird. Without one it goes back to roaming.
	/// </summary>
	void MoveTool () {
		_birdTween.Kill (false);
		if (_toolTarget != null) {
			GetComponent<SkeletonAnimation>().skeleton.AttachUnitySprite("tun", _toolSprite [_toolTarget.GetComponent<ToolController> ()._type]);
			_animation.state.SetAnimation(0, "run2", true);
			Destroy(_toolTarget);
			StaticVariable.usedTool = false;
			GetComponent<SkeletonAnimation> ().skeleton.FlipX = true;
			_speedMove.Value = _speed;
			_birdTween = transform.DOMove (new Vector3 (transform.position.x + 10, transform.position.y, transform.position.z), 3f).OnComplete (() => FinishBird ());
		}
		else {
			GetComponent<PlayMakerFSM>().SendEvent("Back");
			MoveSpecialBird ();
			_speedMove.Value = _speed;
		}
	}

	void FinishBird () {
		if (gameObject != null) {
			Destroy (gameObject);
			// Destroy is deferred, so NextRound still runs for this enemy.
			NextRound ();
		}
	}

	/// <summary>
	/// Skipped while frozen; MakeFreeze calls it again when the freeze ends.
	/// </summary>
	void MoveSpecialBird () {
		if (!isFreeze) {
			_birdTween.Kill (false);
			_speedMove.Value = _speed;
			GetComponent<SkeletonAnimation> ().skeleton.FlipX = false;
			float _x = Random.Range (3.5f, 5.5f);
			float _y = Random.Range (1.3f, 3.0f);
			// Killing the old tween first keeps one roaming tween; each finished hop starts the
			// next, to a random point with x 3.5 to 5.5 and y and z 1.3 to 3.0, while every frame
			// checks for a used tool.
			_birdTween = transform.DOMove (new Vector3 (_x, _y, _y), Random.Range (0.7f, 1.5f))
				.OnUpdate (() => CheckAttack ()).OnComplete (() => MoveSpecialBird ());
		}
	}

	/// <summary>
	/// On a used tool the bird stops roaming, gives the tool object to the FSM's "Tool" variable,
	/// moves at six times its speed and sends "FindTool".
	/// </summary>
	void CheckAttack () {
		if (StaticVariable.usedTool) {
			
			_birdTween.Kill (false);
			FsmGameObject _tool = GetComponent<PlayMakerFSM>().FsmVariables.FindFsmGameObject("Tool");
			_toolTarget = GameObject.FindGameObjectWithTag ("Tool");
			_tool.Value = _toolTarget;

			_speedMove.Value = _speed * 6;

			GetComponent<PlayMakerFSM>().SendEvent("FindTool");
		}
	}
	// Cập nhật lại thanh máu của Enemy
	public void UpdateHealthBar () {
		// Cancelling the pending hide first keeps the bar visible until 0.7 seconds after the last
		// hit.
		CancelInvoke ("DeactiveHealthBar");
		if (_healthBar != null) {
			_healthBar.SetActive(true);
			// x is the health ratio minus one: 0 at full health, -0.5 at half, -1 at zero,
			// shifting the clip left by the missing fraction.
			_clipHealth.ClipRect = new Rect(-1 + _localHealth / _healthMax, 0, 1, 1);
			Invoke("DeactiveHealthBar", 0.7f);
		}
	}

	// Deactive thanh máu của con Enemy
	void DeactiveHealthBar () {
		_healthBar.SetActive(false);
	}

	/// <summary>
	/// Runs when a track finishes; the finished animation's name decides the follow-up. For a sheep
	/// it only destroys the object once dead.
	/// </summary>
	void CompleteSpineAnimation (Spine.AnimationState state, int trackIndex, int _count) {
		if (!_isSheep) {
			if (_explosion != 0 || isBoom) {
				if (state.ToString () == "attack") {
					Destroy(gameObject);
					NextRound ();
				}
			}
			if (_typeMove == 1) {
				// Run and fly alternate; damage is ignored during the "run" that follows a "fly".
				if (state.ToString () == "run") {
					_animation.state.SetAnimation (0, "fly", false);
					isDive = false;
				} else if (state.ToString () == "fly") {
					_animation.state.SetAnimation (0, "run", false);
					isDive = true;
				}
			}
			if (_hitRun != 0) {
				if (state.ToString () == "attack") {
					MyRun ();
				}
			}
			if (state.ToString () == "die" || state.ToString () == "Ngu die") {
				Destroy (gameObject);
			}
			if (state.ToString () == "Set") {
				ResumeAnim ();
			}
			// Each finished attack cycle calls Attack again, which leaves the looping attack playing.
			if (state.ToString () == "attack" || state.ToString () == "attack2" || state.ToString () == "attack3") {
				Attack ();
			}
			// After the head falls the enemy returns to attacking, running or dying, by whether it
			// was attacking and has health left.
			if (state.ToString () == "bum") {
				if (isAttack) {
					if (_animation.state.ToString () != "attack") {
						_animation.state.SetAnimation (0, "attack", true);
					}
				} else if (_localHealth > 0) {
					_animation.state.SetAnimation (0, "run", true);
				} else if (!isDead) {
					_animation.state.SetAnimation (0, "die", false);
				}
			}

			if (state.ToString () == "Box Banh") {
				if (isAttack) {
					if (_animation.state.ToString () != "Ngu attack") {
						_animation.state.SetAnimation (0, "Ngu attack", true);
					}
				} 
				else if (_localHealth > 0) {
					if (isHead) {
						_animation.state.SetAnimation (0, "run", true);
					}
					else {
						_animation.state.SetAnimation (0, "Ngu run", true);
					}
				} else {
					_animation.state.SetAnimation (0, "Ngu die", false);
				}
			}
		} else if (isDead) {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Alive enemies return to attacking or running at full speed; dead ones of skill 0 or 4 are
	/// pushed into their die animation.
	/// </summary>
	void ResumeAnim () {
		if (!_isSheep) {
			if (!isDead) {
				if (isAttack) {
					Attack ();
				} else {
					Ally ();
				}
				_speedMove.Value = _speed;
			} else if (_skill == 0) {
				if (_animation.state.ToString () != "die") {
					_animation.state.SetAnimation (0, "die", false);
				}
			} else if (_skill == 4) {
				if (_animation.state.ToString () != "Ngu die") {
					_animation.state.SetAnimation (0, "Ngu die", false);
				}
			}
		}
	}
	/// <summary>
	/// Plays the run animation, slides back to the born height over one second with x kept and z
	/// equal to y, then MyHit plays one attack whose completion calls MyRun again.
	/// </summary>
	void MyRun () {
		if (!isDead) {
			if (_isSheep) {
				_animation.state.SetAnimation (0, "run", true);
			}
			else if (_skill == 0) {
				_animation.state.SetAnimation (0, "run", true);
			}
			else if (_skill == 4) {
				if (isHead) {
					_animation.state.SetAnimation (0, "run", true);
				}
				else {
					_animation.state.SetAnimation (0, "Ngu run", true);
				}
			}
			
			float _posThunder = GetPosBorn (_posBorn).y;
			_moveTween = transform.DOMove (new Vector3 (transform.position.x, _posThunder, _posThunder), 1).OnComplete (() => MyHit ());
		}
	}

	void MyHit () {
		if (_animation.state.ToString () != "attack" && !_isSheep) {
			_animation.state.SetAnimation (0, "attack", false);
		}
	}

	/// <summary>
	/// Reset rebuilds the animation state, so the callbacks are hooked again afterwards. The sheep
	/// moves at 0.5 for three seconds until RemoveSheep.
	/// </summary>
	public void MakeSheep () {
		_isSheep = true;
		_oldSke = _animation.skeletonDataAsset;
		_nameSkin = _animation.initialSkinName;
		_animation.state.SetAnimation (0, "run", true);
		_animation.skeletonDataAsset = _sheep;
		_animation.initialSkinName = "default";
		_animation.Reset ();
		if (_typeMove != 0) {
			_animation.state.SetAnimation (0, "fly", true);
		}
		_speedMove.Value = 0.5f;
		Invoke ("RemoveSheep", 3);
		_animation.state.Complete += CompleteSpineAnimation;
		_animation.state.Event += SpineEventAnimation;
	}

	void RemoveSheep () {
		// Dead's CancelInvoke also stops this call; the check covers a sheep state already ended.
		if (_isSheep) {
			_animation.state.SetAnimation (0, "run", true);
			_animation.skeletonDataAsset = _oldSke;
			_animation.initialSkinName = _nameSkin;
			_animation.Reset ();
			_isSheep = false;
			ResumeAnim ();
			_animation.state.Complete += CompleteSpineAnimation;
			_animation.state.Event += SpineEventAnimation;
		}
	}

	/// <summary>
	/// The "attack" event marks the hit frame. Explosive enemies still fire although Attack has set
	/// isDead.
	/// </summary>
	void SpineEventAnimation (Spine.AnimationState state, int trackIndex, Spine.Event _event) {
		if (_event.ToString () == "attack") {
			if (!isDead || _explosion != 0) {
				if (_bullet != null) {
					if (_hitRun != 0) {
						AudioController.Play ("SniperAttack");
					}
					else if (_typeMove == 2) {
						AudioController.Play ("inkBullet");
					}
					GameObject _instance = Instantiate (_bulletOb, _posFire.position, transform.rotation);
					if (!isBoss || _bullet == null || _bullet._id != "3") {
						// On each axis the offset falls between minus and plus half of the
						// converted hit range, scattering shots around the target.
						Vector3 _offSet = new Vector3 (Random.Range (ConvertVariableScreen.ConvertFloatWidth (ConvertVariableScreen.ConvertOffset (_bullet._hit_range).x) / 2.0f, -ConvertVariableScreen.ConvertFloatWidth (ConvertVariableScreen.ConvertOffset (_bullet._hit_range).x) / 2.0f), Random.Range (ConvertVariableScreen.ConvertFloatHeight (ConvertVariableScreen.ConvertOffset (_bullet._hit_range).y) / 2.0f, -ConvertVariableScreen.ConvertFloatHeight (ConvertVariableScreen.ConvertOffset (_bullet._hit_range).y) / 2.0f), 0);
						FsmVector3 _bulletTarget = _instance.GetComponent<PlayMakerFSM> ().FsmVariables.GetFsmVector3 ("Target");
						if (!isStopSign) {
							_instance.GetComponent<BulletEnemy> ().isAttackPlayer = true;
							_instance.GetComponent<BulletEnemy> ()._target = _gameController._player;
							// The bullet aims at the player's or sign's x but at the enemy's own
							// height.
							_bulletTarget.Value = new Vector3 (_gameController._player.transform.position.x, transform.position.y, transform.position.z) + _offSet;
						} else {
							if (_signStop != null) {
								_instance.GetComponent<BulletEnemy> ().isAttackPlayer = false;
								_instance.GetComponent<BulletEnemy> ()._target = _signStop;
								_bulletTarget.Value = new Vector3 (_signStop.transform.position.x, transform.position.y, transform.position.z) + _offSet;
							}
						}
						FsmFloat _bulletSpeed = _instance.GetComponent<PlayMakerFSM> ().FsmVariables.GetFsmFloat ("Speed");
						_bulletSpeed.Value = ConvertVariableScreen.ConvertFloat (float.Parse (_bullet._speed));
						_instance.GetComponent<BulletEnemy> ()._controller = _gameController;
						_instance.GetComponent<BulletEnemy> ()._damage = _damage;
						_instance.GetComponent<BulletEnemy> ().critChance = int.Parse (_bullet._crit);
					}
					else {
						// A boss with bullet id "3" fires BulletBoss3, which receives only the
						// controller and damage.
						_instance.GetComponent<BulletBoss3> ()._controller = _gameController;
						_instance.GetComponent<BulletBoss3> ()._damage = _damage;
					}
				} else {
					// Without a bullet the hit is melee: damage goes straight to the player or the
					// sign.
					if (!isStopSign) {
						_gameController.DamagePlayer (_damage);
					} else {
						if (_signStop != null) {
							_signStop.GetComponent<TrafficSign> ().DamageSign (_damage);
						}
					}
				}
			}
		}
	}
	void Update () {
		// Casts 1000 units straight down each frame on the Sign layer only.
		RaycastHit2D hit = Physics2D.Raycast(transform.position, -Vector2.up, 1000f, 1 << LayerMask.NameToLayer("Sign"));
		// While the same sign stays below, isStopSign keeps this from running again each frame.
		if (hit.collider != null && !isStopSign) {
			isStopSign = true;
			_signStop = hit.collider.gameObject;
			_target.Value = new Vector3 (hit.collider.transform.position.x, transform.position.y, transform.position.z);
			isAttackPlayer = false;
		} else if (hit.collider == null) {
			// A boom enemy keeps the random point Start gave it, unless a sign retargeted it.
			if (!isBoom || isStopSign) {
				_target.Value = new Vector3 (-4.1f + _atk_range / 100.0f, transform.position.y, transform.position.z);
			}
			isStopSign = false;
			// When the sign is gone while the FSM is attacking it, "Return" sends the enemy on
			// toward the player.
			if (GetComponent<PlayMakerFSM>().ActiveStateName == "Attack" && !isAttackPlayer) {
				GetComponent<PlayMakerFSM> ().SendEvent ("Return");
				isAttackPlayer = true;
			}
		}
	}
}
