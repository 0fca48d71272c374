/*
 * A click moves to the next level screen and reloads the selector, but only when that screen's
 * last level is within NUMBER_OF_LEVELS.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}
	

	void OnMouseDown(){
		if ((Global.getInstace.LevelScreen + 2)*Global.LEVELS_PER_SCREEN <= Global.NUMBER_OF_LEVELS)
		{
			Global.getInstace.LevelScreen++;
			Application.LoadLevel("NewLevels");
		}
	}
}
