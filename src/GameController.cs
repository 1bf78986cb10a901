using UnityEngine;

public class GameController : MonoBehaviour
{
    public static bool isEndless;
    public static bool isStageBird;
    public static bool isWin;
    public static bool isLose;
    public static bool isFirstBird;
    public static bool FireAvaiable = true;
    public static int endlessIns;
    public bool isShowDialog;
    public bool isUseTool;
    public GameObject _player;

    public void DamagePlayer(float damage)
    {
    }

    public void KillAllEnemy()
    {
    }

    public void ShakeCamera(float time)
    {
    }

    public void MakeTool(Vector3 pos, int type)
    {
    }
}
