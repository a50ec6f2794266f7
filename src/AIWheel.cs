/*
 * Holds one wheel's collider, graphics, drive and steer flags, and skidmark and sound state; it
 * has no methods, so other scripts read and write every field.
 */
using UnityEngine;
using System;

[System.Serializable]
public class AIWheel {
	
	// Just a data storage class
	
	public WheelCollider collider;
	public Transform wheelGraphic;
	public Transform tireGraphic;
	
	public bool driveWheel;
	public bool steerWheel;
	
	// Skidmarking
	public int lastSkidmark = -1;
	public Vector3 lastEmitPosition = Vector3.zero;
	public float lastEmitTime;
	
	// Sound states
	public Vector3 wheelVelo = Vector3.zero;
	public Vector3 groundSpeed = Vector3.zero;
}
