/*
 * Shows the player's current car in the outer garage and routes its buttons to other scenes. In
 * Awake it instantiates the prefab for the saved "CarId" at carPosition and paints it with that
 * car's saved colour index.
 */
using UnityEngine;

public class OuterGarageListener : MonoBehaviour {

	public GameObject carPosition;

	public GameObject LoadingSprite;



	// Use this for initialization
	void Awake () {


		loadOuterGarageCar();

	}
	
	void Start() {

		
	}
	
	
	void loadOuterGarageCar(){
		
		// Example: stored index 0 loads "Prefabs/car1" and reads colour key index 0.
		int carId = 1 + PlayerPrefs.GetInt("CarId",0);
		
		GameObject playerCarPrefabs = (GameObject) Resources.Load("Prefabs/car"+carId);
		Instantiate(playerCarPrefabs , 
		            carPosition.transform.position , 
		            carPosition.transform.rotation);
		
		GameObject body = GameObject.FindGameObjectWithTag("body");
		body.GetComponent<Renderer>().material.SetColor("_DiffuseColor", GameSetting.CAR_COLORS_VALUE[ PlayerPrefs.GetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[carId-1],0)]);
		
	}
	
	
	void ClickBack(){
		Application.LoadLevel(0);
	}


	void ClickInnerGarage(){
		LoadingSprite.SetActive(true);

		// Both this and ClickModify load scene 5; the saved mode string, flushed by Save first,
		// tells InnerGarageListener which garage to build.
		PlayerPrefs.SetString(GameSetting.INNER_GARAGE_SELECTION_KEY, GameSetting.INNER_GARAGE_SELECTION_VALUE);
		PlayerPrefs.Save();
		Application.LoadLevel(5);
	}
	
	void ClickLevel(){
		LoadingSprite.SetActive(true);

		Application.LoadLevel(6);
		Debug.Log ("leve*****");

	}
	
	void ClickModify(){
		LoadingSprite.SetActive(true);

		PlayerPrefs.SetString(GameSetting.INNER_GARAGE_SELECTION_KEY, GameSetting.PAINT_GARAGE_SELECTION_VALUE);
		PlayerPrefs.Save();
		Application.LoadLevel(5);

	}

	void ClickMyCars(){

		Application.LoadLevel(10);
		
		
	}
	
	void ClickUpgrade(){

		Application.LoadLevel(11);

	}

}
