using UnityEngine;

// the nitro: the countdown only switches it off and on; the driving itself is not part of this code
public class NitroScript : MonoBehaviour {
}
