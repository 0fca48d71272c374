/*
 * Turns a tap on a level tile into a level choice and starts the game scene.
 */
using UnityEngine;
using DG.Tweening;

public class Level : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    void OnMouseDown()
    {
        TextMesh value = (TextMesh)this.GetComponentInChildren(typeof(TextMesh));

        // Tile text is 1-based, so "1" stores level 0, which turns on the demo.
        Global.getInstace.level = int.Parse(value.text) - 1;
        if (Global.getInstace.level == 0)
        {
            Global.getInstace.isRunDemo = true;
        }
        else
        {
            Global.getInstace.isRunDemo = false;
        }

        Application.LoadLevel("GamePlay");
    }
    
    
}
