using UnityEngine;

public class RestartButton : MonoBehaviour {

	void OnMouseDown(){
		// The level starts again from its map.
		Application.LoadLevel("GamePlay");
	}
}
