/*
 * Every frame, ranks four opponent cars and the player's car by rounded distance and writes the
 * ranks to labels. Start caches the opponents' CarPosition components; the player's car, found
 * later by its "Car" tag, fills the last slot. The player's place counts the opponents ahead of it
 * on an equal or later lap.
 */
using System;
using UnityEngine;
public class RaceManager : MonoBehaviour
{
	public GameObject[] carObjects;
	public CarPosition[] allCars;
	public CarPosition[] carOrder;
	public UILabel[] lblCarPositions;
	public UILabel lblPosition;
	private GameObject playCarObj = null;
	public void  Start ()
	{
		carOrder = new CarPosition[carObjects.Length];
		allCars = new CarPosition[carObjects.Length];
		// Stops one short because the final slot is kept for the tagged player car.
		for (int i = 0; i < carObjects.Length - 1; ++i)
		{
			allCars [i] = carObjects [i].GetComponent ("CarPosition") as CarPosition;
		}
	}
	void  LateUpdate ()
	{
	}
	public void  Update ()
	{
		calculateCarPositions ();
	}
	void  calculateCarPositions ()
	{
		// Indexes 0 to 3 hold opponents and index 4 holds the player, so exactly five cars are
		// assumed.
		float[] currentOrder = new float[5];
		float[] reorder = new float[5];
		int place = 1;
		float current = 0;
		int currentLap = 0;
		if (playCarObj == null)
		{
			playCarObj = GameObject.FindGameObjectWithTag ("Car");
			if (playCarObj != null)
			{
				allCars [carObjects.Length - 1] = playCarObj.GetComponent ("CarPosition") as CarPosition;
			}
		}
		if (playCarObj)
		{
			float distance = Mathf.Round (allCars [allCars.Length - 1].GetDistance ());
			int playerLap = allCars [allCars.Length - 1].getLap ();
			reorder [reorder.Length - 1] = distance;
			currentOrder [currentOrder.Length - 1] = distance;
			for (int i = 0; i < 4; ++i)
			{
				current = Mathf.Round (allCars [i].GetDistance ());
				currentLap = allCars [i].getLap ();
				reorder [i] = current;
				currentOrder [i] = current;
				if (distance < current && playerLap <= currentLap)
				{
					place++;
					if (place > 5)
					{
						place = 5;
					}
				}
			}
			Array.Sort (reorder);
			for (int i = 0; i < reorder.Length; i++)
			{
				for (int j = 0; j < reorder.Length; j++)
				{
					if (currentOrder [i] == reorder [j])
					{
						// The sort is ascending, so the largest distance sits at j=4 and gets rank
						// 1. Tied distances match the same first j and share a rank.
						currentOrder [i] = 4 - j + 1;
						break;
					}
				}
			}
			lblCarPositions [0].text = ((int)currentOrder [0]).ToString ();
			lblCarPositions [1].text = ((int)currentOrder [1]).ToString ();
			lblCarPositions [2].text = ((int)currentOrder [2]).ToString ();
			lblCarPositions [3].text = ((int)currentOrder [3]).ToString ();
			if (place >= 4)
			{
				lblPosition.text = place.ToString ();
			}
			else
			{
				lblPosition.text = place.ToString ();
			}
		}
	}
}
