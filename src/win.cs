/*
 * Drives the level-complete screen. Start creates an interstitial and a looping pulse on the win
 * sprite. A click on NextButton or ReplayButton shows the interstitial and loads GamePlay, and
 * Next also advances Global.level.
 */
using UnityEngine;
using DG.Tweening;

public class win : MonoBehaviour {
	bool DuringExit=false;
	public Transform win_sprite;
	void RunBreathSequence(Transform t, int d, float duration)
	{
		DG.Tweening.Sequence clip = DG.Tweening.DOTween.Sequence();
		
		clip.Append(t.DORotate(new Vector3(0, 0, 25f*d), duration, RotateMode.Fast));
		clip.Join(t.DOScale(new Vector3(1.7f, 1.7f, 0.0f) , duration));
		clip.SetLoops(10000, LoopType.Yoyo);
	}
	// Use this for initialization
	void Start () {
		Global.getInstace.CreateInterstitial();
		// A d of 0 gives no rotation, so only the scale pulses, taking a random 1 to 2 seconds
		// each way.
		RunBreathSequence(win_sprite, 0, Random.Range(1f, 2f));
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			// Any click, on a button or not, unlocks the next level when it is not unlocked yet
			// and saves it. For example, level 3 with LastUnlockLevel 4 raises it to 5, and a
			// second click leaves it at 5.
			if ((Global.getInstace.level+2) > Global.getInstace.LastUnlockLevel)
			{
				Global.getInstace.LastUnlockLevel++;
				PlayerPrefs.SetInt("LastUnlockLevel", Global.getInstace.LastUnlockLevel);
				PlayerPrefs.Save();
			}
			if (hit.collider != null)
			{
				if (hit.collider.name == "NextButton")
				{
					Global.getInstace.ShowInterstital();
					Global.getInstace.level++;
					Application.LoadLevel("GamePlay");
				}
				else
					if (hit.collider.name == "ReplayButton")
					{
						Global.getInstace.ShowInterstital();
						Application.LoadLevel("GamePlay");
					}				
			}
		}
	}

	void OnGUI()
    {
		// DuringExit makes the escape handling run once, since OnGUI can be called several times
		// per frame.
		if (Input.GetKeyUp(KeyCode.Escape) && DuringExit == false)
        {
			DuringExit = true;		
			Global.getInstace.ShowInterstital();
			Application.LoadLevel("title");
		}
		if (Time.frameCount % 30 == 0) {
			System.GC.Collect();
		}
    }
}
