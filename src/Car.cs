using UnityEngine;

// the player's driving: the countdown only switches it off and on; the driving itself is not part of this code
public class Car : MonoBehaviour {
}
