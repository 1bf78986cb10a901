/*
 * Offers the player a revive after losing, with a ten-second countdown. ChangeDialogContent starts
 * a tween that counts the label from 10 to 0 on unscaled time and, if it finishes, closes the
 * dialog as game over. ReBorn spends one heart and flies a heart object to a fixed point; on
 * arrival all enemies are killed and the dialog closes with time running again. With no hearts the
 * store opens instead. isReborning blocks a second revive while the heart is in flight and is
 * cleared whenever the dialog closes.
 */
using UnityEngine;
using DG.Tweening;

public class RebornDialog : MonoBehaviour {
    public UILabel _coutDown;
    public UILabel _heart;
    public GameController _gameController;
    public UIController _uiController;
    public Tween _coutTween;
    public GameObject _heartOb;
    private bool isReborning;
    private GameObject _heartIns;

    void OnEnable()
    {
        isReborning = false;
    }

    public void CloseDialog()
    {
        AudioController.Play("Click");
        // Kill(false) stops the countdown without running its completion, so game over is shown
        // once, from the scale-down below.
        _coutTween.Kill(false);
        GameController.isLose = true;
        transform.DOScale(Vector3.zero, 0.3f).OnComplete(()=>Closed(true)).SetUpdate(true);
    }

    public void ChangeDialogContent()
    {
        _coutTween.Kill(false);
        _heart.text = StaticVariable.heart + "";
        // Tweens an int from the getter's 10 down to 0 over 10 seconds linearly, so the label
        // drops by one about each second, and runs unscaled so a zero timeScale does not stop it.
        _coutTween = DOTween.To(GetTextCountDown, SetTextCountDown, 0, 10f).OnComplete(() => Closed(true)).SetUpdate(true).SetEase(Ease.Linear);
    }

    private void SetTextCountDown(int value)
    {
        _coutDown.text = value +"";
    }

    public void Refresh()
    {
        _heart.text = StaticVariable.heart + "";
    }

    public void ReBorn()
    {
        if (!isReborning)
        {
            _coutTween.Kill(false);
            // With no hearts the countdown stays killed and the store opens while the dialog
            // remains up.
            if (StaticVariable.heart > 0)
            {
                _heartIns = Instantiate(_heartOb);
                _heartIns.transform.localPosition = new Vector3(11f, 195f, 0f);
                _heartIns.transform.DOLocalMove(new Vector3(-550f, 271f, 0f), 1.5f).OnComplete(ComPleteHeart).SetUpdate(true);
                StaticVariable.heart--;
                isReborning = true;
                AudioController.Play("Click");
            }
            else
            {
                _uiController.ShowStoreDialogStore(2);
				AudioController.Play ("Click");
            }
            _heart.text = StaticVariable.heart + "";
        }
    }

    private void ComPleteHeart()
    {
        // Closed(false) restores timeScale 1 instead of showing the game-over dialog.
        transform.DOScale(Vector3.zero, 0.3f).OnComplete(() => Closed(false)).SetUpdate(true);
        _gameController.KillAllEnemy();
        Destroy(_heartIns);
    }

    private int GetTextCountDown()
    {
        return 10;
    }

    private void Closed(bool isGameOver)
    {
        if (isGameOver)
        {
            Time.timeScale = 0;
            _uiController.ShowDialogGameOver();
        }else
        {
            Time.timeScale = 1;
        }
        isReborning = false;
        gameObject.SetActive(false);
    }
}
