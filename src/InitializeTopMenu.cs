using UnityEngine;
using System;

public class InitializeTopMenu : MonoBehaviour {

	public UILabel lblPlayerCoins;
	public UILabel lblPlayerTickets;

	public UISlider fuelSlider;

	// Use this for initialization
	void Start () {
	
		// DailyBonus runs first so that the fuel read below already includes any refill it made.
		DailyBonus();

		// getting the total fuel
		int intTotalFuel = PlayerPrefs.GetInt(GameSetting.TOTAL_FUEL_KEY,-1);

		// -1 marks a missing key, because 0 is a valid empty tank.
		if ( intTotalFuel == -1 ) { // no value was found
			intTotalFuel = GameSetting.TOTAL_FUEL;
			// store the key to the player prefab
			PlayerPrefs.SetInt(GameSetting.TOTAL_FUEL_KEY, intTotalFuel);

		}

		// The cast comes first so that 7 of 10 gives 0.7 and not the integer 0.
		fuelSlider.sliderValue = (float) intTotalFuel / GameSetting.TOTAL_FUEL; // sliderValue is between 0 and 1


		lblPlayerCoins.text = PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY,"1500"); 

		// The "nothing" sentinel makes a missing key show the default of "0" tickets.
		lblPlayerTickets.text = PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY,"nothing"); 

		if ( lblPlayerTickets.text == "nothing") {
			lblPlayerTickets.text = GameSetting.PLAYER_TICKETS;
		
		}
	
	}

	/// <summary>
	/// The two branches below compare only against values read before any write, so at most one of
	/// them runs. A new day adds 1500 coins and refills fuel to 10. Day 0 means the key was never
	/// set, so a first run counts as a new day.
	/// </summary>
	private void DailyBonus(){

		int SET_DAILY_BONUS = 1500; 
		// retrieve the log in information
		int todaysDate = DateTime.Now.Day;
		int currentMonth = DateTime.Now.Month;
		int currentYear = DateTime.Now.Year;
		
		// getting the last log in information
		int lastLogInDate = PlayerPrefs.GetInt(GameSetting.DAY_KEY, 0);
		int lastLogInMonth = PlayerPrefs.GetInt(GameSetting.MONTH_KEY, 0);
		
		
		//hours
		int currentHour = DateTime.Now.Hour;
		int currentMinute = DateTime.Now.Minute;
		int currentSecond = DateTime.Now.Second;
		
		int lastLogInMinute = PlayerPrefs.GetInt(GameSetting.MIN_KEY, 0);
		// HOUR_KEY is written only when fuel is added, so hours away count from the last refill.
		// Stored 9, now 12: the gap is 3, which adds 2 fuel and stores 12. A negative gap, as with
		// an hour kept from an earlier day, adds nothing.
		int lastLogInHour = PlayerPrefs.GetInt(GameSetting.HOUR_KEY, 0);


		// daily bonus
		if ((lastLogInMonth != currentMonth ||
		    lastLogInDate < todaysDate) ||
		    lastLogInDate ==0) {
			
			// add free cash
			string playerCashString = PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY,"nothing");
			
			
			// Missing coins start from 1500 before the bonus, so the total becomes 3000.
			if ( playerCashString == "nothing") {
				playerCashString = "1500";
				
			}
			
			int intPlayerCash = int.Parse(playerCashString);
			intPlayerCash += SET_DAILY_BONUS;
			PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY,intPlayerCash.ToString()); // save the player money


			// refill the fuel
			PlayerPrefs.SetInt(GameSetting.TOTAL_FUEL_KEY, GameSetting.TOTAL_FUEL);
			
			PlayerPrefs.SetInt(GameSetting.DAY_KEY,todaysDate);
			PlayerPrefs.SetInt(GameSetting.MONTH_KEY, currentMonth);
			
			
		}

		// resuming the game, but it's not daily bonus
		if ( lastLogInDate == todaysDate && 
		    lastLogInMonth == currentMonth) {
			
			
			// Permission for fill fuel
			int intAvailableFuel = PlayerPrefs.GetInt(GameSetting.TOTAL_FUEL_KEY,0);
			
			// how many hours has my player left away
			int hoursAway = currentHour - lastLogInHour;
			// add fuel ruler
			if ( hoursAway == 1) {
				intAvailableFuel += 1;
				PlayerPrefs.SetInt(GameSetting.HOUR_KEY,currentHour);
			}
			else if (hoursAway >= 2){
				intAvailableFuel += 2;
				PlayerPrefs.SetInt(GameSetting.HOUR_KEY,currentHour);

			}
			
			// set up maximum available fuel
			if ( intAvailableFuel > GameSetting.TOTAL_FUEL) {
				intAvailableFuel = GameSetting.TOTAL_FUEL;
			}
			
			PlayerPrefs.SetInt(GameSetting.TOTAL_FUEL_KEY, intAvailableFuel); // save the available fuel
		}


		// One Save covers every change made above.
		PlayerPrefs.Save();

	
	}

	void reloadFuel(int s){
	
	}
	// Update is called once per frame
	void Update () {
	
	
	
	}
}
