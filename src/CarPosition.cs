using UnityEngine;

// on every racing car: how far it has driven, for RaceManager's places
public class CarPosition : MonoBehaviour {

	public float lapLength = 1000f;

	private float distance;
	private bool started;
	private Vector3 lastPosition;

	void Update () {
		// The first Update only records the position, so the spawn point adds no distance.
		if (started)
			distance += (transform.position - lastPosition).magnitude;
		started = true;
		lastPosition = transform.position;
	}

	public float GetDistance () {
		return distance;
	}

	public int getLap () {
		// Counts whole laps only: 2500 driven with a lapLength of 1000 gives lap 2.
		return (int) (distance / lapLength);
	}
}
