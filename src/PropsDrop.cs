using UnityEngine;
using DG.Tweening;

/// <summary>
/// A pickup from an enemy, a wood box or the boss chest, taken by tapping it (its tk2dUIItem sends
/// ClickProp). Kinds (WoodBox): 1 coins, 2 tools, 3 health, 4 potions, 5 weapons; boss props: 1
/// diamond, 6 gold, 7 hp.
/// </summary>
public class PropsDrop : MonoBehaviour
{
    public int _type;
    public int _value;
    public UIController _uiController;
    public bool isBossProp;
    bool isPicked;

    void Start()
    {
        Vector3 pos = transform.position;
        if (isBossProp)
        {
            // Boss props burst out of the chest over the deck.
            transform.DOMove(new Vector3(pos.x + Random.Range(-2.5f, 2.5f), Random.Range(-2.6f, -1.4f), pos.z), 0.6f).SetEase(Ease.OutBack);
        }
        else
        {
            transform.DOMoveY(pos.y + 0.5f, 0.25f).SetLoops(2, LoopType.Yoyo);
        }
    }

    public void ClickProp()
    {
        if (isPicked)
        {
            return;
        }
        isPicked = true;
        AudioController.Play("Click");
        if (isBossProp)
        {
            // The diamond is the game's dear currency, the heart; hp heals the boat.
            if (_type == 1)
            {
                StaticVariable.heart += _value;
            }
            else if (_type == 7)
            {
                _uiController._gameController.HealPlayer(_value);
            }
            else
            {
                _uiController.goldInMap += _value;
            }
        }
        else
        {
            switch (_type)
            {
                case 1:
                    _uiController.goldInMap += _value;
                    break;
                case 2:
                    // One of the tools the player took along.
                    int tool = StaticVariable.selectedTool[Random.Range(0, StaticVariable.selectedTool.Count)];
                    StaticVariable.countTool[tool] += _value;
                    _uiController.RefreshTool();
                    break;
                case 3:
                    _uiController._gameController.HealPlayer(_value);
                    break;
                case 4:
                    // The potion is the energy (oil bottle) that a level costs.
                    StaticVariable.energy += _value;
                    break;
                case 5:
                    // Rounds for one of the other weapons taken along, as many as the weapon's
                    // drop range gives.
                    int weapon = StaticVariable.selectedWeapon[Random.Range(1, StaticVariable.selectedWeapon.Count)];
                    string[] drop = CSVReader.MyWeaponData[weapon]._dropbullet.Split('_');
                    StaticVariable.countWeapon[weapon] += Random.Range(int.Parse(drop[0]), int.Parse(drop[1]) + 1);
                    _uiController.RefreshWeapon();
                    break;
                default:
                    break;
            }
        }
        _uiController.RefreshGold();
        Destroy(gameObject);
        // The last boss prop ends a boss level.
        if (isBossProp)
        {
            SpawnController.countPropBoss--;
            if (SpawnController.countPropBoss <= 0 && !GameController.isEndless)
            {
                _uiController.ShowDialogWin();
            }
        }
    }
}
