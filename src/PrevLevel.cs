/*
 * A click goes back one level screen and reloads the selector, unless it is already on screen 0.
 */
using UnityEngine;

public class PrevLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	

	void OnMouseDown(){
		if (Global.getInstace.LevelScreen > 0)
		{
			Global.getInstace.LevelScreen--;
			Application.LoadLevel("NewLevels");
		}
	}
}
