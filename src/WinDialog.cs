/*
 * Pays out and animates the rewards when a level is won, and handles the restart, next-stage and
 * home buttons. OnEnable adds to the coin total the gold picked up in the level, the level's own
 * reward read from CSVReader.MyWaves, and a VIP bonus, then counts the three labels up one after
 * another. Every button calls UIController.Reback, resets timeScale and stops audio before loading
 * a scene.
 */
using UnityEngine;
using DG.Tweening;

public class WinDialog : MonoBehaviour
{
	public UILabel _coinTxt;
    public UILabel _coinLevel;
    public UILabel _coinBonus;
    public UIController _uiController;
	private int valueMonster;
	private int valueLevel;
	private int valueBonus;
    private int goldLevel;
    private int goldBonus;
    public TutController _tutController;
    void OnEnable()
    {
        goldLevel = int.Parse(CSVReader.MyWaves[StaticVariable._selectMap]._coin);
        if(StaticVariable.dayVip > 0)
        {
            // With VIP days left the bonus is the level reward plus the gathered gold: 50 gathered
            // and a 100 reward give a 150 bonus, 300 coins in all.
            goldBonus = goldLevel + _uiController.goldInMap;
        }
        StaticVariable.coin += _uiController.goldInMap + goldLevel + goldBonus;
        Sequence sequence = DOTween.Sequence();
        // Appended tweens play in order, 0.7 seconds each, so the labels fill one after another
        // over 2.1 seconds.
        sequence.Append(DOTween.To(UpdateCoinTxt, 0, _uiController.goldInMap, 0.7f));
        sequence.Append(DOTween.To(UpdateCoinLevelTxt, 0, goldLevel , 0.7f));
        sequence.Append(DOTween.To(UpdateCoinBonusTxt, 0, goldBonus, 0.7f));
        // Unlocks one more level only when the unlocked count has not passed the level just won:
        // with map 4 won, 5 becomes 6, but 7 stays 7.
        if (StaticVariable._levelUnlock <= StaticVariable._selectMap + 1)
        {
            StaticVariable._levelUnlock++;
        }
    }

    private void UpdateCoinTxt(float value)
    {
        _coinTxt.text = (int)value + "";
    }

    private void UpdateCoinLevelTxt(float value)
    {
        _coinLevel.text = (int)value + "";
    }

    private void UpdateCoinBonusTxt(float value)
    {
        _coinBonus.text = (int)value + "";
    }
    
    public void Restart()
    {
        _uiController.Reback();
        Time.timeScale = 1;
        
        AudioController.Play("Click");
        AudioController.StopAll(); 
        Application.LoadLevel("GamePlay");
    }

    public void NextStage()
    {
        _uiController.Reback();
        Debug.Log(StaticVariable._selectMap);
        // After map index 53 the next stage is map 30 with the endless flag set.
        if (StaticVariable._selectMap < 53)
        {
            StaticVariable._selectMap++;
        }
        else
        {
            StaticVariable._selectMap = 30;
            GameController.isEndless = true;
        }
        Time.timeScale = 1;
        
        AudioController.Play("Click");
        AudioController.StopAll(); 
        Application.LoadLevel("GamePlay");
    }

    public void BackHome()
    {
        // At tutorial step 5 the tutorial is advanced before leaving.
        if (TutController._tutIndex == 5)
        {
            _tutController.NextTutIndex(false);
        }
        _uiController.Reback();
        Time.timeScale = 1;
        
        AudioController.Play("Click");
        AudioController.StopAll(); 
        Application.LoadLevel("SelectMap");
    }
}
