using UnityEngine;

public class DestroyOnContact : MonoBehaviour 
{
	GamePlay plScript;

	void Start()
	{
		//find plScript
		GameObject plObj = GameObject.Find("Main Camera");
		plScript = plObj.GetComponent<GamePlay>();
	}

	//detect trigger collider 2D
	void OnTriggerEnter2D(Collider2D other)
	{
		// Any trigger contact removes the bomb, whatever the other collider is.
		plScript.destroyBomb();
	}

}
