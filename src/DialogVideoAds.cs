/*
 * Offers a random reward for watching a rewarded video ad. OnEnable picks the reward kind and,
 * when needed, an item and amount, then stores them in type, _index and countBonus. Accept starts
 * the ad and hides the dialog. The reward is granted later, in the ad's result callback, which
 * reads those same fields. NoThanks only logs the refusal.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class DialogVideoAds : MonoBehaviour {

    public UISprite _icon;
    public UILabel _count;


    /// <summary>
    /// Icon names by weapon and tool slot. Positions match the slots in StaticVariable.levelWeapon
    /// and levelTool.
    /// </summary>
    string[] arrIconWeapon = { "handgun_1", "handgun_2", "handgun_4", "handgun_3", "handgun_0", "handgun_5" };
    string[] arrIconTools = { "icon_lei", "icon_oil", "icon_slow", "icon_barrel", "icon_frozen", "icon_stop", "icon_yun" };
    /// <summary>
    /// Set only for reward kinds 2 and 3. Kinds 0 and 1 use fixed amounts in the callback.
    /// </summary>
    private int countBonus;
    int type;
    int _index;

    public UIShopController _uiController;
    public GoogleAnalyticsV4 googleAnalytics;
    void OnEnable() {
        if (googleAnalytics == null) {
            // The GA-tagged object is looked up only when no component was assigned in the
            // inspector.
            googleAnalytics = GameObject.FindGameObjectWithTag("GA").GetComponent<GoogleAnalyticsV4>();
        }

        // Integer Random.Range excludes its maximum, so this gives 0 to 3: coins, hearts, weapon
        // ammo or tools.
        type = Random.Range(0, 4);
        switch (type) {
            case 0:
                _icon.spriteName = "coin_2";
                _count.text = 1000 + "";
                break;
            case 1:
                _icon.spriteName = "bread";
                _count.text = 2 + "";
                break;
            case 2:
                // Gathers the slots of weapons whose level is above zero, so only owned weapons
                // can be offered. At least one weapon must qualify, because the list is then
                // indexed.
                System.Collections.Generic.List<int> indexWpList = new System.Collections.Generic.List<int>();
                for (int i = 0; i < StaticVariable.levelWeapon.Length; i++) {
                    if (StaticVariable.levelWeapon[i] > 0) {
                        indexWpList.Add(i);
                    }
                }

                int indexWp = Random.Range(0, indexWpList.Count);
                _index = indexWpList[indexWp];
                _icon.spriteName = arrIconWeapon[_index];
                // _lottery_bullet holds "min_max". The +1 makes max inclusive, and the result is
                // doubled. For example, "10_20" gives 10..20, then 20..40.
                countBonus = Random.Range(int.Parse(CSVReader.MyWeaponData[_index]._lottery_bullet.Split('_')[0]), int.Parse(CSVReader.MyWeaponData[_index]._lottery_bullet.Split('_')[1]) + 1) * 2;
                _count.text = countBonus + "";
                break;
            case 3:
                // Same as the weapon case, but over tools with level above zero.
                System.Collections.Generic.List<int> indexToolList = new System.Collections.Generic.List<int>();
                for (int i = 0; i < StaticVariable.levelTool.Length; i++) {
                    if (StaticVariable.levelTool[i] > 0) {
                        indexToolList.Add(i);
                    }
                }
                int indexTool = Random.Range(0, indexToolList.Count);
                _index = indexToolList[indexTool];
                _icon.spriteName = arrIconTools[_index];
                // Gives 2 to 5 tools, because the maximum is excluded.
                countBonus = Random.Range(2, 6);
                _count.text = countBonus + "";
                break;
        }
        _icon.MakePixelPerfect();
    }

    /// <summary>
    /// The success event is logged as soon as the ad is requested, before its result is known. The
    /// dialog hides immediately, and any reward arrives through the ShowAds callback.
    /// </summary>
    public void Accept() {

        ShowAds();
        googleAnalytics.LogEvent("Show Ads", "Show Video Success", "Success", 1);
        gameObject.SetActive(false);
    }

    public void NoThanks() {
        googleAnalytics.LogEvent("Show Ads", "Show Video Fail", "Fail", 1);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the rewarded placement if the ads SDK reports it ready. Otherwise it tells the player
    /// and initializes the SDK, so a later attempt can succeed.
    /// </summary>
    public void ShowAds() {
        if (Advertisement.IsReady()) {
            Advertisement.Show("rewardedVideo",
                new ShowOptions {
                    resultCallback = result => {
                        switch (result) {
                            case ShowResult.Failed:
                                AndroidMessage.Create("Opps", "Faild to load ads! Check your conection!");
                                break;
                            case ShowResult.Skipped:
                                AndroidMessage.Create("Opps", "Faild to receive gift!");
                                break;
                            // Only a finished view grants the reward. The reward uses the type,
                            // _index and countBonus chosen in the latest OnEnable.
                            case ShowResult.Finished:
                                AndroidMessage.Create("Congratulations", "The Gift has been received successfully.!");
                                switch (type) {
                                    case 0:
                                        StaticVariable.coin += 1000;
                                        break;
                                    case 1:
                                        StaticVariable.heart += 2;
                                        break;
                                    case 2:
                                        StaticVariable.countWeapon[_index] += countBonus;
                                        break;
                                    case 3:
                                        StaticVariable.countTool[_index] += countBonus;
                                        break;
                                }
                                // Refreshes the currency display and both RefeshWeapon views (1
                                // and 2), so either kind of item change shows up.
                                _uiController.RefreshCurrency();
                                _uiController.RefeshWeapon(1);
                                _uiController.RefeshWeapon(2);
                                break;
                        }
                    }
                });
        } else {
            AndroidMessage.Create("Failed", "Failed to connect. Please check your Internet connection");
            if (Advertisement.isSupported) {
                Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
            } else {
                Debug.Log("Platform not supported");
            }
        }
    }
}
