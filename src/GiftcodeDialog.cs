/*
 * Checks a typed gift code against the CSV table, rejects unknown codes and codes already redeemed
 * with an error sound and a localized message, and otherwise grants the code's rewards. The order
 * matters: AcceptGiftCode stores the matching row in index, GetAward reads that row and creates
 * the reward panel, and AnalyticReward adds one icon per reward to that panel and raises the
 * matching StaticVariable counters. A redeemed code is recorded in StaticVariable.giftCodeUsed so
 * it cannot be redeemed again.
 */
using UnityEngine;
using DG.Tweening;

public class GiftcodeDialog : MonoBehaviour {
	public UILabel _labelInput;
	/// <summary>
	/// Row of CSVReader.MyCodeExchanceData matched by the last successful lookup; GetAward reads
	/// it, so it must be set first.
	/// </summary>
	int index;
	public GameObject giftChild;
	public GameObject giftPanel;
	GameObject _panel;
	public GoogleAnalyticsV4 googleAnalytics;
	/// <summary>
	/// Reward i is placed at random between the opposite corners arrPos[2i] and arrPos[2i+1]; for
	/// example, reward 0 gets x in -520..-120 and y in -23..90.
	/// </summary>
	Vector3[] arrPos = new Vector3[]{
		new Vector3(-520,-23,0),new Vector3(-120,90,0),
		new Vector3(-521,-239,0),new Vector3(-112,-109,0),
		new Vector3(122,120,0),new Vector3(517,233,0),
		new Vector3(119,-230,0),new Vector3(503,-117,0),
	};
	// Use this for initialization
	void Start () {
		// Falls back to the object tagged "GA" when no reference was assigned in the inspector.
		if(googleAnalytics == null)
		{
			googleAnalytics = GameObject.FindGameObjectWithTag("GA").GetComponent<GoogleAnalyticsV4>();
		}
	}
	
	public void CloseDialog()
	{
		// Shrinks the dialog to zero over half a second and only deactivates it when the tween
		// completes.
		transform.DOScale(Vector3.zero,0.5f).OnComplete(Close);
	}
	void Close()
	{
		gameObject.SetActive(false);
	}
	public void AcceptGiftCode()
	{
		// An empty input does nothing: no sound and no message.
		if(_labelInput.text != string.Empty)
		{
			bool isExist = false;
			// Exact, case-sensitive match; the first matching row wins if codes repeat.
			for(int i = 0; i < CSVReader.MyCodeExchanceData.Count; i ++)
			{
				if(_labelInput.text.Equals(CSVReader.MyCodeExchanceData[i]._code))
				{
					isExist = true;
					index = i;
					break;
				}
			}
			if(isExist)
			{
				bool isUsed = false;
				// Linear scan of every code already redeemed.
				foreach(string used in StaticVariable.giftCodeUsed)
				{
					if(_labelInput.text == used)
					{
						isUsed = true;
						break;
					}
				}
				if(isUsed)
				{
					AudioController.Play("Error");
					if(Application.systemLanguage == SystemLanguage.Vietnamese)
						AndroidMessage.Create("Lỗi","Mã code đã được sử dụng. Truy cập Fanpage để nhận mã code khác!");
					else
						AndroidMessage.Create("Opps!","This code is already used");
				}
				else
				{
					AudioController.Play("bell");
					// Hidden at once, without the closing tween, so the reward panel shows alone.
					transform.localScale = Vector3.zero;
					gameObject.SetActive(false);
					GetAward();

					// Recorded only after the rewards are granted.
					StaticVariable.giftCodeUsed.Add(_labelInput.text);
				}
			}else
			{
				AudioController.Play("Error");
				if(Application.systemLanguage == SystemLanguage.Vietnamese)
					AndroidMessage.Create("Lỗi","Mã code sai. Truy cập Fanpage để nhận mã code!");
				else
					AndroidMessage.Create("Opps!","This is not a valid code");
			}
		}
	}

	void GetAward()
	{
		googleAnalytics.LogEvent("GiftCode","AwardGiftCode","AwardGiftCode",1);

		// The reward column holds entries separated by '|', and each entry becomes one icon.
		string[] dataReward = CSVReader.MyCodeExchanceData[index]._reward.Split(new char[]{'|'});

		_panel = Instantiate(giftPanel,Vector3.zero,giftPanel.transform.rotation);
		for(int i = 0; i < dataReward.Length; i ++)
		{
			AnalyticReward(dataReward[i],i);
		}
	}

