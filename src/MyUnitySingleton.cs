/*
 * Keeps the first MyUnitySingleton alive across scene loads, and any later copy destroys its own
 * GameObject in Awake.
 */
using UnityEngine;

public class MyUnitySingleton : MonoBehaviour
{
	private static MyUnitySingleton instance = null;

	public static MyUnitySingleton Instance
	{
		get
		{
			return instance;
		}
	}
	
	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}		

		instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
