/*
 * Runs the garage scene in one of two modes, chosen in Start from a string the outer garage saved:
 * a car picker that can buy locked cars, or a paint shop for the current car. Cars live in
 * PlayerPrefs as a 0-based index under "CarId". Lock strings are kept in
 * GameSetting.CAR_LOCKED_KEYS, and each car's colour index in
 * GameSetting.CURRENT_PLAYER_CAR_COLORS. The click handlers set the shared fields carSelectionID,
 * carId and itemSelection, and loadCar swaps the displayed prefab under the cylinder. Leaving
 * through OnClickGoRace or OnClickGoBack writes the chosen car, and in paint mode the colour, back
 * to PlayerPrefs.
 */
using UnityEngine;

public class InnerGarageListener : MonoBehaviour {
	
	// top panel
	public UILabel lblPlayerCoins;
	public UILabel lblPlayerTickets;
	
	// center panel
	public UILabel lblCarPrice;
	public UILabel lblcarTickets;
	public GameObject LockButton;
	public GameObject UnLockAllButton;
	
	//bottom panel
	public GameObject sprtBgColorsBar;
	


	// car
	public GameObject cylinder;
	/// <summary>
	/// Letter 'b' to 'g' of the last locked car clicked; OnClickUnLock maps it to the car index
	/// passed to unLockCar.
	/// </summary>
	char itemSelection;
	/// <summary>
	/// 0-based index of the car saved on leaving. It is set in initPaintGarage, for car 1, for an
	/// unlocked car, or after a successful purchase, so clicking a locked car keeps the previous
	/// one.
	/// </summary>
	int carId;

	public GameObject MessageBox;
	public UISprite sprtCarProp;
	public GameObject sprtSplash;
	public UISprite bgSprtMsg;


	private string [] CAR_PRICE_KEYS = {"CAR_PRICE1","CAR_PRICE2","CAR_PRICE3","CAR_PRICE4","CAR_PRICE5","CAR_PRICE6","CAR_PRICE7"};
	/// <summary>
	/// Coin price per 0-based car index; the same index reads GameSetting.CAR_TICKETS_VALUE for the
	/// ticket cost, and car 1 costs nothing.
	/// </summary>
	private int [] CAR_PRICE_VALUE = {0,75000,105000,120000,135000,150000,180000};

	// car count id and painted id
	short carSelectionID = 1;

	private string package = string.Empty;
	
	public GameObject CarSelectionScrollView;
	public GameObject PaintSelectionScrollView;
	
	
	// Use this for initialization
	void Awake () {

		if (!cylinder)
			return;
		Debug.Log("awake  ************");
	}

	// Initialize the player cash
	public void upDatePlayerCash(){
		if (!lblPlayerCoins)
			return;
		
		string playerCash = PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY,"Nothing");


