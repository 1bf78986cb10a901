/*
 * Shows a machine weapon's remaining rounds; the cap present at Start becomes capMax, so Refresh
 * draws later cap values as a fraction of that starting amount.
 */
using UnityEngine;

public class BulletMachine : MonoBehaviour {
    public UILabel _label;
    public UISprite _bulleIcon;
    public int cap;
    public int capMax;

    // Use this for initialization
    void Start()
    {
        capMax = cap;
        _label.text = "x " + cap;
    }



    public void Refresh()
    {
        _label.text = "x " + cap;
        _bulleIcon.fillAmount = (float)cap / capMax;
    }

}
