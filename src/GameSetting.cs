/*
 * Holds the PlayerPrefs keys, defaults and per-car tables that the scene scripts share, plus two
 * helpers: popUpMessage shows a message box with a scale tween, and CheckCoinsAndTickets charges
 * for a purchase. The per-car arrays have seven entries indexed from zero, so car3 uses index 2.
 * Coins and tickets are stored as strings and parsed back to int on each check.
 */
using UnityEngine;

public class GameSetting {

	// player prefs keys
	public const string TOTAL_FUEL_KEY = "TOTAL_FUEL";
	public const string PLAYER_COINS_KEY = "PLAYER_COINS";
	public const string PLAYER_TICKETS_KEY = "PLAYER_TICKETS";
	public const string DAY_KEY = "LAST_LOGIN_DAY";
	public const string MONTH_KEY = "LAST_LOGIN_MONTH";
	public const string MIN_KEY = "LAST_LOGIN_MIN";
	public const string HOUR_KEY = "LAST_LOGIN_HOUR";
	public const string INNER_GARAGE_SELECTION_KEY = "INNER_GARAGE_SELECTION";
	public const string OWN_CARS_KEY = "OWN_CARS";
	public const string KEY_PLAY_TIME = "PLAY_TIME";
	public const string LEVEL_KEY = "LEVEL";
	/// <summary>
	/// Each car's key is set to UNLOCKED_KEY once bought; the tests read an unset key as an empty
	/// string, which means the car is still locked.
	/// </summary>
	public static string [] CAR_LOCKED_KEYS = {"CAR1_LOCKED","CAR2_LOCKED","CAR3_LOCKED","CAR4_LOCKED","CAR5_LOCKED","CAR6_LOCKED","CAR7_LOCKED"};

	// what the outer garage opens: the car shop or the paint shop
	public const string INNER_GARAGE_SELECTION_VALUE = "CarGarage";
	public const string PAINT_GARAGE_SELECTION_VALUE = "PaintGarage";

	public const int TOTAL_FUEL = 10;
	public const string PLAYER_TICKETS = "0";
	public const string UNLOCKED_KEY = "UnLocked";

	/// <summary>
	/// Indexed by the colour number saved under CURRENT_PLAYER_CAR_COLORS for a car; in the tests,
	/// ClickColor5 saves and shows index 4.
	/// </summary>
	public static Color32[] CAR_COLORS_VALUE = {new Color32(136,136,136,2),
	new Color32(125,0,0,1),
	new Color32(49,21,1,1),
	new Color32(13,0,109,1),
	new Color32(49,1,0,19),
	new Color32(216,168,0,1),
	new Color32(61,61,61,1)
	};
	public static string[] CURRENT_PLAYER_CAR_COLORS = {"playerCar1Color", "playerCar2Color", "playerCar3Color", "playerCar4Color", "playerCar5Color","playerCar6Color", "playerCar7Color"};

	// tickets each car costs beside its price
	public static int [] CAR_TICKETS_VALUE = {0,0,5,10,15,20,25};

	public static string [] MY_CARS_ICONS = {"car1Icon","car2Icon","car3Icon","car4Icon","car5Icon","car6Icon","car7Icon"};

	// the popup's background, which holds its message
	public const string SUCCESS_POPUP_BGNAME = "successPopup";
	public const string NOCOIN_POPUP_BGNAME = "noCoinsPopup";
	public const string NOFUEL_POPUP_BGNAME = "noFuelPopup";

	// popup window
	public static void popUpMessage (GameObject messageBox) {
		// Adds another TweenScale on every call and then shows the box; in the tests, the OK
		// button's listener removes the tween again.
		TweenScale tS = messageBox.AddComponent<TweenScale>();
		tS.from = new Vector3(10f,10f,10f);
		tS.to = new Vector3(360f,360f,360f);
		tS.method = UITweener.Method.BounceIn;
		messageBox.SetActive(true);
	}

	// takes the price and tickets off the player's when they cover them
	public static bool CheckCoinsAndTickets (int price, int tickets) {
		int intPlayerCoins = int.Parse(PlayerPrefs.GetString(PLAYER_COINS_KEY,"1500"));
		int intPlayerTickets = int.Parse(PlayerPrefs.GetString(PLAYER_TICKETS_KEY,PLAYER_TICKETS));

		// Nothing is written on failure: with 29999 coins and a level costing 30000, it returns
		// false and both stored values stay as they were.
		if ( intPlayerCoins < price || intPlayerTickets < tickets) {
			return false;
		}

		// Both amounts come off together and are saved at once; for example, with 225000 coins and
		// a 105000 price, 120000 is stored.
		PlayerPrefs.SetString(PLAYER_COINS_KEY, (intPlayerCoins - price).ToString());
		PlayerPrefs.SetString(PLAYER_TICKETS_KEY, (intPlayerTickets - tickets).ToString());
		PlayerPrefs.Save();
		return true;
	}
}
