using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.loadAd ();
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (!StartApp.StartAppWrapper.onBackPressed(gameObject.name)){
				exit();
			}
		}
	}
	
	void exit() {
		#if UNITY_EDITOR
		UnityEditor.EditorApplication.isPlaying = false;
		#else
		Application.Quit();
		#endif
	}
}
