/*
 * Clicking this object turns off demo mode and loads the GamePlay scene.
 */
using UnityEngine;

public class BackgroundClick : MonoBehaviour
{
	void OnMouseDown() 
	{
		// Cleared before the load so the new scene reads it as false.
		Global.getInstace.isRunDemo = false;
		Application.LoadLevel("GamePlay");
	}
}
