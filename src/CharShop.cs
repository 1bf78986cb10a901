/*
 * Shows a character's shop button in one of three looks, chosen by that character's entry in
 * StaticVariable.choiceChar: buy with a price, equip, or already equipped. Start calls Refresh
 * once, and other code can call it again after the entry changes.
 */
using UnityEngine;

public class CharShop : MonoBehaviour {

    public GameObject _iconBuy;
    public int type;
    public UISprite _bgBtn;
    public UILabel _txtBtn;
    // Use this for initialization
    void Start() {
        Refresh();
    }

    public void Refresh() {
        // type is 1-based, so type 1 reads choiceChar[0]. A value other than 0, 1 or 2 leaves the
        // button as it was.
        switch (StaticVariable.choiceChar[type - 1]) {
            case 0:
                _iconBuy.SetActive(true);
                _bgBtn.gameObject.GetComponent<UIButton>().normalSprite = "iconbg_blue";
                _bgBtn.spriteName = "iconbg_blue";
                _bgBtn.MakePixelPerfect();
                // Only character 2 shows the lower price; every other unbought character shows
                // 4.99.
                if (type == 2) {
                    _txtBtn.text = "1.99";
                }
                else {
                    _txtBtn.text = "4.99";
                }
                break;
            case 1:
                _iconBuy.SetActive(false);
                _bgBtn.gameObject.GetComponent<UIButton>().normalSprite = "iconbg_yellow";
                _bgBtn.spriteName = "iconbg_yellow";
                _bgBtn.MakePixelPerfect();
                _txtBtn.text = "Equip";
                break;
            case 2:
                _iconBuy.SetActive(false);
                _bgBtn.gameObject.GetComponent<UIButton>().normalSprite = "iconbg_purple";
                _bgBtn.spriteName = "iconbg_purple";
                _bgBtn.MakePixelPerfect();
                _txtBtn.text = "Equiped";
                break;
        }
    }
}