	void AnalyticReward(string data,int index)
	{
		GameObject gift = Instantiate(giftChild);
		gift.transform.parent = _panel.transform;
		gift.transform.localScale = Vector3.one;
		gift.transform.localPosition = new Vector3(
			Random.Range(arrPos[index * 2].x,arrPos[index * 2 + 1].x),
			Random.Range(arrPos[index * 2].y,arrPos[index * 2 + 1].y),0);

		// Each entry has the form type_id_amount; for example, "1_0_500" is type 1, which adds 500
		// coins. int.Parse throws on a non-numeric type or amount.
		string[] reward = data.Split(new char[]{'_'});

		// A type with no case still leaves an icon with the prefab's default look, but grants
		// nothing.
		switch(int.Parse(reward[0]))
		{
		case 1://Gold
			gift.GetComponent<GiftInGiftCode>().btnGift.spriteName = "iconbg_blue";
			gift.GetComponent<GiftInGiftCode>().icon.spriteName = "coin_1";
			gift.GetComponent<GiftInGiftCode>().icon.MakePixelPerfect();
			gift.GetComponent<GiftInGiftCode>().count.text = reward[2] + "";

			StaticVariable.coin += int.Parse(reward[2]);
			break;
		case 3://tool
			
			gift.GetComponent<GiftInGiftCode>().btnGift.spriteName = "iconbg_purple";
			gift.GetComponent<GiftInGiftCode>().icon.spriteName = "icon_oil";
			gift.GetComponent<GiftInGiftCode>().icon.MakePixelPerfect();
			gift.GetComponent<GiftInGiftCode>().count.text = reward[2] + "";

			StaticVariable.countTool[1] += int.Parse(reward[2]);
			break;
		case 4://heart
			
			gift.GetComponent<GiftInGiftCode>().btnGift.spriteName = "iconbg_yellow";
			gift.GetComponent<GiftInGiftCode>().icon.spriteName = "bread";
			gift.GetComponent<GiftInGiftCode>().icon.MakePixelPerfect();
			gift.GetComponent<GiftInGiftCode>().count.text = reward[2] + "";

			StaticVariable.heart += int.Parse(reward[2]);
			break;
		case 8://tool
			
			gift.GetComponent<GiftInGiftCode>().btnGift.spriteName = "iconbg_purple";
			gift.GetComponent<GiftInGiftCode>().icon.spriteName = "icon_lei";
			gift.GetComponent<GiftInGiftCode>().icon.MakePixelPerfect();
			gift.GetComponent<GiftInGiftCode>().count.text = reward[2] + "";

			StaticVariable.countTool[0] += int.Parse(reward[2]);
			break;
		case 10://character
			
			gift.GetComponent<GiftInGiftCode>().btnGift.spriteName = "iconbg_yellow";

			if(reward[1] == "1"){
				gift.GetComponent<GiftInGiftCode>().icon.spriteName = "hero_skillimg2";
				// Value 0 marks a locked slot. Unlocking sets this slot to 2 and slot 0 to 1, and
				// lowers the other slot from 2 to 1, so only one of slots 1 and 2 holds 2.
				if(StaticVariable.choiceChar[1] == 0)//mở khoá tam long
				{
					StaticVariable.choiceChar[1] = 2;
					StaticVariable.choiceChar[0] = 1;
					if(StaticVariable.choiceChar[2] == 2)
					{
						StaticVariable.choiceChar[2] = 1;
					}
				}
			}
			else{
				gift.GetComponent<GiftInGiftCode>().icon.spriteName = "hero_skillimg3";
				if(StaticVariable.choiceChar[2] == 0)//mở khoá tử long
				{
					StaticVariable.choiceChar[2] = 2;
					StaticVariable.choiceChar[0] = 1;
					if(StaticVariable.choiceChar[1] == 2)
					{
						StaticVariable.choiceChar[1] = 1;
					}
				}
			}
			gift.GetComponent<GiftInGiftCode>().icon.MakePixelPerfect();
			gift.GetComponent<GiftInGiftCode>().count.text = reward[2] + "";
			break;
		case 11://doi ban
			
			gift.GetComponent<GiftInGiftCode>().btnGift.spriteName = "iconbg_blue";
			// Each id maps to one levelFriendly slot. The level is raised to 1 only from 0, so an
			// existing level is kept. An unmatched id keeps the default icon and still shows "1".
			if(reward[1] == "2004")
			{
				gift.GetComponent<GiftInGiftCode>().icon.spriteName = "jianke";
				if(StaticVariable.levelFriendly[3] == 0)
				{
					StaticVariable.levelFriendly[3] = 1;
				}
			}
			else if(reward[1] == "2002"){
				gift.GetComponent<GiftInGiftCode>().icon.spriteName = "changmao";
				if(StaticVariable.levelFriendly[2] == 0)
				{
					StaticVariable.levelFriendly[2] = 1;
				}
			}
			else if(reward[1] == "2001"){
				gift.GetComponent<GiftInGiftCode>().icon.spriteName = "zhangyu";
				if(StaticVariable.levelFriendly[1] == 0)
				{
					StaticVariable.levelFriendly[1] = 1;
				}
			}
			else if(reward[1] == "2005")
			{
				gift.GetComponent<GiftInGiftCode>().icon.spriteName = "chuangong";
				if(StaticVariable.levelFriendly[4] == 0)
				{
					StaticVariable.levelFriendly[4] = 1;
				}
			}
			gift.GetComponent<GiftInGiftCode>().icon.MakePixelPerfect();
			gift.GetComponent<GiftInGiftCode>().count.text = "1";
			break;
		case 14://vip
			gift.GetComponent<GiftInGiftCode>().btnGift.spriteName = "iconbg_blue";
			gift.GetComponent<GiftInGiftCode>().icon.spriteName = "tool";
			gift.GetComponent<GiftInGiftCode>().icon.MakePixelPerfect();
			gift.GetComponent<GiftInGiftCode>().count.text = reward[2] + "";

			// Adds the amount to dayVip, so repeated grants add up.
			StaticVariable.dayVip += int.Parse(reward[2]);
			break;
		}
	}

	public void GotoFB()
	{
		googleAnalytics.LogEvent("GiftCode","OpenFacebook","OpenFacebook",1);
		// The web page opens as a fallback only when at most one second of level time passed
		// during the first OpenURL call.
		float time = Time.timeSinceLevelLoad;
		Application.OpenURL("fb://profile/000000000000000");
		if(Time.timeSinceLevelLoad - time <= 1)
			Application.OpenURL("https://www.facebook.com/ExampleGameStudio/");
	}
}
