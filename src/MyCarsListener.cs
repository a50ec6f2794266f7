/*
 * Reveals the icon of each unlocked car and saves the number of owned cars, car 1 always counted,
 * under GameSetting.OWN_CARS_KEY for the profile scene.
 */
using UnityEngine;

public class MyCarsListener : MonoBehaviour {

	public UISprite[] carsIcons;

	// Use this for initialization
	void Start () {
		int ownCars = 1;
		for ( int i = 1; i < carsIcons.Length; i ++) {

			if ( PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[i])== GameSetting.UNLOCKED_KEY){

				carsIcons[i].alpha = 255;
				ownCars++;
			}
		
		}

		 PlayerPrefs.SetString(GameSetting.OWN_CARS_KEY,ownCars.ToString());

	}
	
	void BackToOuterGarage() {
		Application.LoadLevel(4);
	}
	

}
