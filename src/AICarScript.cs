using UnityEngine;

// an AI car's driving: the countdown only switches it off and on; the driving itself is not part of this code
public class AICarScript : MonoBehaviour {
}