		// With no saved coins the label shows 40000, but nothing is written back to PlayerPrefs.
		if ( playerCash == "Nothing"){

			lblPlayerCoins.text = "40000";

		}else {

			lblPlayerCoins.text = playerCash;

		}
		

	}
	
	/// <summary>
	/// Reads the mode string that OuterGarageListener.ClickInnerGarage or ClickModify saved just
	/// before loading this scene; with any other value neither init method runs.
	/// </summary>
	void checkWhichGarage(){
		if ( PlayerPrefs.GetString(GameSetting.INNER_GARAGE_SELECTION_KEY) == GameSetting.PAINT_GARAGE_SELECTION_VALUE){
			initPaintGarage();
			Debug.Log("paint loaded");
		} else if(PlayerPrefs.GetString(GameSetting.INNER_GARAGE_SELECTION_KEY) == GameSetting.INNER_GARAGE_SELECTION_VALUE) {
			// initialize the car garage
			initCarGarage();
			Debug.Log("car  loaded");
		}
	}

	void initCarGarage(){
		enableCarPaintGarage(true);
		

}
	void initPaintGarage(){

		enableCarPaintGarage(false);
		// load the car
		int carID = 1 + PlayerPrefs.GetInt("CarId",0);
		// Example: a saved CarId of 2 loads "Prefabs/car3" and keeps carId at 2.
		carId = carID - 1;
		Debug.Log ("Prefabs/car"+carID);
		loadCar("Prefabs/car"+carID);
		// In paint mode carSelectionID holds a 1-based colour number instead of a car number; the
		// ClickColor handlers change it, and OnClickGoBack stores it minus one as the car's colour
		// index.
		carSelectionID = (short) (1 + PlayerPrefs.GetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[carId],0)); // the colour kept if none is picked

		// lets hide properties sprit
		sprtCarProp.alpha = 0;


		LockButton.SetActive(false);
		enableCarPaintGarage(false);
		
		
		
	}

	/// <summary>
	/// true shows the car list and hides the paint list and colour bar, false does the opposite;
	/// either way the body is repainted with the saved colour of car carId.
	/// </summary>
	void enableCarPaintGarage( bool t){
		PaintSelectionScrollView.SetActive(!t);
		CarSelectionScrollView.SetActive(t);
		sprtBgColorsBar.SetActive( !t );

		ApplyColor(GameSetting.CAR_COLORS_VALUE[ PlayerPrefs.GetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[carId],0)]);
	}

	
	public void Start () {
		checkWhichGarage();

	}

	public void ClickDone(){

		MessageBox.SetActive(false);
		// Removing the tween lets the next popUpMessage add a fresh TweenScale instead of adding a
		// second one to the box.
		Destroy(MessageBox.GetComponent<TweenScale>());
	}

	/// <summary>
	/// Car 1 is loaded without checking a lock key, and carId follows it at once.
	/// </summary>
	public void OnClickItem1() {
		
		carSelectionID = 1;
		Debug.Log ("Car 1");
		LockButton.SetActive(false);
		loadCar("Prefabs/car"+carSelectionID);
		carId = carSelectionID-1;
	}
	
	public void OnClickItem2() {
		
		carSelectionID = 2;
		// A missing key counts as locked, so a car is only selectable once its key holds a value
		// other than "Nothing" or "Locked".
		if ( PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[1],"Nothing") == "Nothing" ||
		    PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[1],"Nothing") == "Locked" ) {
			LockButton.SetActive(true);
			// Example: car 2 shows CAR_PRICE_VALUE[1], 75000 coins, next to its ticket cost.
			lblCarPrice.text = CAR_PRICE_VALUE[carSelectionID-1].ToString();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALUE[carSelectionID-1].ToString();
			itemSelection = 'b';
		}else {
			carId = carSelectionID-1;
			LockButton.SetActive(false);
		}

		// load the car and activate the lock if necessary
		loadCar("Prefabs/car"+carSelectionID);


	}
	
	public void OnClickItem3() {
		
		carSelectionID = 3;
		if ( PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[2],"Nothing") == "Nothing" ||
		    PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[2],"Nothing") == "Locked" ) {

			LockButton.SetActive(true);
			lblCarPrice.text = CAR_PRICE_VALUE[carSelectionID-1].ToString();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALUE[carSelectionID-1].ToString();
			itemSelection = 'c';
			
		}else {
			LockButton.SetActive(false);
			carId = carSelectionID-1;

		}
		
		// load the car and activate the lock if necessary
		loadCar("Prefabs/car"+carSelectionID);
		
	}
	
	public void OnClickItem4() {
		
		carSelectionID = 4;
		if ( PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[3],"Nothing") == "Nothing" ||
		    PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[3],"Nothing") == "Locked" ) {
			LockButton.SetActive(true);
			lblCarPrice.text = CAR_PRICE_VALUE[carSelectionID-1].ToString();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALUE[carSelectionID-1].ToString();
			itemSelection = 'd';
		}else {
			LockButton.SetActive(false);
			carId = carSelectionID-1;
		}
		
		// load the car and activate the lock if necessary
		loadCar("Prefabs/car"+carSelectionID);
	}
	
	public void OnClickItem5() {
		
		carSelectionID = 5;
		if ( PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[4],"Nothing") == "Nothing" ||
		    PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[4],"Nothing") == "Locked" ) {
			LockButton.SetActive(true);
			lblCarPrice.text = CAR_PRICE_VALUE[carSelectionID-1].ToString();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALUE[carSelectionID-1].ToString();
			itemSelection = 'e';
		}else {
			LockButton.SetActive(false);
			carId = carSelectionID-1;
		}
		
		// load the car and activate the lock if necessary
		loadCar("Prefabs/car"+carSelectionID);
	}
	
	public void OnClickItem6() {
		
		carSelectionID = 6;
		if ( PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[5],"Nothing") == "Nothing" ||
		    PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[5],"Nothing") == "Locked" ) {
			LockButton.SetActive(true);
			lblCarPrice.text = CAR_PRICE_VALUE[carSelectionID-1].ToString();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALUE[carSelectionID-1].ToString();
			itemSelection = 'f';
		}else {
			LockButton.SetActive(false);
			carId = carSelectionID-1;
		}

		// load the car and activate the lock if necessary
		loadCar("Prefabs/car"+carSelectionID);
	}
	
	public void OnClickItem7() {
		
		carSelectionID = 7;
		if ( PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[6],"Nothing") == "Nothing" ||
		    PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[6],"Nothing") == "Locked" ) {
			LockButton.SetActive(true);
			lblCarPrice.text = CAR_PRICE_VALUE[carSelectionID-1].ToString();
			lblcarTickets.text = GameSetting.CAR_TICKETS_VALUE[carSelectionID-1].ToString();
			itemSelection = 'g';
		}else {
			LockButton.SetActive(false);
			carId = carSelectionID-1;
		}

		// load the car and activate the lock if necessary
		loadCar("Prefabs/car"+carSelectionID);
	}


	
	//car
	public void OnClickGoRace() {
		// Stores the 0-based carId that OuterGarageListener and LevelSceneListener read back under
		// "CarId".
		PlayerPrefs.SetInt("CarId", carId);
		Debug.Log("quick race ** caleed"+carId);

		if ( sprtSplash) {
			sprtSplash.SetActive(true);
		}
		Application.LoadLevel(3);
	}
	
	public void OnClickGoBack() {

		// Only paint mode saves here: the colour index goes to the car saved under "CarId", and
		// Save runs before the scene change.
		if ( PlayerPrefs.GetString(GameSetting.INNER_GARAGE_SELECTION_KEY) == GameSetting.PAINT_GARAGE_SELECTION_VALUE) {
			PlayerPrefs.SetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[ PlayerPrefs.GetInt("CarId",0)],carSelectionID-1);
			Debug.Log("Paint Garage settings have been saved");
			PlayerPrefs.SetInt("CarId", carId);
			PlayerPrefs.Save();
		}
		Application.LoadLevel(4);
	}
	
	public void OnClickUnLockAll(){
		
		Debug.Log ("all cars are unlocked");

		if ( Application.platform == RuntimePlatform.IPhonePlayer){
			Debug.Log("Purchasing Cars from the store");

		}
	}
	
	
	public void OnClickUnLock() {
		
		Debug.Log ("uhnlock calledddddd******");
		// Letters 'b' to 'g' map to car indices 1 to 6; any other value, including the default
		// char, buys nothing, but the coins label is still refreshed.
		if (itemSelection == 'b') {

			unLockCar(1);
			
		}else if (itemSelection == 'c') {

			unLockCar(2);
			
		}else if (itemSelection == 'd') {

			unLockCar(3);
			
		}else if (itemSelection == 'e') {
			
			unLockCar(4);
			
		}else if (itemSelection == 'f') {

			unLockCar(5);
			
		}else if (itemSelection == 'g') {

			unLockCar(6);
			
		}

		// Runs after unLockCar so the coins label shows the total unLockCar just saved.
		upDatePlayerCash();
	}
	
	void unLockAllCars() {

		if ( PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[3]) != GameSetting.UNLOCKED_KEY) {
			popUpMessage("Thank you for\npurches.\nYou have\nsucccesfully\nunlocked all\nthe cars. ");

		}

		// Marks car indices 0 through 4 as unlocked.
		for ( int i = 0; i < 5; i ++) {
			PlayerPrefs.SetString(GameSetting.CAR_LOCKED_KEYS[i], GameSetting.UNLOCKED_KEY);
			
		}
		
		LockButton.SetActive(false);
		UnLockAllButton.SetActive(false);
		popUpMessage("Thank you for\npurches.\nYou have\nsucccesfully\nunlocked all\nthe cars. ");
		
	}
	
	void unLockCar(int i) {

		// Balances come from the label texts, not from PlayerPrefs; int.Parse throws a
		// FormatException if either label holds text that is not a whole number.
		int intPlayerCoins = int.Parse(lblPlayerCoins.text);
		int intPlayerTickets = int.Parse (lblPlayerTickets.text);


		// Example: buying index 2 with 120000 coins needs 105000 coins plus its ticket cost, and
		// leaves 15000 coins.
		if ( intPlayerCoins >= CAR_PRICE_VALUE[i]  && 
		    intPlayerTickets >= GameSetting.CAR_TICKETS_VALUE[i]) {
			
			intPlayerCoins -= CAR_PRICE_VALUE[i];
			intPlayerTickets -= GameSetting.CAR_TICKETS_VALUE[i];
			
			PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY, intPlayerCoins.ToString());
			PlayerPrefs.SetString(GameSetting.PLAYER_TICKETS_KEY, intPlayerTickets.ToString());
			// Only the tickets label is updated here; the coins label is refreshed by
			// OnClickUnLock through upDatePlayerCash.
			lblPlayerTickets.text = intPlayerTickets.ToString();

			PlayerPrefs.SetString(GameSetting.CAR_LOCKED_KEYS[i], GameSetting.UNLOCKED_KEY);
			
			LockButton.SetActive(false);

			// The bought car becomes the one OnClickGoRace will save.
			carId = i;
			bgSprtMsg.spriteName = GameSetting.SUCCESS_POPUP_BGNAME;
			popUpMessage(" You have\n succcesfully\n unlocked the car.\n Get More Cash ");

		}else{

			bgSprtMsg.spriteName = GameSetting.NOCOIN_POPUP_BGNAME;

			// A shortfall in either coins or tickets shows the no-coins background through the
			// shared GameSetting popup.
			GameSetting.popUpMessage(MessageBox);
		}
		
	}
	
	// popup window
	void popUpMessage ( string message) {
		// Each call adds a new TweenScale that grows the box from 10 to 360 with a bounce;
		// ClickDone or MessageBoxButtonListener removes it when the box closes.
		TweenScale tS = MessageBox.AddComponent<TweenScale>();
		tS.from = new Vector3(10f,10f,10f);
		tS.to = new Vector3(360f,360f,360f);
		tS.method = UITweener.Method.BounceIn;
		MessageBox.SetActive(true);
		
	}
	
	//car
	void loadCar(string prefabPath) {

		GameObject playerCarPrefabs = (GameObject) Resources.Load(prefabPath);
		GameObject car = GameObject.FindWithTag("Car");
		// DestroyImmediate removes the old car at once, unlike Destroy, which waits for the end of
		// the frame, so the "body" lookup in ApplyColor below finds the new car rather than the
		// old one.
		DestroyImmediate(car);

		// The new car keeps the prefab's own position and rotation before being parented to
		// cylinder.
		GameObject player = Instantiate(playerCarPrefabs , 
		                                playerCarPrefabs.transform.position , 
		                                playerCarPrefabs.transform.rotation) as GameObject;

		player.transform.parent = cylinder.transform;
		Debug.Log ("car properties "+carSelectionID);
		sprtCarProp.spriteName = "car properties"+ carSelectionID;


		// Locked cars keep the prefab's own colour; car 1 is treated as always unlocked.
		if ( PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[carSelectionID-1],"nothing") == GameSetting.UNLOCKED_KEY || 
		    carSelectionID == 1) {

			ApplyColor(GameSetting.CAR_COLORS_VALUE[ PlayerPrefs.GetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[carSelectionID-1],0)]);
		}
		
	}

	void OnDisable(){
		

	}

	public void ApplyColor( Color32 CarColor){
		GameObject body = GameObject.FindGameObjectWithTag("body");

		// Sets "_DiffuseColor" on the first object tagged "body"; reading material gives that
		// renderer its own material instance, so the shared asset is not repainted.
		body.GetComponent<Renderer>().material.SetColor("_DiffuseColor", CarColor);

	}

	/// <summary>
	/// Each ClickColor handler stores its 1-based colour number in carSelectionID and previews
	/// CAR_COLORS_VALUE at that number minus one; nothing is saved until OnClickGoBack.
	/// </summary>
	void ClickColor1(){

		carSelectionID =1;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);

	}

	void ClickColor2(){

		carSelectionID =2;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
	}

	void ClickColor3(){

		carSelectionID =3;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
	}

	void ClickColor4(){

		carSelectionID =4;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
	}

	void ClickColor5(){

		carSelectionID =5;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
	}

	void ClickColor6(){

		carSelectionID =6;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
	}

	void ClickColor7(){

		carSelectionID =7;
		ApplyColor(GameSetting.CAR_COLORS_VALUE[carSelectionID-1]);
	}


}
