/*
 * Builds one puzzle level from a character map, then runs play on two parallel grids. `playfield`
 * holds each cell's logical character, and `_arrayOfShapes` holds the floor, target or wall object
 * under each cell. Input code sets `Global.getInstace.NextMove`, and `Update` hands it to one of
 * the four `Move*` methods. Each move records an `UndoAction`, starts one-second tweens and
 * rewrites `playfield` at once, before the animation ends. Bombs remove inner walls, and `doUndo`
 * replays the history stack backwards; both keep the two grids and the `Moveable` coordinates in
 * step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {
	public GameObject block;
	public GameObject hard_block;
	public GameObject subject;
	public Transform player;
	public GameObject target;
	public GameObject empty;
	public GameObject bomb;
	public GameObject explosition;
	public Text tBombNum;
	public GameObject item_on_target;
	/// <summary>
	/// Indexed [column, row]; each entry is the static object under a cell (block, target or
	/// empty), never a player or subject, so moves and undo read destination positions from it.
	/// </summary>
	public GameObject[,] _arrayOfShapes;

	/// <summary>
	/// Logical cell states, indexed [column, row]: '#' block, '%' hard block, ' ' empty, '.'
	/// target, '@' player, '+' player on target, '$' subject, '*' subject on target.
	/// </summary>
	public char[,] playfield;
	/// <summary>
	/// Side length of the square grid, read from the last entry of the level's map list.
	/// </summary>
	private int gridNum;

	public Transform active_player; // current active player
	public Moveable ActivePlayer; // it is Moveable class for Player
	public Moveable ActiveItem; // it is moveable class for active item on the path of player
	/// <summary>
	/// Bombs left to place; decremented when one is picked up, given back by destroyBomb or by
	/// undoing a blast.
	/// </summary>
	private int bomb_number;

	public Transform undo_button;
	public Transform restart_button;
	public Transform bomb_button;
	public GameObject pRateUs;

	public GameObject selector_pref;
	/// <summary>
	/// Marks the active player and tweens along with it on every move and undo.
	/// </summary>
	private GameObject Selector;
	public GameObject _particleEffect;

	/// <summary>
	/// Scale of each spawned sprite, always twice coef; for gridNum 10 it is 1.1.
	/// </summary>
	private float sprite_scale;
	/// <summary>
	/// World distance between neighbouring cell centres; for gridNum 10 it is 0.55.
	/// </summary>
	private float coef;

	public GameObject txtLevel;
	public GameObject txtMoves;
	public GameObject txtBestMoves;


	/// <summary>
	/// Holds only the three effects from the latest DoShapeEffect call, which destroys them on its
	/// next run.
	/// </summary>
	private ArrayList _currentParticleEffets = new ArrayList();

	public AudioClip boomClip;
	public AudioClip winClip;
	public AudioSource playSound;

	/// <summary>
	/// A grid cell recorded from a '!' in the level map.
	/// </summary>
	public class Hint {
		public int x;
		public int y;
		
		
		public Hint(int xx, int yy) {
			x = xx;
			y = yy;
		}
	}
	
	private List <Hint> hints;

	/// <summary>
	/// Counts recorded player steps and pushes; bomb blasts and undo leave it unchanged.
	/// </summary>
	private int moves;
	public GoogleAnalyticsV3 googleAnalytics = null;

	/// <summary>
	/// Reads the current level map, spawns one object per cell row by row and fills both grids, the
	/// player and item lists and the labels. The map is a list of strings: entries 0 to gridNum-1
	/// are rows, entry gridNum holds the bomb count and the last entry holds gridNum.
	/// </summary>
	void Start() {
		// Level 0 with the demo flag switches to the "Animation" scene; Start still runs to the
		// end after the call.
		if(Global.getInstace.level == 0 && Global.getInstace.isRunDemo) {
			Application.LoadLevel("Animation");
		}

		if(googleAnalytics != null)
			googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Level").SetEventAction(Global.getInstace.level.ToString()));

		moves = 0;
		TextMesh level_moves = (TextMesh)txtMoves.GetComponentInChildren(typeof(TextMesh));
		level_moves.text = "Moves:" + moves.ToString();

		// Clears any direction left from an earlier scene so that Update does not move on the
		// first frame.
		Global.getInstace.NextMove = MoveDirection.NONE;
		this.gridNum = int.Parse(Levels.getInstace.levels_map[Global.getInstace.level][Levels.getInstace.levels_map[Global.getInstace.level].Count-1]);
		_arrayOfShapes = new GameObject[gridNum, gridNum];
		playfield = new char[gridNum, gridNum];

		Players = new List<Moveable>();
		Items = new List<Moveable>();
		Undo = new LiteStack <UndoAction>();

		// The entry right after the grid rows holds the bomb count; for gridNum 8 it is entry 8.
		bomb_number = int.Parse(Levels.getInstace.levels_map[Global.getInstace.level][gridNum]);
		UpdateBombNumber();
		hints = new List<Hint>();
		

		

		// Both scales shrink as the grid grows, so every grid size fills the same area: gridNum 11
		// gives coef 0.5 and sprite_scale 1.
		sprite_scale = 11f / gridNum;
		coef = 5.5f/gridNum;

		// Horizontal offset of column 0, picked by grid size; 6 and any size without a case use
		// -0.1.
		float b = 0f;
		switch(gridNum) {
			case 6: 
			default:
				b = -0.1f;
				break;
			case 7: 
				b = -0.15f;
				break;
			case 8: 
			b = -0.2f;
			break;
			case 9: 
			case 10: 
			b = -0.25f;
			break;
			case 11: 
			b = -0.3f;
			break;
		}
		// i walks columns (world x) and j walks rows (world y), so map row 0 is placed lowest on
		// screen; the map string is read as [j][i].
		for (int i = 0; i <= gridNum-1; i++) {
			for (int j = 0; j <= gridNum-1; j++) {
				// Walls tween to full scale over one second, while players, subjects and targets
				// are set to scale at once with duration 0.
				if(Levels.getInstace.levels_map[Global.getInstace.level][j][i] == '#') {
					GameObject sprite = Instantiate(block, new Vector3(b+i*coef, 1.49f+j*coef, 0), transform.rotation) as GameObject;
					sprite.transform.DOScale(new Vector2(sprite_scale, sprite_scale), 1);
					_arrayOfShapes[i, j] = sprite;
					playfield[i, j] = '#';

				} else if(Levels.getInstace.levels_map[Global.getInstace.level][j][i] == '!') {
					GameObject sprite = Instantiate(block, new Vector3(b+i*coef, 1.49f+j*coef, 0), transform.rotation) as GameObject;
					sprite.transform.DOScale(new Vector2(sprite_scale, sprite_scale), 1);
					_arrayOfShapes[i, j] = sprite;
					playfield[i, j] = '#';
					Hint hint = new Hint(i, j);
					hints.Add(hint);

				} else if(Levels.getInstace.levels_map[Global.getInstace.level][j][i] == '%') {
					GameObject sprite = Instantiate(hard_block, new Vector3(b+i*coef, 1.49f+j*coef, 0), transform.rotation) as GameObject;
					sprite.transform.DOScale(new Vector2(sprite_scale, sprite_scale), 1);
					_arrayOfShapes[i, j] = sprite;
					playfield[i, j] = '%';

				} else if(Levels.getInstace.levels_map[Global.getInstace.level][j][i] == '@') {
					// Player cells get a floor object (empty or target) in _arrayOfShapes beneath
					// the player sprite, so later moves can aim at that cell.
					GameObject p = (Instantiate(player, new Vector3(b+i*coef, 1.49f+j*coef, 0), transform.rotation) as Transform).gameObject;
					GameObject e = Instantiate(empty, new Vector3(b+i*coef, 1.49f+j*coef, 0), transform.rotation) as GameObject;
					p.transform.DOScale(new Vector2(sprite_scale, sprite_scale), 0);
					_arrayOfShapes[i, j] = e;
					Moveable pl = new Moveable(p, i, j, MoveableType.PLAYER);
					Players.Add(pl);
					playfield[i, j] = '@';
					RunBreathSequence(p.transform, 1, UnityEngine.Random.Range(1f,2f));
				} else if(Levels.getInstace.levels_map[Global.getInstace.level][j][i] == '+') {
					GameObject p = (Instantiate(player, new Vector3(b+i*coef, 1.49f+j*coef, 0), transform.rotation) as Transform).gameObject;
					GameObject t = Instantiate(target, new Vector3(b+i*coef, 1.49f+j*coef, 0), transform.rotation) as GameObject;
					p.transform.DOScale(new Vector2(sprite_scale, sprite_scale), 0);
					t.transform.DOScale(new Vector2(sprite_scale, sprite_scale), 0);
					_arrayOfShapes[i, j] = t;
					Moveable pl = new Moveable(p, i, j, MoveableType.PLAYER);
					Players.Add(pl);
					playfield[i, j] = '+';
					RunBreathSequence(p.transform, 1, UnityEngine.Random.Range(1f,2f));

				} else if(Levels.getInstace.levels_map[Global.getInstace.level][j][i] == '$') {
					GameObject s = Instantiate(subject, new Vector3(b+i*coef, 1.49f+j*coef, 0), transform.rotation) as GameObject;
					GameObject e = Instantiate(empty, new Vector3(b+i*coef, 1.49f+j*coef, 0), transform.rotation) as GameObject;
					s.transform.DOScale(new Vector2(sprite_scale, sprite_scale), 0);
					_arrayOfShapes[i, j] = e;
					// Subjects are wrapped in Moveable like players but go into Items, which
					// FindActiveItem searches by coordinates.
					Moveable it = new Moveable(s, i, j, MoveableType.PLAYER);
					Items.Add(it);
					playfield[i, j] = '$';
					RunBreathSequence(s.transform, 1, UnityEngine.Random.Range(1f,2f));

				} else if(Levels.getInstace.levels_map[Global.getInstace.level][j][i] == '.') {
					GameObject t = Instantiate(target, new Vector3(b+i*coef, 1.49f+j*coef, 0), transform.rotation) as GameObject;
					t.transform.DOScale(new Vector2(sprite_scale, sprite_scale), 0);
					_arrayOfShapes[i, j] = t;
					playfield[i, j] = '.';

				} else if(Levels.getInstace.levels_map[Global.getInstace.level][j][i] == '*') {
					GameObject s = Instantiate(subject, new Vector3(b+i*coef, 1.49f+j*coef, 0), transform.rotation) as GameObject;
					GameObject t = Instantiate(target, new Vector3(b+i*coef, 1.49f+j*coef, 0), transform.rotation) as GameObject;
					s.transform.DOScale(new Vector2(sprite_scale, sprite_scale), 0);
					t.transform.DOScale(new Vector2(sprite_scale, sprite_scale), 0);
					_arrayOfShapes[i, j] = t;
					Moveable it = new Moveable(s, i, j, MoveableType.PLAYER);
					Items.Add(it);
					playfield[i, j] = '*';
					RunBreathSequence(s.transform, 1, UnityEngine.Random.Range(1f,2f));

				} else {

					GameObject e = Instantiate(empty, new Vector3(b+i*coef, 1.49f+j*coef, 0), transform.rotation) as GameObject;
					_arrayOfShapes[i, j] = e;
					playfield[i, j] = ' ';
				}
			}
		}

		
		
		// Cell (0,0) sits at x = b, so subtracting b puts each label at x = 0 and keeps its y.
		txtLevel.transform.position = new Vector2( _arrayOfShapes[0, 0].transform.position.x - b, txtLevel.transform.position.y);
		txtMoves.transform.position = new Vector2( _arrayOfShapes[0, 0].transform.position.x - b, txtMoves.transform.position.y);
		txtBestMoves.transform.position = new Vector2( _arrayOfShapes[0, 0].transform.position.x - b, txtBestMoves.transform.position.y);

		TextMesh level_text = (TextMesh) txtLevel.GetComponentInChildren(typeof(TextMesh));
		// Appends the 1-based level number to whatever text the label already shows.
		level_text.text+= (Global.getInstace.level+1).ToString();

		// Needs at least one '@' or '+' in the map; the first one found, scanning column by column
		// from the left, starts active.
		ActivePlayer = Players[0];
		Selector = Instantiate(selector_pref, ActivePlayer.go.transform.position, ActivePlayer.go.transform.rotation) as GameObject;
		Global.getInstace.isActiveBomb = false;
		// Refreshes the background particle effects every 0.41 s, starting after 2 s.
		InvokeRepeating("DoShapeEffect", 2f, 0.41f);

		RunBreathSequence(undo_button, 1, UnityEngine.Random.Range(1f,2f));
		RunBreathSequence(restart_button, 1, UnityEngine.Random.Range(1f,2f));
		// Direction 0 makes the bomb button pulse in scale only, with no rotation.
		RunBreathSequence(bomb_button, 0, UnityEngine.Random.Range(1f,2f));
	}



	/// <summary>
	/// Tweens the transform to a 25*d degree tilt and 0.9 scale over duration and plays it back and
	/// forth for 10000 loops.
	/// </summary>
	private void RunBreathSequence(Transform t, int d, float duration) {
		
		Sequence mySequence = DOTween.Sequence();
		mySequence.Append(t.DORotate(new Vector3(0f, 0f,  25f*d), duration));
		mySequence.Join(t.DOScale(new Vector3(0.9f, 0.9f, 0f), duration));
		mySequence.SetLoops(10000, LoopType.Yoyo);
	}

	private void UpdateBombNumber() {
		tBombNum.text = bomb_number.ToString();
	}

	/// <summary>
	/// Takes one bomb from the stock and spawns a copy at the bomb prefab's position, then sets the
	/// global flag that tells other code a bomb is being placed. With no bombs left it does
	/// nothing.
	/// </summary>
	public void createBomb() {
		if(bomb_number > 0) {
			Vector3 pos = new Vector3(bomb.transform.position.x, bomb.transform.position.y, 0);
			Quaternion rot = Quaternion.identity;
			// Kept so that activateBomb or destroyBomb can remove this copy later.
			tempBomb = Instantiate(bomb, pos, rot);
			Global.getInstace.isActiveBomb = true;
			bomb_number--;
			UpdateBombNumber();
		}
	}

	/// <summary>
	/// True only for a '#' cell off the outer ring; hard blocks and border walls are never blasted.
	/// The move methods depend on an unbroken border because they read one or two cells past the
	/// player directly.
	/// </summary>
	private bool isInternalWall(GameObject block, int x, int y) {
		if(x!=0 && y!=0 && x!=gridNum-1 && y!=gridNum-1 && playfield[x,y] == '#') {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Maps a world position to the nearest cell by measuring from cell (0,0) in steps of coef,
	/// with half a cell added so truncation rounds to nearest. With gridNum 10 (origin x -0.25,
	/// coef 0.55), pos.x 0.9 gives (0.9+0.275+0.25)/0.55 ≈ 2.59, so x is 2.
	/// </summary>
	private GameObject FindBlock(Vector2 pos, ref int x, ref int y) {
		
		x = (int)((pos.x + coef/2f - _arrayOfShapes[0,0].transform.position.x)/coef);
		y = (int)((pos.y + coef/2f - _arrayOfShapes[0,0].transform.position.y)/coef);

		return _arrayOfShapes[x,y];
	}

	private void PlaySound(AudioClip c) {
		if(Global.getInstace.isSoundOn) {
			playSound.clip = c;
			playSound.Play();
		}
	}

	/// <summary>
	/// The bomb copy currently being placed, set by createBomb.
	/// </summary>
	private UnityEngine.Object tempBomb;

	/// <summary>
	/// Called with the drop position of the held bomb. If it lands on an inner wall, it swaps the
	/// wall for an empty cell, plays the blast and records an undo entry. Otherwise nothing
	/// changes, and the bomb stays active.
	/// </summary>
	public void activateBomb(Vector2 pos) {

		int x = 0;
		int y = 0;
		GameObject block = FindBlock(pos, ref x, ref y);
		if(isInternalWall(block, x, y)) {
			Destroy(tempBomb);
			PlaySound(boomClip);
			// Recorded before the cell changes so that doUndo can rebuild a wall at (x, y) and
			// give the bomb back.
			AddUndo(x, y);
			GameObject e = Instantiate(empty, new Vector3(block.transform.position.x, block.transform.position.y, 0), transform.rotation) as GameObject;
			_arrayOfShapes[x, y] = e;
			playfield[x, y] = ' ';
			// Destroy is deferred to the end of the frame, so block's position can still be read
			// on the next line.
			Destroy(block);
			GameObject boom = Instantiate(explosition, new Vector3(block.transform.position.x, block.transform.position.y, 0), transform.rotation) as GameObject;
			Destroy(boom, 0.5f);
			Global.getInstace.isActiveBomb = false;
		}
	}

	/// <summary>
	/// Cancels placement: removes the held copy, clears the flag and returns the bomb taken by
	/// createBomb.
	/// </summary>
	public void destroyBomb() {
		Destroy(tempBomb);
		Global.getInstace.isActiveBomb = false;
		bomb_number++;
		UpdateBombNumber();
	}

	

	/// <summary>
	/// Syncs ActivePlayer with the active_player transform set from elsewhere, and jumps the
	/// selector to it at once. If no Moveable in Players owns that transform, nothing changes.
	/// </summary>
	public void FindActivePlayer() {
		

		if(active_player != ActivePlayer.go.transform) {
			
			foreach(Moveable m in Players) {
				if(m.go.transform == active_player) {
					ActivePlayer = m;
					Selector.transform.position = active_player.position;
					break;
				}
			}
			

		}
	}

	/// <summary>
	/// Linear search for the subject at (x, y); if none matches, ActiveItem keeps its previous
	/// value.
	/// </summary>
	private void FindActiveItem(int x, int y) {
		foreach(Moveable m in Items) {
			if(m.x == x && m.y == y) {
				ActiveItem = m;
				break;
			}
		}
	}

	/// <summary>
	/// Waits so the win sound can play, then switches to the "win" scene.
	/// </summary>
	private IEnumerator WaitAndWinSequence(float waitTime) {
		yield return new WaitForSeconds(waitTime);
  
		//action after wait
		Application.LoadLevel("win");
		
	}

	

	/// <summary>
	/// Runs after every move attempt, blocked or not: checks for a win, then clears NextMove so the
	/// same direction is not applied again next frame.
	/// </summary>
	private void GeneralActions() {
		if(isWin()) {
			PlaySound(winClip);
			StartCoroutine(WaitAndWinSequence(1));
		}
		Global.getInstace.NextMove = MoveDirection.NONE;
	}

	/// <summary>
	/// Applies at most one queued move per frame; each state change lands at once, while sprite
	/// motion is left to the one-second tweens.
	/// </summary>
	void Update () {
		

		switch(Global.getInstace.NextMove) {
			case MoveDirection.UP: 
				MoveUp();
				GeneralActions();
				break;
			case MoveDirection.DOWN: 
				MoveDown();
				GeneralActions();
				break;
			case MoveDirection.LEFT: 
				MoveLeft();
				GeneralActions();
				break;
			case MoveDirection.RIGHT: 
				MoveRight();
				GeneralActions();
				break;
		}

		// Escape leaves the level for the "NewLevels" scene.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("NewLevels");
		}
		
	}

	/// <summary>
	/// A level is won once no '.' or '+' remains, meaning every target holds a subject ('*'). A map
	/// with no targets counts as won at the first move attempt.
	/// </summary>
	private bool isWin() {
		for (int i = 0; i <= gridNum-1; i++) {
			for (int j = 0; j <= gridNum-1; j++) {
				if(playfield[i,j] == '.' || playfield[i,j] == '+') {
					return false;
				}
			}
		}
		return true;
	}

	// data structure for undo functional
	public class UndoAction {
		/// <summary>
		/// For a blast entry, x_player and y_player hold the blasted cell and all other fields stay
		/// unset.
		/// </summary>
		public Moveable player;
		public Moveable item;
		public int x_player;
		public int y_player;
		public int x_item;
		public int y_item;
		public ActionType type;
		public MoveDirection direct;
		/// <summary>
		/// The character of the cell the mover entered: the player's new cell on a step, or the
		/// cell beyond the subject on a push.
		/// </summary>
		public char next;
		/// <summary>
		/// The player's starting cell character, '@' or '+'.
		/// </summary>
		public char c_player;
		/// <summary>
		/// The subject's starting cell character, '$' or '*', on a push.
		/// </summary>
		public char c_item;
		

		/// <summary>
		/// Step with no subject; the player's position is captured before the move updates it.
		/// </summary>
		public UndoAction(Moveable pl, int xPlayer, int yPlayer, MoveDirection d, char n, char p) {
			
			player = pl;
			item = null;
			x_player = xPlayer;
			y_player = yPlayer;
			direct = d;
			type = ActionType.MOVEMENT;
			next = n;
			c_player = p;
		}

		/// <summary>
		/// Push entry; both positions are taken before the move changes them.
		/// </summary>
		public UndoAction(Moveable pl, Moveable it, int xPlayer, int yPlayer, int xItem, int yItem, MoveDirection d, char n, char p, char i) {
			player = pl;
			item = it;
			x_player = xPlayer;
			y_player = yPlayer;
			x_item = xItem;
			y_item = yItem;
			direct = d;
			type = ActionType.MOVEMENT;
			next = n;
			c_player = p;
			c_item = i;
		}

		/// <summary>
		/// Blast entry for the wall at (xx, yy).
		/// </summary>
		public UndoAction(int xx, int yy) {
			x_player = xx;
			y_player = yy;
			type = ActionType.EXPLOSITION;
		}
	}

	// class defines state of player and items such as position, type and GameObject
	public class Moveable {
		/// <summary>
		/// The sprite that tweens on moves and undo.
		/// </summary>
		public GameObject go;
		/// <summary>
		/// Grid column and row; the move methods and doUndo keep them equal to the matching
		/// playfield cell.
		/// </summary>
		public int x;
		public int y;
		public MoveableType type;

		public Moveable(GameObject p, int i, int j, MoveableType t) {
			go = p;
			x = i;
			y = j;
			type = t;
		}
	}

	// Active Players List
	public List <Moveable> Players;
	// Active Items List
	public List <Moveable> Items;
	// Actions stack 
	public LiteStack <UndoAction> Undo;

	/// <summary>
	/// Records a blast; it is the only AddUndo overload that leaves the move counter alone.
	/// </summary>
	private void AddUndo(int x, int y) {
		UndoAction next = new UndoAction(x, y);
		Undo.Push(next);
	}

	/// <summary>
	/// Must be called before playfield or any coordinate changes, since it snapshots the current
	/// positions; n, p and i are the characters beyond the subject, under the player and under the
	/// subject.
	/// </summary>
	private void AddUndo(Moveable player, Moveable item, MoveDirection dir, char n, char p, char i) {
		UndoAction next = new UndoAction(player, item, player.x, player.y, item.x, item.y, dir, n, p, i);
		Undo.Push(next);

		TextMesh level_moves = (TextMesh)txtMoves.GetComponentInChildren(typeof(TextMesh));
		moves++;
		level_moves.text = "Moves:" + moves.ToString();
	}

	/// <summary>
	/// Same as the push overload with no subject: n is the target cell's character and p the
	/// player's current one.
	/// </summary>
	private void AddUndo(Moveable player, MoveDirection dir, char n, char p) {
		UndoAction next = new UndoAction(player, player.x, player.y, dir, n, p);
		Undo.Push(next);

		TextMesh level_moves = (TextMesh)txtMoves.GetComponentInChildren(typeof(TextMesh));
		moves++;
		level_moves.text = "Moves:" + moves.ToString();
	}

	/// <summary>
	/// Undo does nothing on an empty history. A move or push sends the pieces back and restores the
	/// saved cells; a blast rebuilds the wall and gives the bomb back.
	/// </summary>
	public void doUndo() {
		// The stack is last in, first out, so repeated undos rewind moves and blasts in reverse
		// order.
		if(Undo.Count > 0) {
			UndoAction lastAction = Undo.Pop();
			if(lastAction.type == ActionType.MOVEMENT) {
				GameObject t2 = _arrayOfShapes[lastAction.x_player, lastAction.y_player];
				// The player and selector tween back to the floor object at the saved cell.
				lastAction.player.go.rigidbody2D.DOMove(new Vector2(t2.transform.position.x, t2.transform.position.y), 1, false);
				Selector.rigidbody2D.DOMove(new Vector2(t2.transform.position.x, t2.transform.position.y), 1, false);
				// Step undo: the cell the player entered gets back next, and its old cell gets
				// back c_player.
				if(lastAction.item == null) {
					playfield[lastAction.player.x, lastAction.player.y] = lastAction.next;
					playfield[lastAction.x_player, lastAction.y_player] = lastAction.c_player;
				} else {
					GameObject t1 = _arrayOfShapes[lastAction.x_item, lastAction.y_item];
					lastAction.item.go.rigidbody2D.DOMove(new Vector2(t1.transform.position.x, t1.transform.position.y), 1, false);
					// The player stands on the crate's old cell, so c_item is written there last.
					playfield[lastAction.item.x, lastAction.item.y] = lastAction.next;
					playfield[lastAction.x_player, lastAction.y_player] = lastAction.c_player;
					playfield[lastAction.x_item, lastAction.y_item] = lastAction.c_item;
					lastAction.item.x = lastAction.x_item;
					lastAction.item.y = lastAction.y_item;
				}
				lastAction.player.x = lastAction.x_player;
				lastAction.player.y = lastAction.y_player;
			} else {
				// Blast undo: the empty cell placed by activateBomb is swapped for a new wall,
				// restoring '#' in both grids.
				GameObject cell = _arrayOfShapes[lastAction.x_player, lastAction.y_player];
				GameObject sprite = Instantiate(block, new Vector3(cell.transform.position.x, cell.transform.position.y, 0), transform.rotation) as GameObject;
				sprite.transform.DOScale(new Vector2(sprite_scale, sprite_scale), 1);
				Destroy(cell);
				_arrayOfShapes[lastAction.x_player, lastAction.y_player] = sprite;
				playfield[lastAction.x_player, lastAction.y_player] = '#';
				// Returns the bomb spent on the blast; unlike destroyBomb, this is not tied to a
				// held bomb copy.
				bomb_number++;
				UpdateBombNumber();
			}
		}
	}

	/// <summary>
	/// Moves toward lower row numbers, which sit lower on screen. A '$' or '*' in the way is pushed
	/// one cell if the cell beyond is ' ' or '.'. The player steps straight into ' ' or '.'. Any
	/// other character, such as '#', '%' or another player, leaves everything as it is.
	/// </summary>
	private void MoveDown() {
		GameObject shape2;
		GameObject shape1;

		// Characters with no case here, such as '%', fall out of the switch and block the move.
		switch(playfield[ActivePlayer.x, ActivePlayer.y-1]) {
			case '#': 
			case '+': 
			case '@': 
				break;
			
			// Push: ActiveItem is looked up first so that its coordinates and sprite move with the
			// player.
			case '$': case '*' :
				FindActiveItem(ActivePlayer.x, ActivePlayer.y-1);
				// The subject only slides into ' ' or '.'; a wall, another subject or a player
				// behind it blocks the push.
				switch(playfield[ActivePlayer.x, ActivePlayer.y-2]) {
					case '#': 
					case '$': 
					case '*': 
					case '+': 
					case '@': 
					break;

				case '.': 
					shape1 = _arrayOfShapes[ActivePlayer.x, ActivePlayer.y-2];
					shape2 = _arrayOfShapes[ActivePlayer.x, ActivePlayer.y-1];
					// Snapshot taken while ActivePlayer still holds its old coordinates, which
					// every index below also uses.
					AddUndo(ActivePlayer, ActiveItem, MoveDirection.DOWN, playfield[ActivePlayer.x, ActivePlayer.y-2], playfield[ActivePlayer.x, ActivePlayer.y], playfield[ActivePlayer.x, ActivePlayer.y-1]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					ActiveItem.go.rigidbody2D.DOMove(new Vector2(shape1.transform.position.x, shape1.transform.position.y), 1, false);
					Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					// The subject's new cell becomes '*' here, because it is a target; in the ' '
					// case below it becomes '$'.
					playfield[ActivePlayer.x, ActivePlayer.y-2] = '*';

					// The player enters the subject's old cell: '$' was plain floor, so it becomes
					// '@', and '*' was a target, so it becomes '+'.
					if( playfield[ActivePlayer.x, ActivePlayer.y-1] == '$') {
						playfield[ActivePlayer.x, ActivePlayer.y-1] = '@';
					} else {
						playfield[ActivePlayer.x, ActivePlayer.y-1] = '+';
					}
					
					// The vacated cell drops the player: '+' turns back into '.', '@' into ' '.
					if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
						playfield[ActivePlayer.x, ActivePlayer.y] = '.';
					} else {
						playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
					}
					// Coordinates change last, after every playfield write that uses the old
					// position.
					ActivePlayer.y-=1;
					ActiveItem.y-=1;
					break;
					case ' ':
					shape1 = _arrayOfShapes[ActivePlayer.x, ActivePlayer.y-2];
					shape2 = _arrayOfShapes[ActivePlayer.x, ActivePlayer.y-1];
					AddUndo(ActivePlayer, ActiveItem, MoveDirection.DOWN, playfield[ActivePlayer.x, ActivePlayer.y-2], playfield[ActivePlayer.x, ActivePlayer.y], playfield[ActivePlayer.x, ActivePlayer.y-1]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					ActiveItem.go.rigidbody2D.DOMove(new Vector2(shape1.transform.position.x, shape1.transform.position.y), 1, false);
					Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					playfield[ActivePlayer.x, ActivePlayer.y-2] = '$';
					if( playfield[ActivePlayer.x, ActivePlayer.y-1] == '$') {
						playfield[ActivePlayer.x, ActivePlayer.y-1] = '@';
					} else {
						playfield[ActivePlayer.x, ActivePlayer.y-1] = '+';
					}
					if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
						playfield[ActivePlayer.x, ActivePlayer.y] = '.';
					} else {
						playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
					}
					ActivePlayer.y-=1;
					ActiveItem.y-=1;
					break;
				}
			
				break;

			// Plain step onto a target; the player's new cell becomes '+'.
			case '.': 
				shape2 = _arrayOfShapes[ActivePlayer.x, ActivePlayer.y-1];
				AddUndo(ActivePlayer, MoveDirection.DOWN, playfield[ActivePlayer.x, ActivePlayer.y-1], playfield[ActivePlayer.x, ActivePlayer.y]);
				ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				playfield[ActivePlayer.x, ActivePlayer.y-1] = '+';
				if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
					playfield[ActivePlayer.x, ActivePlayer.y] = '.';
				} else {
					playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
				}
				ActivePlayer.y-=1;
				break;
			// Plain step onto empty floor; the player's new cell becomes '@'.
			case ' ': 
				shape2 = _arrayOfShapes[ActivePlayer.x, ActivePlayer.y-1];
				AddUndo(ActivePlayer, MoveDirection.DOWN, playfield[ActivePlayer.x, ActivePlayer.y-1], playfield[ActivePlayer.x, ActivePlayer.y]);
				ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				playfield[ActivePlayer.x, ActivePlayer.y-1] = '@';
				if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
					playfield[ActivePlayer.x, ActivePlayer.y] = '.';
				} else {
					playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
				}
				ActivePlayer.y-=1;
				break;
		}
	}

	/// <summary>
	/// Mirror of MoveDown toward higher row numbers (y+1 and y+2), with the same blocking, push and
	/// undo rules.
	/// </summary>
	private void MoveUp() {

		GameObject shape2;
		GameObject shape1;

		// '%' and other characters without a case block the move, as in MoveDown.
		switch(playfield[ActivePlayer.x, ActivePlayer.y+1]) {
			case '#': 
			case '+': 
			case '@': 
				break;
			case '$': case '*':
				FindActiveItem(ActivePlayer.x, ActivePlayer.y+1);
				switch(playfield[ActivePlayer.x, ActivePlayer.y+2]) {
					case '#': 
					case '$': 
					case '*': 
					case '+': 
					case '@': 
					break;

					case '.': 
					shape1 = _arrayOfShapes[ActivePlayer.x, ActivePlayer.y+2];
					shape2 = _arrayOfShapes[ActivePlayer.x, ActivePlayer.y+1];
					// Recorded before the writes below; doUndo relies on the pre-move coordinates
					// stored here.
					AddUndo(ActivePlayer, ActiveItem, MoveDirection.UP, playfield[ActivePlayer.x, ActivePlayer.y+2], playfield[ActivePlayer.x, ActivePlayer.y], playfield[ActivePlayer.x, ActivePlayer.y+1]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					ActiveItem.go.rigidbody2D.DOMove(new Vector2(shape1.transform.position.x, shape1.transform.position.y), 1, false);
					playfield[ActivePlayer.x, ActivePlayer.y+2] = '*';

					if( playfield[ActivePlayer.x, ActivePlayer.y+1] == '$') {
						playfield[ActivePlayer.x, ActivePlayer.y+1] = '@';
					} else {
						playfield[ActivePlayer.x, ActivePlayer.y+1] = '+';
					}
					
					if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
						playfield[ActivePlayer.x, ActivePlayer.y] = '.';
					} else {
						playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
					}
					ActivePlayer.y+=1;
					ActiveItem.y+=1;
					break;
					case ' ':
					shape1 = _arrayOfShapes[ActivePlayer.x, ActivePlayer.y+2];
					shape2 = _arrayOfShapes[ActivePlayer.x, ActivePlayer.y+1];
					AddUndo(ActivePlayer, ActiveItem, MoveDirection.UP, playfield[ActivePlayer.x, ActivePlayer.y+2], playfield[ActivePlayer.x, ActivePlayer.y], playfield[ActivePlayer.x, ActivePlayer.y+1]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					ActiveItem.go.rigidbody2D.DOMove(new Vector2(shape1.transform.position.x, shape1.transform.position.y), 1, false);
					playfield[ActivePlayer.x, ActivePlayer.y+2] = '$';
					if( playfield[ActivePlayer.x, ActivePlayer.y+1] == '$') {
						playfield[ActivePlayer.x, ActivePlayer.y+1] = '@';
					} else {
						playfield[ActivePlayer.x, ActivePlayer.y+1] = '+';
					}
					if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
						playfield[ActivePlayer.x, ActivePlayer.y] = '.';
					} else {
						playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
					}
					ActivePlayer.y+=1;
					ActiveItem.y+=1;
					break;
				}
				
				break;
			case '.': 
				shape2 = _arrayOfShapes[ActivePlayer.x, ActivePlayer.y+1];
				AddUndo(ActivePlayer, MoveDirection.UP, playfield[ActivePlayer.x, ActivePlayer.y+1], playfield[ActivePlayer.x, ActivePlayer.y]);
				ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				playfield[ActivePlayer.x, ActivePlayer.y+1] = '+';
				if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
					playfield[ActivePlayer.x, ActivePlayer.y] = '.';
				} else {
					playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
				}
				ActivePlayer.y+=1;
				break;
			case ' ': 
				shape2 = _arrayOfShapes[ActivePlayer.x, ActivePlayer.y+1];
				AddUndo(ActivePlayer, MoveDirection.UP, playfield[ActivePlayer.x, ActivePlayer.y+1], playfield[ActivePlayer.x, ActivePlayer.y]);
				ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				playfield[ActivePlayer.x, ActivePlayer.y+1] = '@';
				if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
					playfield[ActivePlayer.x, ActivePlayer.y] = '.';
				} else {
					playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
				}
				ActivePlayer.y+=1;
				break;
		}
	}

	/// <summary>
	/// Mirror of MoveDown along columns toward x-1 and x-2, with the same blocking, push and undo
	/// rules.
	/// </summary>
	private void MoveLeft() {

		GameObject shape2;
		GameObject shape1;

		// '%' and other characters without a case block the move.
		switch(playfield[ActivePlayer.x-1, ActivePlayer.y]) {
			case '#': 
			case '+': 
			case '@': 
				break;
			case '$': case '*':
				FindActiveItem(ActivePlayer.x-1, ActivePlayer.y);
				switch(playfield[ActivePlayer.x-2, ActivePlayer.y]) {
					case '#': 
					case '$': 
					case '*': 
					case '+': 
					case '@': 
					break;

				case '.': 
					shape1 = _arrayOfShapes[ActivePlayer.x-2, ActivePlayer.y];
					shape2 = _arrayOfShapes[ActivePlayer.x-1, ActivePlayer.y];
					// Snapshot is taken while the player's x is still the pre-move column.
					AddUndo(ActivePlayer, ActiveItem, MoveDirection.LEFT, playfield[ActivePlayer.x-2, ActivePlayer.y], playfield[ActivePlayer.x, ActivePlayer.y], playfield[ActivePlayer.x-1, ActivePlayer.y]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					ActiveItem.go.rigidbody2D.DOMove(new Vector2(shape1.transform.position.x, shape1.transform.position.y), 1, false);
					playfield[ActivePlayer.x-2, ActivePlayer.y] = '*';
					if( playfield[ActivePlayer.x-1, ActivePlayer.y] == '$') {
						playfield[ActivePlayer.x-1, ActivePlayer.y] = '@';
					} else {
						playfield[ActivePlayer.x-1, ActivePlayer.y] = '+';
					}
					

					if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
						playfield[ActivePlayer.x, ActivePlayer.y] = '.';
					} else {
						playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
					}
					ActivePlayer.x-=1;
					ActiveItem.x-=1;
					break;
				case ' ':
					shape1 = _arrayOfShapes[ActivePlayer.x-2, ActivePlayer.y];
					shape2 = _arrayOfShapes[ActivePlayer.x-1, ActivePlayer.y];
					AddUndo(ActivePlayer, ActiveItem, MoveDirection.LEFT, playfield[ActivePlayer.x-2, ActivePlayer.y], playfield[ActivePlayer.x, ActivePlayer.y], playfield[ActivePlayer.x-1, ActivePlayer.y]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					ActiveItem.go.rigidbody2D.DOMove(new Vector2(shape1.transform.position.x, shape1.transform.position.y), 1, false);
					playfield[ActivePlayer.x-2, ActivePlayer.y] = '$';
					if( playfield[ActivePlayer.x-1, ActivePlayer.y] == '$') {
						playfield[ActivePlayer.x-1, ActivePlayer.y] = '@';
					} else {
						playfield[ActivePlayer.x-1, ActivePlayer.y] = '+';
					}
					if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
						playfield[ActivePlayer.x, ActivePlayer.y] = '.';
					} else {
						playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
					}
					ActivePlayer.x-=1;
					ActiveItem.x-=1;
					break;
				}
				break;
			case '.': 
				shape2 = _arrayOfShapes[ActivePlayer.x-1, ActivePlayer.y];
				AddUndo(ActivePlayer, MoveDirection.LEFT, playfield[ActivePlayer.x-1, ActivePlayer.y], playfield[ActivePlayer.x, ActivePlayer.y]);
				ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				playfield[ActivePlayer.x-1, ActivePlayer.y] = '+';
				if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
					playfield[ActivePlayer.x, ActivePlayer.y] = '.';
				} else {
					playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
				}
				ActivePlayer.x-=1;
				break;
			case ' ': 
				shape2 = _arrayOfShapes[ActivePlayer.x-1, ActivePlayer.y];
				AddUndo(ActivePlayer, MoveDirection.LEFT, playfield[ActivePlayer.x-1, ActivePlayer.y], playfield[ActivePlayer.x, ActivePlayer.y]);
				ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				playfield[ActivePlayer.x-1, ActivePlayer.y] = '@';
				if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
					playfield[ActivePlayer.x, ActivePlayer.y] = '.';
				} else {
					playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
				}
				ActivePlayer.x-=1;
				break;
		}
	}

	/// <summary>
	/// Mirror of MoveLeft toward x+1 and x+2, with the same blocking, push and undo rules.
	/// </summary>
	private void MoveRight() {

		GameObject shape2;
		GameObject shape1;

		// '%' and other characters without a case block the move.
		switch(playfield[ActivePlayer.x+1, ActivePlayer.y]) {
			case '#': 
			case '+': 
			case '@': 
				break;
			case '$': case '*':
				FindActiveItem(ActivePlayer.x+1, ActivePlayer.y);
				switch(playfield[ActivePlayer.x+2, ActivePlayer.y]) {
					case '#': 
					case '$': 
					case '*': 
					case '+': 
					case '@': 
					break;

					case '.': 
					shape1 = _arrayOfShapes[ActivePlayer.x+2, ActivePlayer.y];
					shape2 = _arrayOfShapes[ActivePlayer.x+1, ActivePlayer.y];
					// Snapshot is taken before the playfield writes and the x increments below.
					AddUndo(ActivePlayer, ActiveItem, MoveDirection.RIGHT, playfield[ActivePlayer.x+2, ActivePlayer.y], playfield[ActivePlayer.x, ActivePlayer.y], playfield[ActivePlayer.x+1, ActivePlayer.y]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					ActiveItem.go.rigidbody2D.DOMove(new Vector2(shape1.transform.position.x, shape1.transform.position.y), 1, false);
					playfield[ActivePlayer.x+2, ActivePlayer.y] = '*';
					if( playfield[ActivePlayer.x+1, ActivePlayer.y] == '$') {
						playfield[ActivePlayer.x+1, ActivePlayer.y] = '@';
					} else {
						playfield[ActivePlayer.x+1, ActivePlayer.y] = '+';
					}
					

					if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
						playfield[ActivePlayer.x, ActivePlayer.y] = '.';
					} else {
						playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
					}
					ActivePlayer.x+=1;
					ActiveItem.x+=1;
					break;
					case ' ':
					shape1 = _arrayOfShapes[ActivePlayer.x+2, ActivePlayer.y];
					shape2 = _arrayOfShapes[ActivePlayer.x+1, ActivePlayer.y];
					AddUndo(ActivePlayer, ActiveItem, MoveDirection.RIGHT, playfield[ActivePlayer.x+2, ActivePlayer.y], playfield[ActivePlayer.x, ActivePlayer.y], playfield[ActivePlayer.x+1, ActivePlayer.y]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
					ActiveItem.go.rigidbody2D.DOMove(new Vector2(shape1.transform.position.x, shape1.transform.position.y), 1, false);
					playfield[ActivePlayer.x+2, ActivePlayer.y] = '$';
					if( playfield[ActivePlayer.x+1, ActivePlayer.y] == '$') {
						playfield[ActivePlayer.x+1, ActivePlayer.y] = '@';
					} else {
						playfield[ActivePlayer.x+1, ActivePlayer.y] = '+';
					}
					if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
						playfield[ActivePlayer.x, ActivePlayer.y] = '.';
					} else {
						playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
					}
					ActivePlayer.x+=1;
					ActiveItem.x+=1;
					break;
				}
				break;
			case '.': 
				shape2 = _arrayOfShapes[ActivePlayer.x+1, ActivePlayer.y];
				AddUndo(ActivePlayer, MoveDirection.RIGHT, playfield[ActivePlayer.x+1, ActivePlayer.y], playfield[ActivePlayer.x, ActivePlayer.y]);
				ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				playfield[ActivePlayer.x+1, ActivePlayer.y] = '+';
				if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
					playfield[ActivePlayer.x, ActivePlayer.y] = '.';
				} else {
					playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
				}
				ActivePlayer.x+=1;
				break;
			case ' ': 
				shape2 = _arrayOfShapes[ActivePlayer.x+1, ActivePlayer.y];
				AddUndo(ActivePlayer, MoveDirection.RIGHT, playfield[ActivePlayer.x+1, ActivePlayer.y], playfield[ActivePlayer.x, ActivePlayer.y]);
				ActivePlayer.go.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				Selector.rigidbody2D.DOMove(new Vector2(shape2.transform.position.x, shape2.transform.position.y), 1, false);
				playfield[ActivePlayer.x+1, ActivePlayer.y] = '@';
				if( playfield[ActivePlayer.x, ActivePlayer.y] == '+') {
					playfield[ActivePlayer.x, ActivePlayer.y] = '.';
				} else {
					playfield[ActivePlayer.x, ActivePlayer.y] = ' ';
				}
				ActivePlayer.x+=1;
				break;
		}
	}

	/// <summary>
	/// Swaps two entries of cells, using each object's world position truncated to whole numbers as
	/// the index; e.g. a position of (2.7, 1.2) picks cell [2, 1].
	/// </summary>
	void DoSwapTile(GameObject a, GameObject b, ref GameObject[,] cells) {
		var target = cells[(int)a.transform.position.x, (int)a.transform.position.y];
		cells[(int)a.transform.position.x, (int)a.transform.position.y] = cells[(int)b.transform.position.x, (int)b.transform.position.y];
		cells[(int)b.transform.position.x, (int)b.transform.position.y] = target;
	}

	/// <summary>
	/// Called by InvokeRepeating from Start; it replaces the previous three particle effects with
	/// three new ones.
	/// </summary>
	void DoShapeEffect()
	{
		// destroy current effects
		foreach (GameObject go in _currentParticleEffets)
		{
			Destroy(go);
		}
		_currentParticleEffets.Clear();

		
		// add new effects
		for (int i = 0; i <= 2; i++)
		{
			// Random.Range with int bounds excludes the maximum, so x and y are whole world units
			// from 0 to gridNum-1, not cell centres; z is -1 and the rotation components are given
			// directly.
			_currentParticleEffets.Add(Instantiate(_particleEffect, new Vector3(UnityEngine.Random.Range(0,_arrayOfShapes.GetUpperBound(0) + 1),
			                                                       UnityEngine.Random.Range(0,_arrayOfShapes.GetUpperBound(1) + 1),
			                                                       -1.0f),
			                                       new Quaternion(0, 0, UnityEngine.Random.Range(0.0f, 1000f), 100.0f)) as GameObject);
		}
	}
}
