/*
 * Closes the popup that holds this button by deactivating its parent and removing any TweenScale
 * that popUpMessage added.
 */
using UnityEngine;

public class MessageBoxButtonListener : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void OnClick() {
		gameObject.transform.parent.gameObject.SetActive(false);
		if ( gameObject.transform.parent.gameObject.GetComponent<TweenScale>()) {
			
			Destroy (gameObject.transform.parent.gameObject.GetComponent<TweenScale>());
		}
	}
	
}
