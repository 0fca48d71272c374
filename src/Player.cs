/*
 * A click on this object makes it the active player in the GamePlay component on Main Camera.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	private GamePlay plScript;
	// Use this for initialization
	void Start () {
		GameObject controller = GameObject.Find ("Main Camera");
		plScript = controller.GetComponent<GamePlay>();
	}
	
	void OnMouseDown () {
		plScript.active_player = transform;
		plScript.FindActivePlayer();
	}

}
