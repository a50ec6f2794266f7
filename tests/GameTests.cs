/*
 * Drives Host the way its command loop does. Each test loads a level, sends handler names or move
 * commands through Host.Command, then reads labels, sprites, body colours and PlayerPrefs. Because
 * Command loads any level a handler asked for, a test can follow a click into the next scene and
 * check Application.loadedLevel.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// the stand-ins' scene and prefs are static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	public GameTests () {
		// xUnit creates a new instance for each test, so every test starts from default prefs;
		// this is why the daily bonus applies on each test's first top bar.
		PlayerPrefs.DeleteAll();
	}

	static string Text (string name) {
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// The message box tells which message it shows only through its background sprite's name.
	/// </summary>
	static string Popup () {
		return GameObject.Find("MessageBg").GetComponent<UISprite>().spriteName;
	}

	static Color32 BodyColour (string tag) {
		return GameObject.FindWithTag(tag).GetComponent<Renderer>().material.GetColor("_DiffuseColor");
	}

	/// <summary>
	/// Fakes a login earlier today at the given hour with the given fuel, so loading the top bar
	/// skips the daily bonus and only tops up fuel.
	/// </summary>
	static void SameDay (int hour, int fuel) {
		PlayerPrefs.SetInt(GameSetting.DAY_KEY, DateTime.Now.Day);
		PlayerPrefs.SetInt(GameSetting.MONTH_KEY, DateTime.Now.Month);
		PlayerPrefs.SetInt(GameSetting.HOUR_KEY, hour);
		PlayerPrefs.SetInt(GameSetting.TOTAL_FUEL_KEY, fuel);
	}

	[Fact]
	public void TopBarGivesTheDailyBonusOnceADay () {
		Host.Load(0);
		// With empty prefs, the default 1500 coins plus the 1500 daily bonus give 3000; the second
		// load on the same day adds nothing.
		Assert.Equal("3000", Text("Coins"));
		Assert.Equal("0", Text("Tickets"));
		Assert.Equal(1f, GameObject.Find("Fuel").GetComponent<UISlider>().sliderValue);
		Host.Load(0);
		Assert.Equal("3000", Text("Coins"));
	}

	[Fact]
	public void SameDayFuelTopUpAddsAFuelAnHourUpToTotalFuel () {
		SameDay(DateTime.Now.Hour, 3);
		Host.Load(0);
		// When no hour has passed nothing is added: 3 fuel out of TOTAL_FUEL 10 shows as 0.3.
		Assert.Equal(0.3f, GameObject.Find("Fuel").GetComponent<UISlider>().sliderValue);
		SameDay(DateTime.Now.Hour - 1, 3);
		Host.Load(0);
		Assert.Equal(4, PlayerPrefs.GetInt(GameSetting.TOTAL_FUEL_KEY, 0));
		SameDay(DateTime.Now.Hour - 2, 9);
		Host.Load(0);
		// Two hours from 9 fuel would make 11, but the top-up stops at TOTAL_FUEL, which is 10.
		Assert.Equal(GameSetting.TOTAL_FUEL, PlayerPrefs.GetInt(GameSetting.TOTAL_FUEL_KEY, 0));
	}

	[Fact]
	public void LeaderBoardShowsCoinsAndBestTime () {
		PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY, "4200");
		Host.Load(1);
		// Level 1 builds no top bar, so no daily bonus is added and the stored 4200 shows
		// unchanged.
		Assert.Equal("4200", Text("Coins"));
		Assert.Equal("00:00:00", Text("BestTime"));
		Host.Command("ClickBack");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ProfileShowsThePlayer () {
		PlayerPrefs.SetString(GameSetting.PLAYER_TICKETS_KEY, "12");
		PlayerPrefs.SetString(GameSetting.OWN_CARS_KEY, "3");
		Host.Load(2);
		Assert.Equal("3000", Text("Coins"));
		Assert.Equal("12", Text("Tickets"));
		Assert.Equal("3", Text("CarsOwned"));
		Host.Command("BackToOuterGarage");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void MyCarsLightsAndCountsTheUnlockedCars () {
		PlayerPrefs.SetString(GameSetting.CAR_LOCKED_KEYS[2], GameSetting.UNLOCKED_KEY);
		Host.Load(10);
		// The unlocked car3 icon is lit at alpha 255, while the locked car2 icon keeps the stub's
		// default of 1.
		Assert.Equal(255, GameObject.Find("CarIcon3").GetComponent<UISprite>().alpha);
		Assert.Equal(1, GameObject.Find("CarIcon2").GetComponent<UISprite>().alpha);
		Assert.Equal("2", PlayerPrefs.GetString(GameSetting.OWN_CARS_KEY));
		Host.Command("BackToOuterGarage");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void OuterGarageShowsTheChosenCarAndLeadsOn () {
		// CarId counts from zero, so 2 selects car3, and colour 4 is stored under that car's key.
		PlayerPrefs.SetInt("CarId", 2);
		PlayerPrefs.SetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[2], 4);
		Host.Load(4);
		Assert.Equal("car3", GameObject.FindWithTag("Car").name);
		Assert.Equal(GameSetting.CAR_COLORS_VALUE[4], BodyColour("body"));
		// Each pair is a click and the level it should load; the garage is reloaded before each
		// click because the previous click left level 4.
		foreach (var (click, level) in new[] {("ClickBack", 0), ("ClickLevel", 6), ("ClickMyCars", 10), ("ClickUpgrade", 11), ("ClickModify", 5), ("ClickInnerGarage", 5)}) {
			Host.Load(4);
			Host.Command(click);
			Assert.Equal(level, Application.loadedLevel);
		}
		// ClickModify and ClickInnerGarage both load level 5, and only this stored selection tells
		// them apart; the last click leaves the car-garage value.
		Assert.Equal(GameSetting.INNER_GARAGE_SELECTION_VALUE, PlayerPrefs.GetString(GameSetting.INNER_GARAGE_SELECTION_KEY));
	}

	[Fact]
	public void CarShopWithoutEnoughCoinsShowsTheNoCoinsPopup () {
		Host.Load(4);
		Host.Command("ClickInnerGarage");
		Host.Command("OnClickItem2");
		Assert.Equal("car2", GameObject.FindWithTag("Car").name);
		// Car2 costs 75000, far above the 3000 a new player has, so the unlock fails without
		// spending coins or setting car2's locked key.
		Assert.Equal("75000", Text("CarPrice"));
		Host.Command("OnClickUnLock");
		Assert.Equal(GameSetting.NOCOIN_POPUP_BGNAME, Popup());
		Assert.Equal("3000", PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY));
		Assert.Equal("", PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[1]));
		Host.Command("OnClickGoBack");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void CarShopSellsCarsForTheirPriceAndTicketsThenRaces () {
		PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY, "223500");
		PlayerPrefs.SetString(GameSetting.PLAYER_TICKETS_KEY, "15");
		Host.Load(4);
		// 223500 plus the 1500 bonus gives 225000; car3's 105000 price and 5 tickets leave 120000
		// coins and 10 tickets.
		Host.Command("ClickInnerGarage"); // the daily bonus adds 1500
		Host.Command("OnClickItem3");
		Assert.Equal("5", Text("CarTickets"));
		Host.Command("OnClickUnLock");
		Assert.Equal(GameSetting.SUCCESS_POPUP_BGNAME, Popup());
		Assert.Equal("120000", Text("Coins"));
		Assert.Equal("10", PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY));
		Assert.Equal(GameSetting.UNLOCKED_KEY, PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[2]));
		Host.Command("OnClickItem4");
		Host.Command("OnClickUnLock");
		// Car4 takes the remaining 120000 coins and 10 tickets, which leaves exactly 0 of each.
		Assert.Equal("0", Text("Coins"));
		Assert.Equal("0", PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY));
		Host.Command("OnClickGoRace");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal("PlayerCar4", GameObject.FindWithTag("Car").name);
	}

	[Fact]
	public void PaintShopSavesThePickedColourForTheChosenCar () {
		PlayerPrefs.SetInt("CarId", 2);
		PlayerPrefs.SetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[2], 2);
		Host.Load(4);
		Host.Command("ClickModify");
		// Leaving the paint shop without picking a colour keeps the stored colour 2.
		Host.Command("OnClickGoBack");
		Assert.Equal(2, PlayerPrefs.GetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[2], 0));
		Host.Command("ClickModify");
		Assert.Equal("car3", GameObject.FindWithTag("Car").name);
		Host.Command("ClickColor5");
		Assert.Equal(GameSetting.CAR_COLORS_VALUE[4], BodyColour("body"));
		Host.Command("OnClickGoBack");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(4, PlayerPrefs.GetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[2], 0));
		Assert.Equal(GameSetting.CAR_COLORS_VALUE[4], BodyColour("body"));
	}

	[Fact]
	public void LevelSelectSellsALevelOnlyForEnoughCoinsAndTickets () {
		PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY, "29999");
		Host.Load(6);
		// Level 6 builds no top bar, so the 29999 coins get no bonus and fall one short of level
		// 2's price of 30000.
		Assert.Equal("BCR 1", Text("CarName"));
		Host.Command("clickLevel2");
		Assert.Equal(GameSetting.NOCOIN_POPUP_BGNAME, Popup());
		Assert.Equal("29999", PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY));
		Assert.NotNull(GameObject.Find("Lock2"));
		PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY, "480000");
		PlayerPrefs.SetString(GameSetting.PLAYER_TICKETS_KEY, "14");
		Host.Command("clickLevel6");
		// With 480000 coins and 14 tickets, level 6 is still refused; level 2 then takes 30000
		// coins and no tickets.
		Assert.Equal(GameSetting.NOCOIN_POPUP_BGNAME, Popup());
		Assert.Equal("480000", PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY));
		Host.Command("clickLevel2");
		Assert.Equal(GameSetting.SUCCESS_POPUP_BGNAME, Popup());
		Assert.Equal("450000", PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY));
		Assert.Equal("14", PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY));
		Assert.Null(GameObject.Find("Lock2"));
		Assert.Equal("Comming Soon", Text("Level2"));
	}

	[Fact]
	public void PlayWithNoFuelShowsTheNoFuelPopupAndStays () {
		PlayerPrefs.SetString("LEVEL3_LOCKED", GameSetting.UNLOCKED_KEY);
		PlayerPrefs.SetInt(GameSetting.TOTAL_FUEL_KEY, 0);
		Host.Load(6);
		Assert.Null(GameObject.Find("Lock3"));
		Host.Command("clickLevel3");
		Host.Command("ClickGamePlay");
		Assert.Equal(GameSetting.NOFUEL_POPUP_BGNAME, Popup());
		// With no fuel the no-fuel popup shows and the level select stays loaded; with one fuel,
		// Play loads level 8.
		Assert.Equal(6, Application.loadedLevel);
		PlayerPrefs.SetInt(GameSetting.TOTAL_FUEL_KEY, 1);
		Host.Command("ClickGamePlay");
		Assert.Equal(8, Application.loadedLevel);
		// The chosen level is stored counting from zero, so clicking level 3 saves 2.
		Assert.Equal(2, PlayerPrefs.GetInt(GameSetting.LEVEL_KEY, -1));
	}

	[Fact]
	public void OkHidesThePopupAndRemovesItsTween () {
		Host.Load(6);
		Host.Command("clickLevel2");
		GameObject box = GameObject.Find("MessageBox");
		Assert.NotNull(box.GetComponent<TweenScale>());
		// Host sends OnClick to every scene object, so the OK button's listener receives it and
		// closes the popup.
		Host.Command("OnClick");
		Assert.False(box.activeSelf);
		Assert.Null(box.GetComponent<TweenScale>());
	}

	[Fact]
	public void CountdownReleasesTheRace () {
		PlayerPrefs.SetInt("CarId", 1);
		PlayerPrefs.SetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[1], 3);
		Host.Load(3);
		GameObject car = GameObject.FindWithTag("Car");
		Assert.Equal("PlayerCar2", car.name);
		Assert.Equal(GameSetting.CAR_COLORS_VALUE[3], BodyColour("playerBody"));
		// Right after Load, with no further command, the countdown has already released the race:
		// both cars are enabled and both intro cameras and the countdown sprite are gone.
		Assert.True(car.GetComponent<Car>().enabled);
		Assert.True(car.GetComponent<NitroScript>().enabled);
		foreach (string tag in new[] {"aicar", "aicar2", "aicar3", "aicar4"})
			Assert.True(GameObject.FindWithTag(tag).GetComponent<AICarScript>().enabled);
		Assert.Null(GameObject.FindWithTag("scamera"));
		Assert.Null(GameObject.FindWithTag("twc"));
		Assert.NotNull(GameObject.Find("CarPositions"));
		Assert.Null(GameObject.Find("CountDown"));
	}

	[Fact]
	public void RacePlacesFollowTheDistanceDriven () {
		Host.Load(8);
		for (int i = 1; i <= 4; i++)
			Host.Command("move aicar" + (i == 1 ? "" : i.ToString()) + " " + 10 * i);
		Host.Command("move Car 5");
		// At 5 metres the player trails every AI car, so the places run in reverse order of
		// distance.
		Assert.Equal("5", Text("Your place"));
		Assert.Equal(new[] {"4", "3", "2", "1"}, new[] {1, 2, 3, 4}.Select(i => Text("AI car " + i + " place")));
		Host.Command("move Car 45");
		// At 50 metres the player passes aicar4's 40 and takes first place, which pushes each AI
		// car down by one.
		Assert.Equal("1", Text("Your place"));
		Assert.Equal(new[] {"5", "4", "3", "2"}, new[] {1, 2, 3, 4}.Select(i => Text("AI car " + i + " place")));
		// Aicar reaches 10 + 45 = 55 metres, which beats the player's 50.
		Host.Command("move aicar 45"); // ahead of the player, the other three behind
		Assert.Equal("2", Text("Your place"));
	}
}
