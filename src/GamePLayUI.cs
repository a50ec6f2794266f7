/*
 * Holds the countdown sprite, which Host wires up for race levels 3 and 8.
 */
using UnityEngine;

public class GamePLayUI : MonoBehaviour {

	public UISprite sprtCoundown;
}
