/*
 * On a mouse press, calls createBomb on the GamePlay script that Start found on "Main Camera".
 */
using UnityEngine;

public class BombButton : MonoBehaviour {
	private GamePlay plScript;
	// Use this for initialization
	void Start () {
		GameObject controller = GameObject.Find ("Main Camera");
		plScript = controller.GetComponent<GamePlay>();
	}

	void OnMouseDown () {
		plScript.createBomb();
	}
}
