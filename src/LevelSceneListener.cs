/*
 * Drives the level selection scene: it shows the current car, marks bought levels and lets the
 * player buy locked ones before starting a race. Lock state per level is a string in PlayerPrefs
 * compared with GameSetting.UNLOCKED_KEY. Each clickLevel handler records its 0-based index in
 * itemSelectionId before trying a purchase through levelUnlock. ClickGamePlay checks the saved
 * fuel and writes that index under GameSetting.LEVEL_KEY before loading the race scene.
 */
using UnityEngine;

public class LevelSceneListener : MonoBehaviour {

	public UISprite bgSprtMsg;

	public GameObject MessageBox;
	public UILabel lblCarName;

	public GameObject LoadingSprite;
	
	public UISprite carPic;
	public UILabel [] lblLevelName;
	public GameObject [] LockBars;
	int itemSelectionId = 0;
	

	private string [] LEVEL_LOCKED_KEYS = { "LEVEL1_LOCKED","LEVEL2_LOCKED","LEVEL3_LOCKED","LEVEL4_LOCKED","LEVEL5_LOCKED","LEVEL6_LOCKED","LEVEL7_LOCKED"};
	private string [] LEVEL_PRICE_KEYS = {"LEVEL_PRICE1","LEVEL_PRICE2","LEVEL_PRICE3","LEVEL_PRICE4","LEVEL_PRICE5","LEVEL_PRICE6","LEVEL_PRICE7"};
	private string [] LEVEL_TICKETS_KEYS = {"LEVEL_TICKET1","LEVEL_TICKET2","LEVEL_TICKET3","LEVEL_TICKET4","LEVEL_TICKET5","LEVEL_TICKET6","LEVEL_TICKET7"};

	/// <summary>
	/// Coins to unlock each 0-based level, doubling from 30000 at level 2 to 960000 at level 7;
	/// level 1 is free.
	/// </summary>
	private int [] LEVEL_PRICE_VALUE = {0,30000,60000,120000,240000,480000,960000};
	/// <summary>
	/// Only levels 6 and 7 also cost tickets, 15 and 25.
	/// </summary>
	private int [] LEVEL_TICKETS_VALUE = {0, 0, 0, 0,0,15,25};

	void Awake() {
		// The interstitial is requested in Awake so it is already loading when Start asks to show
		// it.
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId,MoPubAds._locSelectionScene);
		
		
	}

	// Use this for initialization
	void Start () {

		MoPubAds.hideBanner(false);
		
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId,MoPubAds._locSelectionScene);

		InitializeLevelLocks();
		int carId = PlayerPrefs.GetInt("CarId",0);
		carPic.spriteName = GameSetting.MY_CARS_ICONS[carId];
		// Example: a saved CarId of 0 shows "BCR 1".
		lblCarName.text = "BCR "+(carId+1);
		
	
	}

	void InitializeLevelLocks() {
		
		// Index 0 is skipped because level 1 needs no purchase.
		for ( int i = 1 ; i < 7; i ++) {
			

			if ( PlayerPrefs.GetString(LEVEL_LOCKED_KEYS[i], "nothing") == GameSetting.UNLOCKED_KEY) {
				
				lblLevelName[i].text = "Comming Soon";
				LockBars[i].SetActive(false);
			}
		}
		
	}

	void clickLevel1() {

		itemSelectionId = 0;
	}
	
	void clickLevel2() {

		itemSelectionId = 1;
		
		// Clicking an already bought level only selects it; otherwise the click also attempts the
		// purchase.
		if ( PlayerPrefs.GetString(LEVEL_LOCKED_KEYS[itemSelectionId], "nothing") != GameSetting.UNLOCKED_KEY) {
			levelUnlock(itemSelectionId);
		}
		
	}
	
	void clickLevel3() {
		
		itemSelectionId = 2;
		if ( PlayerPrefs.GetString(LEVEL_LOCKED_KEYS[itemSelectionId], "nothing") != GameSetting.UNLOCKED_KEY) {
			levelUnlock(itemSelectionId);
		}
	}
	
	void clickLevel4() {
		
		itemSelectionId = 3;
		if ( PlayerPrefs.GetString(LEVEL_LOCKED_KEYS[itemSelectionId], "nothing") != GameSetting.UNLOCKED_KEY) {
			levelUnlock(itemSelectionId);
		}
		
		
	}
	
	void clickLevel5() {
		
		itemSelectionId = 4;
		if ( PlayerPrefs.GetString(LEVEL_LOCKED_KEYS[itemSelectionId], "nothing") != GameSetting.UNLOCKED_KEY) {
			levelUnlock(itemSelectionId);
		}
		
	}
	
	void clickLevel6() {
		
		itemSelectionId = 5;
		if ( PlayerPrefs.GetString(LEVEL_LOCKED_KEYS[itemSelectionId], "nothing") != GameSetting.UNLOCKED_KEY) {
			levelUnlock(itemSelectionId);
		}
		
	}
	
	void clickLevel7() {
		
		itemSelectionId = 6;
		if ( PlayerPrefs.GetString(LEVEL_LOCKED_KEYS[itemSelectionId], "nothing") != GameSetting.UNLOCKED_KEY) {
			levelUnlock(itemSelectionId);
		}
	}
	
	
	void levelUnlock(int i) {
		
		
		// Example: level 6 is bought if GameSetting.CheckCoinsAndTickets accepts 480000 coins and
		// 15 tickets; on success its lock string is saved and the bar is hidden at once.
		if ( GameSetting.CheckCoinsAndTickets(LEVEL_PRICE_VALUE[i],LEVEL_TICKETS_VALUE[i])) {

			lblLevelName[i].text = "Comming Soon";
			LockBars[i].SetActive(false);
			PlayerPrefs.SetString(LEVEL_LOCKED_KEYS[i], GameSetting.UNLOCKED_KEY);
			bgSprtMsg.spriteName = GameSetting.SUCCESS_POPUP_BGNAME;

			GameSetting.popUpMessage(MessageBox);

		} else {

			bgSprtMsg.spriteName = GameSetting.NOCOIN_POPUP_BGNAME;
			GameSetting.popUpMessage(MessageBox);
		}
		
	}

	void ClickBack(){

		LoadingSprite.SetActive(true);

		Application.LoadLevel(4);
	}
	
	void ClickInnerGarage(){

		Application.LoadLevel(6);

			
	}
	
	void ClickGamePlay(){

		// A missing fuel key counts as 0, which blocks the race and shows the no-fuel popup.
		if ( PlayerPrefs.GetInt(GameSetting.TOTAL_FUEL_KEY,0) > 0) {
			LoadingSprite.SetActive(true);
			saveData();
			Application.LoadLevel(8);
		}else{
			
			Debug.Log("your fuel is not enough");
			bgSprtMsg.spriteName = GameSetting.NOFUEL_POPUP_BGNAME;
			GameSetting.popUpMessage(MessageBox);

		}
		
	}

	void saveData(){

		// Saved before the scene change so the race scene can read the chosen level index.
		PlayerPrefs.SetInt(GameSetting.LEVEL_KEY, itemSelectionId);
		PlayerPrefs.Save();


	}
	
	
}
