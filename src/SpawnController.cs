/*
 * Runs a level's spawning: Start reads the selected map's wave row from CSVReader, splits its
 * monster ids into waves, picks a difficulty, then starts either the wave coroutine or the endless
 * loop, along with self-repeating Invoke timers for wood boxes, birds and, on map 53, barrels.
 * Each monster is built from its monster, skill, avatar, bullet or tool table rows and added to
 * the static listCurrentEnemy. A finished wave leads to the next on a timer when its condition's y
 * is 1, or when NextRound is called when y is 2. When y is 0 and the map has no boss, NextRound
 * shows the win dialog. WinBoss drops a chest whose click scatters reward props, and
 * ChangeProgress keeps the progress bar in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using DG.Tweening;

public class SpawnController : MonoBehaviour
{

	/// <summary>
	/// Prefabs indexed by monster id minus one, except id 151, which uses slot 0, and ids 301 to
	/// 303, which use slots 27 to 29.
	/// </summary>
	public GameObject[] arrEnemy;
	public GameObject _bird;
	public GameController _controller;
	public UIController _uiController;
	public UISlider _progressBar;
	public UILabel _value;
	/// <summary>
	/// Raw per-wave strings; arrEnemyWave holds the same ids split into lists.
	/// </summary>
	string[] arrWave;
	int _indexWave;
	/// <summary>
	/// Enemies not yet counted down by ChangeProgress; _totalEnemiesMap keeps the starting total as
	/// the denominator.
	/// </summary>
	int _totalEnemy;
	int _totalEnemiesMap;
	[Header("----Instance Object------------")]
	public GameObject _woodBox;
	public GameObject _chestGold;
	public GameObject _mutong;
	public GameObject _prop;
	public GameObject _bossWarring;
	bool isBoss;
	public static bool isBossMap;
	/// <summary>
	/// Set to the number of reward props dropped by the last chest click.
	/// </summary>
	public static int countPropBoss;
	public bool isCompletewave;
	float totalBarBoss;
	public float currentBarBoss;
	string monsterInWave = string.Empty;
	string conds = string.Empty;
	public string drop_num = string.Empty;
	List<List<string>> arrEnemyWave = new List<List<string>>();
	/// <summary>
	/// Static, so it is shared by every instance and cleared at the start of each level.
	/// </summary>
	public static List<GameObject> listCurrentEnemy = new List<GameObject>();
	
	void Start()
    {
        // Static flags and timers may survive the previous level, so they are reset before any new
        // spawning is scheduled.
        GameController.isWin = false;
        GameController.isLose = false;
        GameController.endlessIns = 1;
        CancelInvoke();
		_indexWave = 0;
		StopAllCoroutines();
		listCurrentEnemy.Clear();
		
		monsterInWave = CSVReader.MyWaves[StaticVariable._selectMap]._monsters;
		drop_num = CSVReader.MyWaves[StaticVariable._selectMap]._drop_num;
		conds = CSVReader.MyWaves[StaticVariable._selectMap]._conds;
		
		// Must run before the next line copies _totalEnemy, because it is what counts the enemies.
		GetInforMap();
		
		isCompletewave = true;
		
		
		_totalEnemiesMap = _totalEnemy;
		
		// The first bird sets isFirstBird, and while that flag is true, SpawnEnemy, SpawnWoodBox
		// and SpawnBarrel skip their spawns.
		if (GameController.isStageBird) {
			SpawnFirstBird();
		}
		
		if (StaticVariable._selectMap == 53) {
			Invoke("SpawnBarrel", 5f);
		}
		
		SpawnEnemy();
		
		// The int overload of Random.Range excludes the max, so the delay is 10 to 14 whole
		// seconds.
		Invoke("SpawnWoodBox", Random.Range(10,15));
		
		if (GameController.isStageBird) {
			Invoke("SpawnBird", Random.Range(10,15));
		}
	}
	/// <summary>
	/// Also invoked by name from SpawnEnemyNext and called from NextRound, so it must stay public
	/// and parameterless.
	/// </summary>
	public void SpawnEnemy()
	{
		if (!GameController.isEndless){
			if (!GameController.isFirstBird) {
				StartCoroutine(SpawnEnemyNext());
			}
		} 
		else {
			SpawnEnemyEndless();
		}
	}
	void SpawnBird()
	{
		GameObject enemy = Instantiate(_bird, new Vector3(-8f,2.5f,0), transform.rotation);
		if (GameController.isStageBird) {
			// Reschedules itself only while the stage is still a bird stage.
			Invoke("SpawnBird", Random.Range(10,15));
		}
		enemy.GetComponent<BirdController>()._spawnController = this;
		enemy.GetComponent<BirdController>()._uiController = _uiController;
	}
    void SpawnFirstBird()
	{
		GameController.isFirstBird = true;
		GameObject enemy = Instantiate(_bird, new Vector3(2f,5f,0), transform.rotation);
		enemy.GetComponent<BirdController>()._firstBird = true;
		enemy.GetComponent<BirdController>()._spawnController = this;
		enemy.GetComponent<BirdController>()._uiController = _uiController;
	}
	public void SpawnSecondBird()
	{
		GameObject enemy = Instantiate(_bird, new Vector3(2f,5f,0), transform.rotation);
		enemy.GetComponent<BirdController>()._secondBird = true;
		enemy.GetComponent<BirdController>()._spawnController = this;
		enemy.GetComponent<BirdController>()._uiController = _uiController;
	}
	void SpawnWoodBox()
	{
		if (!GameController.isFirstBird) {
			GameObject obj = Instantiate(_woodBox, new Vector3(Random.Range(-2f,5f),Random.Range(-0.75f,-0.45f),-3f),_woodBox.transform.rotation);
			obj.GetComponent<WoodBox>()._spawnController = this;
			obj.GetComponent<WoodBox>()._uiController = _uiController;
		}
		// Rescheduled even when the spawn was skipped, so the timer keeps running through the
		// first-bird phase.
		Invoke("SpawnWoodBox", Random.Range(10,15));
	}
	void SpawnBarrel()
	{
		if (!GameController.isFirstBird) {
			float deltaY = Random.Range(-1,-2f);
			// deltaY is used for both y and z, so the barrel's depth follows its height; it then
			// moves toward x = -3 on the same row.
			GameObject obj = Instantiate(_mutong, new Vector3(8, deltaY, deltaY),_woodBox.transform.rotation);
			obj.GetComponent<MutongController>()._controller = this;
			obj.GetComponent<MutongController>()._target = new Vector3(-3, obj.transform.position.y, obj.transform.position.z);
		}
		Invoke("SpawnBarrel", Random.Range(0.5f,4f));
	}
	public void SpawnRandomEnemy(Vector3 pos)
	{
		if (!GameController.isWin && !GameController.isLose) {
			// Fixed pool of monster ids; isBarrel true marks the result as not belonging to a wave
			// through isInsWave.
			int[] _listSpawn = {1,2,3,7,8,9,10,11,12,13,14,15};
			int _index = Random.Range(0,_listSpawn.Length);
			SpawnAnEnemy(_listSpawn[_index].ToString(),pos,true);
		}
	}
	void SpawnAnEnemy(string _index, Vector3 pos, bool isBarrel)
	{
		MyMonster _monster = null;
		foreach (MyMonster data in CSVReader.MyMonsters) {
			if (_index == data._id) {
				_monster = data;
				break;
			}
		}
		
		// Id 151 maps to slot 0 and any other id maps to itself minus one, e.g. "5" gives 4. "301"
		// gives 300, which is remapped to 27 and flagged as boss.
		int _enemyType = (int.Parse(_monster._id) == 151) ? 0 : (int.Parse(_monster._id) - 1);
		isBoss = false;
		if (_enemyType == 300) {
			_enemyType = 27;
			isBoss = true;
		} else if (_enemyType == 301) {
			_enemyType = 28;
			isBoss = true;
		} else if (_enemyType == 302) {
			_enemyType = 29;
			isBoss = true;
		}
		
		GameObject enemy = Instantiate(arrEnemy[_enemyType],pos,transform.rotation);
		
		if (_monster != null) {
			// A tool id of "0" marks a normal monster. Any other tool id builds an exploding unit
			// whose damage comes from the tool row, with fixed speed 4, range 10 and health 1.
			if (_monster._toolid == "0") {
				
				MySkill skill_Monster = CSVReader.MySkills.Where(x=> x._id == _monster._skill).First();
				MyAvatarData avatar_Monster = CSVReader.MyAvatars.Where(avatar=> avatar._id == _monster._avatar).First();
				string[] born_pos = _monster._birthpos.Split('_');

				MonsterController monCon = enemy.GetComponent<MonsterController>();

				float hp = 0;

                // Bosses take raw hp and attack from the table and store hp as the boss bar total;
                // other monsters have both scaled by the current difficulty.
                if (isBoss)
                {
                    hp = float.Parse(_monster._hp);
                    totalBarBoss = hp;
                    monCon._damage = float.Parse(skill_Monster._attack);
                }
                else
                {
                    hp = ConvertVariableScreen.GetHPMonsters(_monster._hp, StaticVariable._difficultMap);
                    monCon._damage = ConvertVariableScreen.GetDamageBullet(skill_Monster._attack, StaticVariable._difficultMap);
                }

				monCon.isInsWave = isBarrel;
				monCon.isBoss = isBoss;
				monCon._speed = float.Parse(skill_Monster._speed) / 2.2f;
				monCon._localHealth = hp;
				monCon._hitRun = int.Parse(skill_Monster._hitrun);
				monCon._spawnController = this;
				monCon._gameController = _controller;
				monCon._uiController = _uiController;
				monCon._typeMove = int.Parse(avatar_Monster._move_type); 
				monCon._explosion = int.Parse(skill_Monster._explode);
				monCon._atk_range = float.Parse(skill_Monster._atk_range);
				monCon._skill = int.Parse(_monster._skill_s);
				// birthpos holds four underscore-separated floats.
				monCon._posBorn = new Vector4(float.Parse(born_pos[0]),float.Parse(born_pos[1]),float.Parse(born_pos[2]),float.Parse(born_pos[3]));
				// A bullet id of 0 means the monster has no projectile.
				if (int.Parse(skill_Monster._bulletid) != 0) {
					monCon._bullet = CSVReader.MyBullets.Where(bullet => bullet._id == skill_Monster._bulletid).First();
				}
				
				if (avatar_Monster._thunderpos != string.Empty) {
					monCon.isThunder = true;
				}
				if (avatar_Monster._id == "19") {
					monCon.isSpecialBird = true;
				} else {
					monCon.isSpecialBird = false;
				}
			} else {
				MonsterController myMonCon= enemy.GetComponent<MonsterController>();
				myMonCon.isBoom = true;
				MyAvatarData avatar_Monster;
				
				MyTool _tool = CSVReader.MyToolData.Where(myTool => myTool._id == _monster._toolid).First();
				avatar_Monster = CSVReader.MyAvatars.Where(avatar => {return avatar._id ==  _monster._avatar;}).First();
				
				myMonCon._speed = 4f;
				string[] born_pos = _monster._birthpos.Split('_');
				myMonCon.isInsWave = isBarrel;

                                
				myMonCon._damage = ConvertVariableScreen.GetDamageBullet(_tool._atk,StaticVariable._difficultMap);
				
				myMonCon._posBorn = new Vector4(float.Parse(born_pos[0]),float.Parse(born_pos[1]),float.Parse(born_pos[2]),float.Parse(born_pos[3]));
				myMonCon._spawnController = this;
				myMonCon._uiController = _uiController;
				myMonCon._gameController = _controller;
				myMonCon._atk_range = 10f;
				myMonCon._localHealth = 1;
			}
			
		}
		
		listCurrentEnemy.Add(enemy);
	}
	/// <summary>
	/// isCompletewave stops a second call from starting a wave while one is still spawning; enemies
	/// appear one per second at x = 10.
	/// </summary>
	IEnumerator SpawnEnemyNext()
	{
		if (isCompletewave == true) {
			isCompletewave = false;
			
			for (int i = 0; i < arrEnemyWave[_indexWave].Count; i++) {
				yield return new WaitForSeconds(1);

                SpawnAnEnemy(arrEnemyWave[_indexWave][i], new Vector3(10f, 0, 0), false);
			}
			isCompletewave = true;
			// Checked before _indexWave is incremented, so it reads the condition of the wave just
			// spawned; x is the delay in seconds.
			if (ConvertVariableScreen.GetConds(conds,_indexWave).y == 1) {
				Invoke("SpawnEnemy",ConvertVariableScreen.GetConds(conds,_indexWave).x);
			}
			_indexWave++;
		}
	}
	/// <summary>
	/// endlessIns counts spawns. Every 10th spawn raises difficulty, and within each 150-spawn
	/// cycle ids 301, 302 and 303 appear at 50, 100 and 150. For example, count 50 passes both the
	/// %10 and %150 == 50 tests and adds id 301 before the regular spawn.
	/// </summary>
	void SpawnEnemyEndless()
	{
		if (GameController.endlessIns == 1)
			StaticVariable._difficultMap = 1;
		if (GameController.endlessIns % 10 == 0) 
        {
			StaticVariable._difficultMap++;
            if (GameController.endlessIns % 150 == 50)
            {
                SpawnAnEnemy("301", new Vector3(10f, 0, 0), false);
            }
            else if (GameController.endlessIns % 150 == 100)
            {
                SpawnAnEnemy("302", new Vector3(10f, 0, 0), false);
            }
            else if (GameController.endlessIns % 150 == 0)
            {
                SpawnAnEnemy("303", new Vector3(10f, 0, 0), false);
            }
        }
		GameController.endlessIns++;
		// Int range, so regular ids are 1 to 27; a new spawn follows every 0.8 to 1.5 seconds.
		SpawnAnEnemy(Random.Range(1,28).ToString(),new Vector3(10f, 0, 0),false);
		Invoke("SpawnEnemyEndless", Random.Range(0.8f,1.5f));
	}
	/// <summary>
	/// Click handler named by WinBoss; disabling the collider lets each chest pay out once.
	/// </summary>
	public void ClickChest(tk2dUIItem item)
	{
        if (GameController.isEndless)
        {
            Destroy(item.gameObject, 2f);
        }
		item.GetComponent<tk2dSpriteAnimator>().Play();
		item.GetComponent<BoxCollider>().enabled = false;
		GetInfoDrop(item.transform.position);
	}
	void GetInfoDrop(Vector3 pos)
	{
		
		MyBossReward _boss = null;
		int indexMap = 1;
		
		// Maps 17, 35 and 53 select reward rows 1, 2 and 3; any other map uses row 1.
		switch (StaticVariable._selectMap) {
			case 17:
				indexMap = 1;
				break;
			case 35:
				indexMap = 2;
				break;
			case 53:
				indexMap = 3;
				break;
			default:
				break;
		}
		
		_boss = CSVReader.MyBossRewardData[indexMap];
		
		//frist_click , second_click , drop_info , drop_num
		string[] dropFirst = _boss._frist_click.Split('_');
		string[] dropSecond = _boss._second_click.Split('_');
		string[] dropinfo = _boss._drop_info.Split('_');
		// Splitting on both separators flattens the data into three min/max pairs read in order as
		// diamond, gold and HP. Each max gets +1 because int Random.Range excludes it.
		string[] drop_num = _boss._drop_num.Split('_','|');
		
		int drop_num_Diamond = Random.Range(int.Parse(drop_num[0]),int.Parse(drop_num[1]) + 1);
		int drop_num_Gold = Random.Range(int.Parse(drop_num[2]),int.Parse(drop_num[3]) + 1);
		int drop_num_HP = Random.Range(int.Parse(drop_num[4]),int.Parse(drop_num[5]) + 1);
		
		int per_diamond = int.Parse(dropinfo[0]);
		int per_gold = int.Parse(dropinfo[1]);
		int per_hp = int.Parse(dropinfo[2]);
		
		int _count;
		
		// The larger first-click range applies only the first time this boss is beaten outside
		// endless mode; the index is one less than the reward row.
		if (StaticVariable.arrBossFirst[indexMap-1] == false && GameController.isEndless == false) {
			_count = Random.Range(int.Parse(dropFirst[0]),int.Parse(dropFirst[1])+1);
		} else {
			_count = Random.Range(int.Parse(dropSecond[0]),int.Parse(dropSecond[1])+1);
		}
		countPropBoss = _count;
		for (int i = 0; i < _count; i++) {
			GameObject obj = Instantiate(_prop,pos,transform.rotation);
			
			obj.GetComponent<PropsDrop>().isBossProp = true;
			// Cumulative percentages: with 10 for diamond and 60 for gold, 0–9 gives diamond (type
			// 1), 10–69 gives gold (type 6), and 70–99 gives HP (type 7). All props of one type
			// share the single amount drawn above.
			int rand = Random.Range(0,100);
			
			if (rand < per_diamond) {
				obj.GetComponent<PropsDrop>()._type = 1;
				obj.GetComponent<PropsDrop>()._value = drop_num_Diamond;
			} else if (rand < (per_diamond + per_gold)) {
				obj.GetComponent<PropsDrop>()._type = 6;
				obj.GetComponent<PropsDrop>()._value = drop_num_Gold;
			} else {
				obj.GetComponent<PropsDrop>()._type = 7;
				obj.GetComponent<PropsDrop>()._value = drop_num_HP;
			}
			
			obj.GetComponent<PropsDrop>()._uiController = _uiController;
		}
        /// Record boss to unlock map
        if (!GameController.isEndless)
        {
            StaticVariable.arrBossFirst[indexMap - 1] = true;
        }
	}
	/// <summary>
	/// Outside endless mode this ends the level and stops every timer and coroutine; in endless
	/// mode spawning continues. The chest's click is routed back here by message to ClickChest.
	/// </summary>
	public void WinBoss()
	{
		if (!GameController.isEndless) {
			GameController.isWin = true;
			CancelInvoke();
			StopAllCoroutines();
		}
		GameObject chest = GameObject.Instantiate(_chestGold);
		chest.GetComponent<tk2dUIItem>().sendMessageTarget = this.gameObject;
		chest.transform.DOMoveY(-1.6f,1.5f).SetEase(Ease.OutBounce);
		chest.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "ClickChest";
	}
	public void NextRound()
	{
		if (!GameController.isEndless)
		{
			// _indexWave already points past the finished wave, hence the -1. A y of 2 starts the
			// next wave on this call.
			if (ConvertVariableScreen.GetConds(conds, _indexWave - 1).y == 2)
			{
				SpawnEnemy();
			}
			else if (ConvertVariableScreen.GetConds(conds, _indexWave - 1).y == 0 && !isBossMap)
			{
				_uiController.ShowDialogWin();
			}
		}
    }
	/// <summary>
	/// Boss maps show current over total boss hp. Otherwise one enemy is counted down: 20 total
	/// with 15 left gives 0.75, shown as "75%" after the int cast truncates.
	/// </summary>
	public void ChangeProgress()
	{
		if (!GameController.isEndless) {
			if (isBossMap) {
				_progressBar.value = currentBarBoss / totalBarBoss;
				_value.text = (int)(_progressBar.value * 100) + "%";
			} else {
				_totalEnemy--;
				_progressBar.value = (float)_totalEnemy / _totalEnemiesMap;
				_value.text = (int) (_progressBar.value * 100) + "%";
			}
		}
		
	}
	void GetInforMap()
	{
		arrWave = monsterInWave.CutLine('|');
		for(int i = 0; i < arrWave.Length; i++) {
			// This local arrEnemy is the split id list and hides the prefab array field.
			string[] arrEnemy = arrWave[i].CutLine('_');
			List<string> enemywave = new List<string>();
			for (int j = 0; j < arrEnemy.Length; j++) {
				enemywave.Add(arrEnemy[j]);
				_totalEnemy++;
			}
			arrEnemyWave.Add(enemywave);
		}
		// Two levels separated by "_" mean either one is picked with equal chance, since
		// Random.Range(0,2) returns 0 or 1.
		if (CSVReader.MyWaves[StaticVariable._selectMap]._levels.Contains("_")) {
			string[] arrLevels = CSVReader.MyWaves[StaticVariable._selectMap]._levels.Split('_');
			int rand = Random.Range(0,2);
			
			StaticVariable._difficultMap = (rand==0) ? int.Parse(arrLevels[0]) : int.Parse(arrLevels[1]);
		} else {
			StaticVariable._difficultMap = int.Parse(CSVReader.MyWaves[StaticVariable._selectMap]._levels);
		}
		
		// Any value other than "0" marks a boss map and shows the warning for 2.5 seconds.
		if (CSVReader.MyWaves[StaticVariable._selectMap]._isboss != "0") {
			isBossMap = true;
			_bossWarring.SetActive(true);
			Invoke("DeActiveBoss", 2.5f);
		} else {
			isBossMap = false;
		}
		
		_progressBar.value = 1;
		_value.text = (int)(_progressBar.value * 100) + "%";
	}
	void DeActiveBoss()
	{
		_bossWarring.SetActive(false);
	}
}
