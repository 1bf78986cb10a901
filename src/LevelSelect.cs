/*
 * On start, a level button with a level past StaticVariable._levelUnlock is greyed out and made
 * unclickable; an unlocked boss level instead shows or hides its defeated marker from
 * StaticVariable.arrBossFirst.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour {
	
	public int level;
	public UISprite[] dots;
	public UISprite[] iconBlack;
	public bool isBoss;
	public GameObject _bossKilled;
	// Use this for initialization
	void Start () {

		// Level 150 skips every change and keeps its scene setup.
		if(level!=150)
		{
			#region 当前关卡未解锁
			if(level>StaticVariable._levelUnlock)
			{
				foreach (UISprite dot in dots) {
					dot.spriteName="mainui_lu0";
				}

				foreach(UISprite icon in iconBlack)
				{
					icon.color=new Color(0,0,0,1);
				}


				if(isBoss)
				{
					GetComponent<UISprite>().color=new Color(0.5f,0.5f,0.5f,1.0f);
					_bossKilled.SetActive(false);
				}
				else
				{
					GetComponent<UIButton>().normalSprite="mainui_lvlbtn0";
					GetComponent<UISprite>().spriteName="mainui_lvlbtn0";
				}
				GetComponent<UIButton>().enabled=false;
				GetComponent<BoxCollider>().enabled=false;
			}
			#endregion
			#region 当前Boss被打败
			else if(isBoss)
			{
				// Only levels 18, 36 and 54 map to the three flags; any other boss level hides the
				// marker.
				if((StaticVariable.arrBossFirst[0] && level==18) || (StaticVariable.arrBossFirst[1] && level==36) || (StaticVariable.arrBossFirst[2] &&level==54))
				{
					_bossKilled.SetActive(true);
				}
				else
				{
					_bossKilled.SetActive(false);
				}
			}
			#endregion
		}
	}
}
