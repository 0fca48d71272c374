/*
 * Builds the level-select screen. Start lays out a 5 by 5 grid of locked or unlocked buttons
 * numbered for the current screen, and lines the prev and next arrows up with them. After 2
 * seconds it replaces three random particle effects every 0.41 seconds. Level numbers and unlock
 * state come from Global, whose LevelScreen the arrow scripts change before they reload this
 * scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class NewLevels : MonoBehaviour {
	public GameObject oLock;
	public GameObject oUnlock;
	public  Transform player;
	public GameObject  prev;
	public GameObject  next;
	public GameObject  bomb;
	public GameObject  explosition;
	public GameObject  item_on_target;

    public Text[] Levels;
	int gridNum;
   
    public GameObject _particleEffect;
    private ArrayList _currentParticleEffets = new ArrayList();
    public Canvas parent;

	/// <summary>
	/// i is the column and j the row, and the button is placed at x = i*1.1, y = 6.49 - j*1.1. Its
	/// label is LevelScreen*LEVELS_PER_SCREEN + j*5+i+1, so on screen 0 the slot i=2, j=1 shows 8.
	/// </summary>
	void InstantiateWithLevelNumber(GameObject go ,int i ,int j)
	{
		var scale 	= 2.2f;
		var height 	= 0.5f * scale;	
		GameObject obj = Instantiate(go, new Vector3(0 + i*height, 6.49f -j*height,0), transform.rotation) as GameObject;
		var text = (TextMesh)obj.GetComponentInChildren(typeof(TextMesh));
		text.text = (Global.getInstace.LevelScreen*Global.LEVELS_PER_SCREEN+(j*5+i + 1)).ToString();		
        obj.transform.DOScale(new Vector3(scale,scale,scale), 1f);
		
		// Slots 1 and 5 are the left and right ends of the top row (j=0 with i=0 or i=4). The
		// arrows take those x positions and keep their own heights.
		if (j*5+i + 1 == 1)
		{
			prev.transform.position = new Vector2(obj.transform.position.x,prev.transform.position.y);
		}
		else if (j*5+i + 1 == 5)
		{
			next.transform.position = new Vector2(obj.transform.position.x,next.transform.position.y);
		}	
	}
	// Use this for initialization
	void Start () {    
       parent.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);
		for (int i = 0 ; i < 5;++i)
			for (int j = 0 ; j < 5;++j)
			{
				// The zero-based slot index is compared with LastUnlockLevel. With LastUnlockLevel
				// 1, only the first button on screen 0 is unlocked.
				if (Global.getInstace.LevelScreen*Global.LEVELS_PER_SCREEN+j*5+i < Global.getInstace.LastUnlockLevel)
					InstantiateWithLevelNumber(oUnlock,i,j);
				else
					InstantiateWithLevelNumber(oLock,i,j);
			}
        InvokeRepeating("DoShapeEffect", 2f, 0.41f);		
	}
	
	
	void RunBreathSequence(Transform t, int d, float duration)
	{
		DG.Tweening.Sequence clip = DOTween.Sequence();
		
		clip.Append(t.DORotate(new Vector3(0, 0, 25f*d), duration, RotateMode.Fast));
		clip.Join(t.DOScale(new Vector3(0.7f, 0.7f, 0.0f) , duration));
		clip.SetLoops(10000, LoopType.Yoyo);
	}
	void OnGUI()
    {
		if (Input.GetKeyDown(KeyCode.Escape))
        { 
			Application.LoadLevel("title");
		}
    }
	void DoSwapTile(GameObject a , GameObject b, ref GameObject[,] cells){
		var temp = cells[(int)a.transform.position.x, (int)a.transform.position.y];
		cells[(int)a.transform.position.x, (int)a.transform.position.y] =
		cells[(int)b.transform.position.x, (int)b.transform.position.y];
		cells[(int)b.transform.position.x, (int)b.transform.position.y] = temp;

	}
	/// <summary>
	/// The previous batch is destroyed before three new effects spawn at whole-number x and y from
	/// 0 to 5, so no more than three of these exist at once.
	/// </summary>
	void DoShapeEffect()
	{
        foreach (GameObject o in _currentParticleEffets)
        {
            Destroy(o);
        }
        _currentParticleEffets.Clear();
        for (int i = 0; i <= 2; i++)
        {
            _currentParticleEffets.Add(Instantiate(_particleEffect, new Vector3(Random.Range(0, 6), Random.Range(0, 6), -1), new Quaternion(0, 0, Random.Range(0f, 1000f), 100)) as GameObject);
        }
	}
}
