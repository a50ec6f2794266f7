/*
 * Requests and shows MoPubAds content, then fills the profile labels from PlayerPrefs: coins,
 * tickets, play time in two labels and the owned-car count written by MyCarsListener, each with
 * its own default when nothing is stored.
 */
using UnityEngine;

public class ProfileSceneListener : MonoBehaviour {


	public UILabel[]profileLbls;

	void Awake () {
		MoPubAds.loadAd(MoPubAds._interstitialOnExtra1,MoPubAds._locExtra1);
		

	}
	
	void Start() {
		// load banner ad

		MoPubAds.hideBanner(false);

		MoPubAds.showAd(MoPubAds._interstitialOnExtra1,MoPubAds._locExtra1);


		profileLbls[0].text = PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY,"3000");
		profileLbls[1].text = PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY,GameSetting.PLAYER_TICKETS);

		profileLbls[2].text = PlayerPrefs.GetString(GameSetting.KEY_PLAY_TIME,"00:00:00");
		profileLbls[4].text = PlayerPrefs.GetString(GameSetting.KEY_PLAY_TIME,"00:00:00");

		profileLbls[3].text = PlayerPrefs.GetString(GameSetting.OWN_CARS_KEY,"1");




	}
	
	void ClickBack(){
		
		Application.LoadLevel(0);


	}

	void BackToOuterGarage() {

		Application.LoadLevel(4);
	}
	

}
