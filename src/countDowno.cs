/*
 * On start, this spawns the player car chosen in PlayerPrefs and tints its body with a saved
 * colour. It then runs a coroutine that freezes the player's driving, nitro and four AI cars while
 * a countdown sprite blinks, and releases them all when the countdown ends. loadPlayerCar must run
 * before StartRace, because the coroutine reads the car it stores.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class countDowno : MonoBehaviour {

 
     public int countMax;
     private int countDown;
     private bool onOff;
     private GameObject car;
     private GamePLayUI gplayUIScript ;
     private CarCamera carCameraScript;
     private GameObject CarCameraObj;
     
     public GameObject CarPositionsLbl;
     
     /// <summary>
     /// Palette indexed by the colour number saved under each car's key in
     /// CURRENT_PLAYER_CAR_COLORS.
     /// </summary>
     private Color32[] CAR_COLORS_VALUE= {new Color32(136,136,136,2),
    new Color32(125,0,0,1),
    new Color32(49,21,1,1),
    new Color32(13,0,109,1),
    new Color32(49,1,0,19),
    new Color32(216,168,0,1),
    new Color32(61,61,61,1)
    };
    
     /// <summary>
     /// One PlayerPrefs key per car, read at index id-1.
     /// </summary>
     private string[] CURRENT_PLAYER_CAR_COLORS= {"playerCar1Color", "playerCar2Color", "playerCar3Color", "playerCar4Color", "playerCar5Color","playerCar6Color", "playerCar7Color"};
    public  GameObject lblCountDown;

	public virtual void  Start ()
	{
		gplayUIScript = (GamePLayUI) transform.GetComponent(typeof(GamePLayUI));
		loadPlayerCar();
		StartCoroutine (StartRace ());
       
      }
	public virtual void loadPlayerCar()
	{
		// The stored CarId is zero-based, so a saved 0 loads "Prefabs/PlayerCar1" and reads key
		// "playerCar1Color".
		int id =1+PlayerPrefs.GetInt("CarId",0); 
		Debug.Log("Prefabs/PlayerCar"+id);

		GameObject playerCar = Resources.Load("Prefabs/PlayerCar"+id) as GameObject;
		GameObject PlayerCarObj = (GameObject)Instantiate(playerCar,playerCar.transform.position,playerCar.transform.rotation);
		GameObject PlayerCarBody = GameObject.FindGameObjectWithTag("playerBody");
		
		// The body is found by the "playerBody" tag, not searched inside the new instance. With no
		// saved colour, index 5 gives (216,168,0).
		PlayerCarBody.GetComponent<Renderer>().material.SetColor("_DiffuseColor", CAR_COLORS_VALUE[PlayerPrefs.GetInt(CURRENT_PLAYER_CAR_COLORS[id-1],5)]);
		
		car =PlayerCarObj;

		
		
	}
	public virtual IEnumerator StartRace ()
	{
	
		GameObject AiCar1 = GameObject.FindGameObjectWithTag("aicar");
		GameObject AiCar2 = GameObject.FindGameObjectWithTag("aicar2");
		GameObject AiCar3 = GameObject.FindGameObjectWithTag("aicar3");
		GameObject AiCar4 = GameObject.FindGameObjectWithTag("aicar4");
        if (AiCar1 == null)
			Debug.Log("aicar1 is null");
		
		// These components come from the car that loadPlayerCar spawned.
		Car playerDrivingscript = (Car)car.GetComponent(typeof(Car));
		NitroScript nitroScript = (NitroScript)car.GetComponent(typeof(NitroScript));

		AICarScript AIDrivingscript = (AICarScript)AiCar1.GetComponent(typeof(AICarScript));
		AICarScript AIDrivingscript2 = (AICarScript)AiCar2.GetComponent(typeof(AICarScript));
		AICarScript AIDrivingscript3 = (AICarScript)AiCar3.GetComponent(typeof(AICarScript));
		AICarScript AIDrivingscript4 = (AICarScript)AiCar4.GetComponent(typeof(AICarScript));
		
		nitroScript.enabled = false;

		AIDrivingscript.enabled = false;
		AIDrivingscript2.enabled = false;
		AIDrivingscript3.enabled = false;
		AIDrivingscript4.enabled = false;
		
		CarPositionsLbl.SetActive(false);
		
		//Car Script
		playerDrivingscript.enabled = false;
		countDown = countMax;
		// Each count value takes two passes: first hidden for 0.25s, then shown for 0.25s, then
		// decremented. With countMax 3 this covers 3, 2, 1 and 0, which is eight passes and about
		// two seconds. Values above 3 keep the previous sprite name.
		while (countDown >=0)
		{
			if (countDown == 3)
				gplayUIScript.sprtCoundown.spriteName = "3";
			else if (countDown == 2)
				gplayUIScript.sprtCoundown.spriteName = "2";
			else if (countDown == 1)
				gplayUIScript.sprtCoundown.spriteName = "1";
			else if (countDown == 0)
				gplayUIScript.sprtCoundown.spriteName = "4";
			if (onOff)
			{
				
				gplayUIScript.sprtCoundown.enabled = true;
				yield return new WaitForSeconds(0.25f);
				onOff = false;
				countDown -=1;
				
			}
			else
			{
				gplayUIScript.sprtCoundown.enabled = false;
				onOff = true;
				yield return new WaitForSeconds(0.25f);
				
				
			}
			
			
		}
        AIDrivingscript.enabled = true;
		AIDrivingscript2.enabled = true;
		AIDrivingscript3.enabled = true;
		AIDrivingscript4.enabled = true;
		
		//Nitro Script
		nitroScript.enabled = true;
		gplayUIScript.sprtCoundown.enabled = false;
        
        // After the countdown, the objects tagged "scamera" and "twc" are switched off.
        GameObject.FindGameObjectWithTag("scamera").SetActive(false);
		GameObject.FindGameObjectWithTag("twc").SetActive(false);

		
		//Car Script
		playerDrivingscript.enabled = true;

		CarPositionsLbl.SetActive(true);
        lblCountDown.SetActive(false);
		//Car Camera
		if (carCameraScript != null)
		{
			// Points the car camera at the object named "CenterOfMass".
			GameObject PlayCarCOM = GameObject.Find("CenterOfMass");
			carCameraScript.target = PlayCarCOM.transform;
		
			
		}
	}
	public virtual void Main ()
	{
	}
}
