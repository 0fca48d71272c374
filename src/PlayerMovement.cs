/*
 * Turns a mouse drag that starts on this object into a MoveDirection in Global.NextMove, and
 * ignores input while a bomb is active.
 */
using UnityEngine;

class PlayerMovement : MonoBehaviour
{
	private bool dragging = false;
	private float MoveDetectorX;
	private float MoveDetectorY;
	private float prevX;
	private float prevY;
	// Use this for initialization
	void Start () {
		// These are pixel thresholds: one step needs a drag of a fourteenth of the screen width or
		// a twenty-fourth of its height.
		MoveDetectorX = Screen.width/14;
		MoveDetectorY = Screen.height/24;		
	}

	void OnMouseDown()
	{
			if (Global.getInstace.isActiveBomb == false)
			{
				prevX = Input.mousePosition.x;
				prevY = Input.mousePosition.y;
				dragging = true;
			}
	}
	void OnMouseUp()
	{
				dragging = false;
	}
	// Update is called once per frame
	void Update () {
			if (Global.getInstace.isActiveBomb == false)
				if (dragging)
				{
						float nextX = Input.mousePosition.x;
						float nextY = Input.mousePosition.y;
						// The cast truncates, so dirX is nonzero only after a full threshold has
						// been crossed. A horizontal step wins over a vertical one.
						int dirX = (int)((nextX - prevX)/MoveDetectorX);
						int dirY = (int)((nextY - prevY)/MoveDetectorY);
						if (dirX > 0)
						{
							Global.getInstace.NextMove = MoveDirection.RIGHT;
						}
						else if (dirX < 0)
						{
							Global.getInstace.NextMove = MoveDirection.LEFT;
						}
						else if (dirY > 0)
						{
							Global.getInstace.NextMove = MoveDirection.UP;
						}
						else if (dirY < 0)
						{
							Global.getInstace.NextMove = MoveDirection.DOWN;
						}
						// The origin moves only while NextMove holds a direction, so each further
						// threshold-length drag counts from the last recorded point.
						if (Global.getInstace.NextMove != MoveDirection.NONE)
						{
							prevX = nextX;
							prevY = nextY;
						}
				}
	}
}
