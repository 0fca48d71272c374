using UnityEngine;

/// <summary>
/// Drag and drop implemented for a block.
/// 1, Drag
/// 2, Drop
/// </summary>
class DragAndDrop : MonoBehaviour 
{
    //for draging variables
    bool dragging = false;
    float distance;
    Vector3 downPos;

    //script
    GamePlay plScript;

    //next block
    GameObject block;

	void Start() 
	{
		//find plScript
		GameObject plObj = GameObject.Find("Main Camera");
		plScript = plObj.GetComponent<GamePlay>();
	}

	//check condition when we down mouse
	void OnMouseDown() 
	{
	    distance = Vector3.Distance(transform.position, Camera.main.transform.position);

		Ray ray = Camera.main.ScreenPointToRay (new Vector3(Input.mousePosition.x, Input.mousePosition.y, transform.position.z));	
		// Anchor point for the drag, projected at the block's camera distance so later deltas
		// match it.
		downPos = ray.GetPoint(distance);

		//start draging mouse
		dragging = true;	
	}
	
	//check condition when we up mouse
    void OnMouseUp() 
	{
		dragging = false;

		// Physics takes over only on release; the bomb is set off at the drop position.
		transform.rigidbody2D.isKinematic = false;
		plScript.activateBomb(transform.position);			
    }
   
    //continuou draging handle
    void Update() 
	{
        if (dragging) 
		{
		    Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, transform.position.z));
			Vector3 rayPoint = ray.GetPoint(distance);
			
        	//ugly bug fix
        	rayPoint.z = transform.position.z;
        	// Move by the mouse delta since the last frame, so the block keeps its grab offset
        	// instead of snapping its centre to the cursor.
        	transform.position = new Vector3(
        		transform.position.x + (rayPoint.x - downPos.x),
        		transform.position.y + (rayPoint.y - downPos.y), 
        		rayPoint.z);

        	// Store this frame's point as the base for the next delta.
        	downPos = rayPoint;
        }
    }
}
