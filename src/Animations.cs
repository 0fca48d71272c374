/*
 * Builds a grid puzzle from a text map and plays it back as a scripted demo. Start parses the map
 * into a char grid (playfield), a floor object per cell (_arrayOfShapes) and Moveable wrappers for
 * players and pushable items, then schedules particle effects and DoScenario. Each Move method
 * checks playfield around ActivePlayer and pushes an undo record first. It then starts DOTween
 * moves and rewrites the chars and Moveable indices at once, without waiting for the tweens. A
 * bomb turns an interior wall into open floor, and doUndo pops the LiteStack to put back chars,
 * indices and walls.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Animations : MonoBehaviour {

	/// <summary>
	/// Prefabs: block is cloned for every wall cell and for walls rebuilt by undo; subject is
	/// cloned for every pushable item.
	/// </summary>
	public GameObject block,subject;
	/// <summary>
	/// Prefab for player pieces; Start switches off the Player script and BoxCollider2D on each
	/// clone.
	/// </summary>
	public Transform player;
	/// <summary>
	/// target and empty are floor tiles placed under targets and open cells. bomb is cloned by
	/// createBomb, and its own position is where each new bomb appears. explosition is the
	/// short-lived blast shown by activateBomb.
	/// </summary>
	public GameObject target,empty,bomb,explosition;
	/// <summary>
	/// Label that UpdateBombNumber rewrites with bomb_number after every change to the count.
	/// </summary>
	public Text tBombNum;
	public GameObject item_on_target;
	//Array che rappresenta il campo di gioco
	public GameObject[,] _arrayOfShapes;
	/// <summary>
	/// Char model of the board that every move and the win check read: '#' wall, '@' player, '+'
	/// player on target, '$' item, '.' target, '*' item on target, ' ' open floor. It is indexed
	/// [column, map row], like _arrayOfShapes.
	/// </summary>
	public char[,] playfield;
	/// <summary>
	/// Side length of the square map, read from the last string of the level.
	/// </summary>
	private int gridNum;
	//area player
	public Transform active_player;
	/// <summary>
	/// Player that the Move methods act on; Start sets it to the first player found in the map.
	/// </summary>
	public Moveable ActivePlayer;
	/// <summary>
	/// Item about to be pushed, set by FindActiveItem just before a push; it keeps its old value if
	/// no item matches.
	/// </summary>
	public Moveable ActiveItem;
	//area bonus bombs
	private int bomb_number;
	//pulsanti area
	public Transform undo_button;
	/// <summary>
	/// These button transforms only get the looping breath animation from Start.
	/// </summary>
	public Transform restart_button;
	public Transform bomb_button;
	//area effetto
	public GameObject selector_pref;
	/// <summary>
	/// Marker that every move and undo slides along with the moving player.
	/// </summary>
	private GameObject Selector;
	/// <summary>
	/// Prefab spawned three at a time by DoShapeEffect.
	/// </summary>
	public GameObject _particleEffect;
	//area effetti speciali (shape)
	private ArrayList _currentParticleEffets = new ArrayList();
	/// <summary>
	/// Scale given to tiles and pieces: 11 divided by the grid size.
	/// </summary>
	private float sprite_scale;
	//array di player e di ognuno di essi si tiene traccia la posizione
	public List<Moveable> Players;
	/// <summary>
	/// Items are looked up here by grid position when a push starts.
	/// </summary>
	public List<Moveable> Items;
	//array undo with stack
	public LiteStack<UndoAction> Undo;
	//caricamento mappa
	//####### -> definizione della mappa
	//###@## -> @ definizione del player
	//###$## -> $ definizione degli oggetti spostabili
	//###.## -> . definizione dei container
	//####### fine map
	//1 -> numero di bombe disponibili
	//6 -> numero di caselle per riga e per colonna
	public List<List<string>> levels_map = new List<List<string>>{
		new List<string>{"######",
						 "###@##",
						 "###$##",
						 "######",
						 "###.##",
						 "######",
						 "1",
						 "6"}
	};
	/// <summary>
	/// Latest bomb made by createBomb; activateBomb and destroyBomb remove it.
	/// </summary>
	private Object tempBomb;
	// Use this for initialization
	void Start () {
		// Start runs once: clear any pending move, then read the level chosen by
		// Global.getInstace.AnimationScenario.
		Global.getInstace.NextMove = MoveDirection.NONE;
		// The grid size is the first char of the level's last string minus 48, the code of '0', so
		// "6" gives 6 and only one digit is read. In the one level shown the list has 8 strings,
		// and index 7 holds "6".
		gridNum = (levels_map[Global.getInstace.AnimationScenario][levels_map[Global.getInstace.AnimationScenario].Count-1][0]-48);
		
		// Inserimento dei blocchi che costituiscono il percorso di gioco
		_arrayOfShapes = new GameObject[gridNum, gridNum];
		// Both grids are square, and the loop below gives every cell both a char and a floor
		// object.
		playfield = new char[gridNum, gridNum];
		Players = new List<Moveable>();
		Items = new List<Moveable>();
		Undo = new LiteStack<UndoAction>();
		
		// For 6 cells, sprite_scale is 11/6 ≈ 1.83 and sprite_width, the step between cell
		// centres, is 5.5/6 ≈ 0.92. Column 3 then sits at x = -0.1 + 3 × 0.92 ≈ 2.65.
		sprite_scale = 11.0f / gridNum;
		float sprite_width = (5.5f / gridNum);
		
		// x walks the chars of each string and y walks the strings. Map row 0 is therefore placed
		// lowest on screen and a larger y is higher up, which is why MoveUp adds 1 to y.
		for(int x=0;x<=gridNum-1;x++){
			for(int y=0;y<=gridNum-1;y++){
				// Walls are the only tiles that grow to size over one second; every other tile and
				// piece is scaled at once with a zero duration.
				if(levels_map[Global.getInstace.AnimationScenario][y][x]=='#'){//1
					GameObject shape = Instantiate(block, new Vector3(-0.1f+(x*sprite_width), 1.49f+(y*sprite_width),0), transform.rotation) as GameObject;
					shape.transform.DOScale(new Vector2(sprite_scale,sprite_scale), 1.0f);
					_arrayOfShapes[x,y] = shape;
					playfield[x,y] = '#';
				}else if(levels_map[Global.getInstace.AnimationScenario][y][x]=='@'){//3
					// A player cell gets a player object plus an empty floor tile under it;
					// _arrayOfShapes keeps the floor tile, and later moves aim at its position.
					GameObject shape = (Instantiate(player, new Vector3(-0.1f+(x*sprite_width), 1.49f+(y*sprite_width),0), transform.rotation) as Transform).gameObject;
					GameObject empty_shape = Instantiate(empty, new Vector3(-0.1f+(x*sprite_width), 1.49f+(y*sprite_width),0), transform.rotation) as GameObject;
					//rimozione dello scrip per lo spostamento player
					shape.GetComponent<Player>().enabled = false;
					// The collider is switched off too, and the piece is moved by this class
					// through its rigidbody.
					shape.GetComponent<BoxCollider2D>().enabled = false;
					shape.transform.DOScale(new Vector2(sprite_scale,sprite_scale), 0.0f);
					_arrayOfShapes[x,y] = empty_shape;
					Moveable temp_player = new Moveable(shape,x,y,MoveableType.PLAYER);
					Players.Add(temp_player);
					playfield[x,y] = '@';
					//run scale/rotate sequence
					RunBreathSequence(shape.transform, 1, Random.Range(1.0f,2.0f));
				}else if(levels_map[Global.getInstace.AnimationScenario][y][x]=='+'){//4
					// '+' is a player standing on a target. It gets the same setup as '@', but the
					// tile kept under it is a target, so the target stays once the player leaves.
					GameObject shape = (Instantiate(player, new Vector3(-0.1f+(x*sprite_width), 1.49f+(y*sprite_width),0), transform.rotation) as Transform).gameObject;
					GameObject target_shape = Instantiate(target, new Vector3(-0.1f+(x*sprite_width), 1.49f+(y*sprite_width),0), transform.rotation) as GameObject;
					//rimozione dello scrip per lo spostamento player
					shape.GetComponent<Player>().enabled = false;
					shape.GetComponent<BoxCollider2D>().enabled = false;
					shape.transform.DOScale(new Vector2(sprite_scale,sprite_scale), 0.0f);
					target_shape.transform.DOScale(new Vector2(sprite_scale,sprite_scale), 0.0f);
					_arrayOfShapes[x,y] = target_shape;
					Moveable temp_player = new Moveable(shape,x,y,MoveableType.PLAYER);
					Players.Add(temp_player);
					playfield[x,y] = '+';
					//run scale/rotate sequence
					RunBreathSequence(shape.transform, 1, Random.Range(1.0f,2.0f));
				}else if(levels_map[Global.getInstace.AnimationScenario][y][x]=='$'){//5
					// An item gets a Moveable in Items and an empty tile beneath it.
					GameObject shape = Instantiate(subject, new Vector3(-0.1f+(x*sprite_width), 1.49f+(y*sprite_width),0), transform.rotation) as GameObject;
					GameObject empty_shape = Instantiate(empty, new Vector3(-0.1f+(x*sprite_width), 1.49f+(y*sprite_width),0), transform.rotation) as GameObject;
					shape.transform.DOScale(new Vector2(sprite_scale,sprite_scale), 0.0f);
					_arrayOfShapes[x,y] = empty_shape;
					Moveable temp_player = new Moveable(shape,x,y,MoveableType.PLAYER);
					Items.Add(temp_player);
					playfield[x,y] = '$';
					//run scale/rotate sequence
					RunBreathSequence(shape.transform, 1, Random.Range(1.0f,2.0f));
					
				}else if(levels_map[Global.getInstace.AnimationScenario][y][x]=='.'){//6
					// A bare target only adds a floor tile; isWin keeps returning false while any
					// '.' is left.
					GameObject target_shape = Instantiate(target, new Vector3(-0.1f+(x*sprite_width), 1.49f+(y*sprite_width),0), transform.rotation) as GameObject;
					target_shape.transform.DOScale(new Vector2(sprite_scale,sprite_scale), 0.0f);
					_arrayOfShapes[x,y] = target_shape;
					playfield[x,y] = '.';
				}else if(levels_map[Global.getInstace.AnimationScenario][y][x]=='*'){//7
					// '*' is an item already on a target: an item object over a target tile.
					GameObject shape = Instantiate(subject, new Vector3(-0.1f+(x*sprite_width), 1.49f+(y*sprite_width),0), transform.rotation) as GameObject;
					GameObject target_shape = Instantiate(target, new Vector3(-0.1f+(x*sprite_width), 1.49f+(y*sprite_width),0), transform.rotation) as GameObject;
					shape.transform.DOScale(new Vector2(sprite_scale,sprite_scale), 0.0f);
					target_shape.transform.DOScale(new Vector2(sprite_scale,sprite_scale), 0.0f);
					_arrayOfShapes[x,y] = target_shape;
					Moveable temp_player = new Moveable(shape,x,y,MoveableType.PLAYER);
					Items.Add(temp_player);
					playfield[x,y] = '*';
					//run scale/rotate sequence
					RunBreathSequence(shape.transform, 1, Random.Range(1.0f,2.0f));
					
				}else{//0
					// Any other char, a space included, becomes open floor ' '.
					GameObject empty_shape = Instantiate(empty, new Vector3(-0.1f+(x*sprite_width), 1.49f+(y*sprite_width),0), transform.rotation) as GameObject;
					_arrayOfShapes[x,y] = empty_shape;
					playfield[x,y] = ' ';
				}
			}
		}
		//Inserimento bombe nel campo di azione
		bomb_number = levels_map[Global.getInstace.AnimationScenario][gridNum][0]-48;
		// bomb_number was just read from the string at index gridNum, right after the map rows
		// ("1" here, so one bomb), and is now shown on the label.
		UpdateBombNumber();
		
		// The map needs at least one '@' or '+', or Players[0] throws.
		ActivePlayer = Players[0];
		//Movimento selezione verso il primo player
		Selector = Instantiate (selector_pref, ActivePlayer.go.transform.position, ActivePlayer.go.transform.rotation) as GameObject;
		
		// No bomb is placed yet.
		Global.getInstace.isActiveBomb = false;
		// Particle effects start after 2 s and then repeat every 0.41 s; the scripted demo starts
		// after 1 s.
		InvokeRepeating("DoShapeEffect", 2.0f, 0.41f);
		Invoke("DoScenario", 1.0f);
		
		RunBreathSequence(undo_button, 1, Random.Range(1.0f,2.0f));
		RunBreathSequence(restart_button, 1, Random.Range(1.0f,2.0f));
		// The bomb button gets d = 0, so it only pulses in scale without rotating.
		RunBreathSequence(bomb_button, 0, Random.Range(1.0f,2.0f));
		
	}
	
	/// <summary>
	/// Loops a joined tween over duration seconds: rotate to 25 × d degrees and scale to 0.9, in
	/// yoyo mode 10000 times, so the shape swings back and forth. d = 1 tilts the shape; d = 0 only
	/// scales it.
	/// </summary>
	private void RunBreathSequence(Transform t, int d, float duration){
		Sequence s = DOTween.Sequence();
		s.Append(t.DORotate(new Vector3(0f,0f,25f*d),duration))
			.Join(t.DOScale(new Vector3(0.9f,0.9f,0f),duration))
			.SetLoops(10000, LoopType.Yoyo);
	}
	
	private void UpdateBombNumber(){
		tBombNum.text = bomb_number.ToString();
	}
	
	/// <summary>
	/// Returns the new bomb, or null when none are left. The count drops by one only when a bomb is
	/// made, and tempBomb holds only the latest bomb.
	/// </summary>
	public Object createBomb(){
		if(bomb_number > 0){
			Vector3 bombPos = new Vector3(bomb.transform.position.x,bomb.transform.position.y,0);
			Quaternion rotation = Quaternion.identity;
			tempBomb = Instantiate(bomb, bombPos, rotation);
			Global.getInstace.isActiveBomb = true;
			bomb_number--;
			UpdateBombNumber();
			return tempBomb;
		}else{
			return null;
		}
	}
	//verifico se il blocco e' tra quelli interni
	private bool isInternalWall(GameObject block, ref int x, ref int y){
		// Only indices 1 to gridNum-2 are scanned, so border walls never match and a bomb can't
		// open the outer ring. The cell is found by object identity with _arrayOfShapes, and its
		// indices come back through the ref arguments.
		for(int i=1;i<=gridNum-2;i++){
			for(int j=1;j<=gridNum-2;j++){
				if(playfield[i,j]=='#' && block == _arrayOfShapes[i,j]){
					//copio x e y perche' poi cancello la bomba dalla scena dal chiamante
					x = i;
					y = j;
					return true;
				}
			}
		}
		// When no wall matches, x and y keep the values the caller passed in.
		return false;
	}
	
	//Abbatto il muro interno
	public void activateBomb(GameObject block){
		// Nothing happens unless block is an interior wall. In that case the bomb stays where it
		// is and isActiveBomb stays true.
		int x=0,y=0;
		if(isInternalWall(block,ref x,ref y)){
			Destroy(tempBomb);
			//tolgo il blocco spostabile
			AddUndo(x,y);
			// The undo record is already pushed with the wall's indices, and an empty tile now
			// takes the wall's place in both grids. The count is not touched here because
			// createBomb already took it.
			GameObject empty_block = Instantiate(empty, new Vector3(block.transform.position.x, block.transform.position.y,0), transform.rotation) as GameObject;
			_arrayOfShapes[x,y]=empty_block;
			playfield[x,y]=' ';
			// Unity defers Destroy to the end of the frame, so the block's position can still be
			// read on the next line.
			Destroy(block);
			GameObject exp = Instantiate(explosition, new Vector3(block.transform.position.x, block.transform.position.y,0), transform.rotation) as GameObject;
			// The blast object removes itself after half a second.
			Destroy(exp, 0.5f);
			Global.getInstace.isActiveBomb = false;
		}
	}
	//Verifico se l'unica bomba piazzata viene tolta!!!
	public void destroyBomb(){
		// Takes back a placed bomb: the bomb is removed and the count is raised again, undoing
		// createBomb's decrement.
		Destroy(tempBomb);
		Global.getInstace.isActiveBomb = false;
		bomb_number ++;
		UpdateBombNumber();
	}
	//cambiare player attivo
	public void FindActivePlayer(){
		// Nothing changes when active_player already is the active player's transform or matches
		// no player in Players.
		if(active_player != ActivePlayer.go.transform){
			foreach(Moveable pl in Players){
				if(pl.go.transform == active_player){
					ActivePlayer = pl;
					Selector.transform.position = active_player.position;
					break;
				}
			}
		}
	}
	
	private void FindActiveItem(int x, int y){
		// Linear search by grid position; the first item found at (x, y) is used.
		foreach(Moveable it in Items){
			if(it.x == x && it.y == y){
				ActiveItem = it;
				break;
			}
		}
	}
	/// <summary>
	/// Waits waitTime seconds, then loads the "win" scene.
	/// </summary>
	IEnumerator WaitAndWinSequence(float waitTime) {
        yield return new WaitForSeconds(waitTime);
		Application.LoadLevel("win");
    }
	
	void GeneralActions(){
		// On a win the "win" scene loads one second later; NextMove is reset either way.
		if(isWin()){
			StartCoroutine(WaitAndWinSequence(1.0f));
		}
		Global.getInstace.NextMove = MoveDirection.NONE;
	}
	void Update () {
		
	}
	
	private bool isWin(){
		//se non ci sono piu' caselle con target il gioco finisce
		for(int x=0;x<=gridNum-1;x++){
			for(int y=0;y<=gridNum-1;y++){
				if(playfield[x,y]=='.' || playfield[x,y]=='+'){
					return false;
				}
			}
		}
		return true;
	}
	
	private void AddUndo(int x, int y){
		// Bomb record: only the cell indices are kept, and the type is EXPLOSITION.
		UndoAction u = new UndoAction(x,y);
		Undo.Push(u);
	}
	
	/// <summary>
	/// Push record. It saves both pieces and their indices before they move, plus n (the char where
	/// the item will land), p (the char under the player) and i (the char under the item). It must
	/// be called before playfield changes.
	/// </summary>
	private void AddUndo(Moveable player,Moveable item, MoveDirection dir, char n, char p, char i){
		UndoAction u = new UndoAction(player,item,player.x,player.y,item.x,item.y,dir,n,p,i);
		Undo.Push(u);
	}
	
	/// <summary>
	/// Plain step: n is the char of the cell being entered and p the char of the cell being left.
	/// </summary>
	private void AddUndo(Moveable player, MoveDirection dir, char n, char p){
		UndoAction u = new UndoAction(player,player.x,player.y,dir,n,p);
		Undo.Push(u);
	}
	
	public void doUndo(){
		// An empty stack makes undo do nothing.
		if(Undo.Count>0){
			UndoAction lastAction = Undo.Pop();
			if(lastAction.type == ActionType.MOVEMENT){
				// No item means a plain step: the player and Selector slide back over 1 s to the
				// tile at the saved position.
				if(lastAction.item==null){
					GameObject t2 = _arrayOfShapes[lastAction.x_player, lastAction.y_player];
					lastAction.player.go.rigidbody2D.DOMove(new Vector2(t2.transform.position.x,t2.transform.position.y), 1.0f);
					//spostamento graplico
					//Selector
					Selector.rigidbody2D.DOMove(new Vector2(t2.transform.position.x,t2.transform.position.y), 1.0f);
					
					//verifico il contenuto dell'array del caso
					playfield[lastAction.player.x,lastAction.player.y] = lastAction.next;
					// The cell the player entered gets back its old char and the cell left gets
					// c_player. player.x and player.y still point at the current cell here, so
					// they are restored only afterwards. Example: a step from '@' onto '.' saved
					// next '.' and c_player '@', which go back in that order.
					playfield[lastAction.x_player,lastAction.y_player] = lastAction.c_player;
					
					lastAction.player.x = lastAction.x_player;
					lastAction.player.y = lastAction.y_player;
				}else{
					// Push: the player and Selector return to the player's saved cell, and the
					// item returns to its saved cell, which is where the player stands now.
					GameObject t2 = _arrayOfShapes[lastAction.x_player, lastAction.y_player];
					lastAction.player.go.rigidbody2D.DOMove(new Vector2(t2.transform.position.x,t2.transform.position.y), 1.0f);
					Selector.rigidbody2D.DOMove(new Vector2(t2.transform.position.x,t2.transform.position.y), 1.0f);
					
					GameObject t1 = _arrayOfShapes[lastAction.x_item, lastAction.y_item];
					lastAction.item.go.rigidbody2D.DOMove(new Vector2(t1.transform.position.x,t1.transform.position.y), 1.0f);
					
					// The item's landing cell gets next back and the player's old cell gets
					// c_player. The item's old cell, where the player stands now, gets c_item.
					// Example: '@' pushing '$' onto '.' restores '.', '@' and '$'.
					playfield[lastAction.item.x, lastAction.item.y] = lastAction.next;
					playfield[lastAction.x_player, lastAction.y_player] = lastAction.c_player;
					playfield[lastAction.x_item, lastAction.y_item] = lastAction.c_item;
					
					// Indices are restored last because the writes above use the current ones.
					lastAction.player.x = lastAction.x_player;
					lastAction.player.y = lastAction.y_player;
					lastAction.item.x = lastAction.x_item;
					lastAction.item.y = lastAction.y_item;
				}
			}else{
				//ricostruisco il blocco tolto con il bomba
				GameObject block_empty = Instantiate(block, new Vector3(_arrayOfShapes[lastAction.x_player,lastAction.y_player].transform.position.x,_arrayOfShapes[lastAction.x_player,lastAction.y_player].transform.position.y,0),transform.rotation) as GameObject;
				Destroy(_arrayOfShapes[lastAction.x_player,lastAction.y_player]);
				_arrayOfShapes[lastAction.x_player,lastAction.y_player] = block_empty;
				//ripristino la bomba
				bomb_number ++;
				UpdateBombNumber();
				//aggiorno contenuto playtable
				playfield[lastAction.x_player,lastAction.y_player]='#';
			}
			
		}
	}
	
	/// <summary>
	/// One step toward smaller y, down the screen. A wall, a player or a player on a target blocks
	/// the step. An item ('$' or '*') is pushed only when the cell beyond it is '.' or ' ', and any
	/// char not listed leaves everything as is. Cells two away are read without bounds checks, so
	/// the map's outer ring must be walls.
	/// </summary>
	private void MoveDown(){
		switch(playfield[ActivePlayer.x, ActivePlayer.y-1]){
				case '#':
				case '+':
				case '@':
					break;
				case '$':
				case '*':
					// ActiveItem is set to the item on the next cell before the cell behind it is
					// checked.
					FindActiveItem(ActivePlayer.x,ActivePlayer.y-1);
					switch(playfield[ActivePlayer.x,ActivePlayer.y-2]){
						case '#':
						case '$':
						case '*':
						case '+':
						case '@':
							break;
						case '.':
							// Push onto a target. The undo record is pushed before any char
							// changes because it copies the current chars and indices.
							GameObject tdown1 = _arrayOfShapes[ActivePlayer.x,ActivePlayer.y-2];
							GameObject tdown10 = _arrayOfShapes[ActivePlayer.x,ActivePlayer.y-1];
							AddUndo(ActivePlayer,ActiveItem,MoveDirection.DOWN,playfield[ActivePlayer.x,ActivePlayer.y-2], playfield[ActivePlayer.x,ActivePlayer.y],playfield[ActivePlayer.x,ActivePlayer.y-1]);
							ActivePlayer.go.rigidbody2D.DOMove(new Vector2(tdown10.transform.position.x,tdown10.transform.position.y), 1.0f);
							ActiveItem.go.rigidbody2D.DOMove(new Vector2(tdown1.transform.position.x,tdown1.transform.position.y), 1.0f);
							//spostamento plotter
							Selector.rigidbody2D.DOMove(new Vector2(tdown10.transform.position.x,tdown10.transform.position.y), 1.0f);
							
							// The item lands as '*'. The player's new cell was the item's, so '$'
							// becomes '@' and '*' becomes '+' because a target lies under it. The
							// cell left becomes '.' if it was '+', else ' '.
							playfield[ActivePlayer.x,ActivePlayer.y-2]= '*';
							if(playfield[ActivePlayer.x,ActivePlayer.y-1]=='$'){
								playfield[ActivePlayer.x,ActivePlayer.y-1]= '@';
							}else{
								playfield[ActivePlayer.x,ActivePlayer.y-1]= '+';
							}
							if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
								playfield[ActivePlayer.x,ActivePlayer.y]= '.';
							}else{
								playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
							}
							// Both indices move by one step; the tweens started above play out
							// over 1 s while the model is already updated.
							ActivePlayer.y-=1;
							//fix item
							ActiveItem.y-=1;
							break;
						// Same as the '.' case, except the item lands as '$'.
						case ' ':
							GameObject tdown = _arrayOfShapes[ActivePlayer.x,ActivePlayer.y-2];
							GameObject tdown0 = _arrayOfShapes[ActivePlayer.x,ActivePlayer.y-1];
							AddUndo(ActivePlayer,ActiveItem,MoveDirection.DOWN,playfield[ActivePlayer.x,ActivePlayer.y-2], playfield[ActivePlayer.x,ActivePlayer.y],playfield[ActivePlayer.x,ActivePlayer.y-1]);
							ActivePlayer.go.rigidbody2D.DOMove(new Vector2(tdown0.transform.position.x,tdown0.transform.position.y), 1.0f);
							ActiveItem.go.rigidbody2D.DOMove(new Vector2(tdown.transform.position.x,tdown.transform.position.y), 1.0f);
							//spostamento plotter
							Selector.rigidbody2D.DOMove(new Vector2(tdown0.transform.position.x,tdown0.transform.position.y), 1.0f);
							
							playfield[ActivePlayer.x,ActivePlayer.y-2]= '$';
							if(playfield[ActivePlayer.x,ActivePlayer.y-1]=='$'){
								playfield[ActivePlayer.x,ActivePlayer.y-1]= '@';
							}else{
								playfield[ActivePlayer.x,ActivePlayer.y-1]= '+';
							}
							if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
								playfield[ActivePlayer.x,ActivePlayer.y]= '.';
							}else{
								playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
							}
							ActivePlayer.y-=1;
							//fix item
							ActiveItem.y-=1;
							break;
					}
					break;
				// Plain step onto a target: the player's new cell becomes '+'.
				case '.':
					GameObject tdownO = _arrayOfShapes[ActivePlayer.x,ActivePlayer.y-1];
					AddUndo(ActivePlayer,MoveDirection.DOWN,playfield[ActivePlayer.x,ActivePlayer.y-1],playfield[ActivePlayer.x,ActivePlayer.y]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(tdownO.transform.position.x,tdownO.transform.position.y), 1.0f);
					//spostamento plotter
					Selector.rigidbody2D.DOMove(new Vector2(tdownO.transform.position.x,tdownO.transform.position.y), 1.0f);
					
					playfield[ActivePlayer.x,ActivePlayer.y-1]= '+';
					if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
						playfield[ActivePlayer.x,ActivePlayer.y]= '.';
					}else{
						playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
					}
					ActivePlayer.y-=1;
					break;
				// Plain step onto open floor: the new cell becomes '@'.
				case ' ':
					GameObject tdownOO = _arrayOfShapes[ActivePlayer.x,ActivePlayer.y-1];
					AddUndo(ActivePlayer,MoveDirection.DOWN,playfield[ActivePlayer.x,ActivePlayer.y-1],playfield[ActivePlayer.x,ActivePlayer.y]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(tdownOO.transform.position.x,tdownOO.transform.position.y), 1.0f);
					//spostamento plotter
					Selector.rigidbody2D.DOMove(new Vector2(tdownOO.transform.position.x,tdownOO.transform.position.y), 1.0f);
					
					playfield[ActivePlayer.x,ActivePlayer.y-1]= '@';
					if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
						playfield[ActivePlayer.x,ActivePlayer.y]= '.';
					}else{
						playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
					}
					ActivePlayer.y-=1;
					break;
		}
	}
	/// <summary>
	/// Mirror of MoveDown toward larger y, up the screen, with the same cases and the same char
	/// rewrites.
	/// </summary>
	private void MoveUp(){
		switch(playfield[ActivePlayer.x, ActivePlayer.y+1]){
				case '#':
				case '+':
				case '@':
					break;
				case '$':
				case '*':
					FindActiveItem(ActivePlayer.x,ActivePlayer.y+1);
					switch(playfield[ActivePlayer.x,ActivePlayer.y+2]){
						case '#':
						case '$':
						case '*':
						case '+':
						case '@':
							break;
						case '.':
							GameObject tup = _arrayOfShapes[ActivePlayer.x,ActivePlayer.y+2];
							GameObject tup1 = _arrayOfShapes[ActivePlayer.x,ActivePlayer.y+1];
							AddUndo(ActivePlayer,ActiveItem,MoveDirection.UP,playfield[ActivePlayer.x,ActivePlayer.y+2], playfield[ActivePlayer.x,ActivePlayer.y],playfield[ActivePlayer.x,ActivePlayer.y+1]);
							ActivePlayer.go.rigidbody2D.DOMove(new Vector2(tup1.transform.position.x,tup1.transform.position.y), 1.0f);
							//spostamento plotter
							Selector.rigidbody2D.DOMove(new Vector2(tup1.transform.position.x,tup1.transform.position.y), 1.0f);
							
							ActiveItem.go.rigidbody2D.DOMove(new Vector2(tup.transform.position.x,tup.transform.position.y), 1.0f);
							// With '.' behind the item, the item lands as '*' and the player takes
							// its old cell.
							playfield[ActivePlayer.x,ActivePlayer.y+2]= '*';
							if(playfield[ActivePlayer.x,ActivePlayer.y+1]=='$'){
								playfield[ActivePlayer.x,ActivePlayer.y+1]= '@';
							}else{
								playfield[ActivePlayer.x,ActivePlayer.y+1]= '+';
							}
							if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
								playfield[ActivePlayer.x,ActivePlayer.y]= '.';
							}else{
								playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
							}
							ActivePlayer.y+=1;
							//fix item
							ActiveItem.y+=1;
							break;
						case ' ':
							GameObject tupp = _arrayOfShapes[ActivePlayer.x,ActivePlayer.y+2];
							GameObject tupp1 = _arrayOfShapes[ActivePlayer.x,ActivePlayer.y+1];
							AddUndo(ActivePlayer,ActiveItem,MoveDirection.UP,playfield[ActivePlayer.x,ActivePlayer.y+2], playfield[ActivePlayer.x,ActivePlayer.y],playfield[ActivePlayer.x,ActivePlayer.y+1]);
							ActivePlayer.go.rigidbody2D.DOMove(new Vector2(tupp1.transform.position.x,tupp1.transform.position.y), 1.0f);
							//spostamento plotter
							Selector.rigidbody2D.DOMove(new Vector2(tupp1.transform.position.x,tupp1.transform.position.y), 1.0f);
							
							ActiveItem.go.rigidbody2D.DOMove(new Vector2(tupp.transform.position.x,tupp.transform.position.y), 1.0f);
							// With open floor behind the item, it lands as '$'.
							playfield[ActivePlayer.x,ActivePlayer.y+2]= '$';
							if(playfield[ActivePlayer.x,ActivePlayer.y+1]=='$'){
								playfield[ActivePlayer.x,ActivePlayer.y+1]= '@';
							}else{
								playfield[ActivePlayer.x,ActivePlayer.y+1]= '+';
							}
							if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
								playfield[ActivePlayer.x,ActivePlayer.y]= '.';
							}else{
								playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
							}
							ActivePlayer.y+=1;
							//fix item
							ActiveItem.y+=1;
							break;
					}
					break;
				case '.':
					GameObject tup0 = _arrayOfShapes[ActivePlayer.x,ActivePlayer.y+1];
					AddUndo(ActivePlayer,MoveDirection.UP,playfield[ActivePlayer.x,ActivePlayer.y+1],playfield[ActivePlayer.x,ActivePlayer.y]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(tup0.transform.position.x,tup0.transform.position.y), 1.0f);
					//spostamento plotter
					Selector.rigidbody2D.DOMove(new Vector2(tup0.transform.position.x,tup0.transform.position.y), 1.0f);
					
					// Plain step onto a target: '+'; the cell left gets '.' back if the player
					// stood on a target.
					playfield[ActivePlayer.x,ActivePlayer.y+1]= '+';
					if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
						playfield[ActivePlayer.x,ActivePlayer.y]= '.';
					}else{
						playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
					}
					ActivePlayer.y+=1;
					break;
				case ' ':
					GameObject tup00 = _arrayOfShapes[ActivePlayer.x,ActivePlayer.y+1];
					AddUndo(ActivePlayer,MoveDirection.UP,playfield[ActivePlayer.x,ActivePlayer.y+1],playfield[ActivePlayer.x,ActivePlayer.y]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(tup00.transform.position.x,tup00.transform.position.y), 1.0f);
					//spostamento plotter
					Selector.rigidbody2D.DOMove(new Vector2(tup00.transform.position.x,tup00.transform.position.y), 1.0f);
					
					playfield[ActivePlayer.x,ActivePlayer.y+1]= '@';
					if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
						playfield[ActivePlayer.x,ActivePlayer.y]= '.';
					}else{
						playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
					}
					ActivePlayer.y+=1;
					break;
		}
	}
	/// <summary>
	/// Same rules as MoveDown along x, toward smaller column indices.
	/// </summary>
	private void MoveLeft(){
		switch(playfield[ActivePlayer.x-1, ActivePlayer.y]){
				case '#':
				case '+':
				case '@':
					break;
				case '$':
				case '*':
					FindActiveItem(ActivePlayer.x-1,ActivePlayer.y);
					switch(playfield[ActivePlayer.x-2,ActivePlayer.y]){
						case '#':
						case '$':
						case '*':
						case '+':
						case '@':
							break;
						case '.':
							GameObject left = _arrayOfShapes[ActivePlayer.x-2,ActivePlayer.y];
							GameObject left0 = _arrayOfShapes[ActivePlayer.x-1,ActivePlayer.y];
							AddUndo(ActivePlayer,ActiveItem,MoveDirection.LEFT,playfield[ActivePlayer.x-2,ActivePlayer.y], playfield[ActivePlayer.x,ActivePlayer.y],playfield[ActivePlayer.x-1,ActivePlayer.y]);
							ActivePlayer.go.rigidbody2D.DOMove(new Vector2(left0.transform.position.x,left0.transform.position.y), 1.0f);
							//spostamento plotter
							Selector.rigidbody2D.DOMove(new Vector2(left0.transform.position.x,left0.transform.position.y), 1.0f);
							
							ActiveItem.go.rigidbody2D.DOMove(new Vector2(left.transform.position.x,left.transform.position.y), 1.0f);
							// The item covers the target and becomes '*'.
							playfield[ActivePlayer.x-2,ActivePlayer.y]= '*';
							if(playfield[ActivePlayer.x-1,ActivePlayer.y]=='$'){
								playfield[ActivePlayer.x-1,ActivePlayer.y]= '@';
							}else{
								playfield[ActivePlayer.x-1,ActivePlayer.y]= '+';
							}
							if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
								playfield[ActivePlayer.x,ActivePlayer.y]= '.';
							}else{
								playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
							}
							ActivePlayer.x-=1;
							//fix item
							ActiveItem.x-=1;
							break;
						case ' ':
							GameObject left1 = _arrayOfShapes[ActivePlayer.x-2,ActivePlayer.y];
							GameObject left2 = _arrayOfShapes[ActivePlayer.x-1,ActivePlayer.y];
							AddUndo(ActivePlayer,ActiveItem,MoveDirection.LEFT,playfield[ActivePlayer.x-2,ActivePlayer.y], playfield[ActivePlayer.x,ActivePlayer.y],playfield[ActivePlayer.x-1,ActivePlayer.y]);
							ActivePlayer.go.rigidbody2D.DOMove(new Vector2(left2.transform.position.x,left2.transform.position.y), 1.0f);
							//spostamento plotter
							Selector.rigidbody2D.DOMove(new Vector2(left2.transform.position.x,left2.transform.position.y), 1.0f);
							
							ActiveItem.go.rigidbody2D.DOMove(new Vector2(left1.transform.position.x,left1.transform.position.y), 1.0f);
							// The item lands on open floor as '$'.
							playfield[ActivePlayer.x-2,ActivePlayer.y]= '$';
							if(playfield[ActivePlayer.x-1,ActivePlayer.y]=='$'){
								playfield[ActivePlayer.x-1,ActivePlayer.y]= '@';
							}else{
								playfield[ActivePlayer.x-1,ActivePlayer.y]= '+';
							}
							if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
								playfield[ActivePlayer.x,ActivePlayer.y]= '.';
							}else{
								playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
							}
							ActivePlayer.x-=1;
							//fix item
							ActiveItem.x-=1;
							break;
					}
					break;
				case '.':
					GameObject left3 = _arrayOfShapes[ActivePlayer.x-1,ActivePlayer.y];
					AddUndo(ActivePlayer,MoveDirection.LEFT, playfield[ActivePlayer.x-1,ActivePlayer.y],playfield[ActivePlayer.x,ActivePlayer.y]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(left3.transform.position.x,left3.transform.position.y), 1.0f);
					//spostamento plotter
					Selector.rigidbody2D.DOMove(new Vector2(left3.transform.position.x,left3.transform.position.y), 1.0f);
					
					// A player entering a bare target becomes '+'.
					playfield[ActivePlayer.x-1,ActivePlayer.y]= '+';
					if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
						playfield[ActivePlayer.x,ActivePlayer.y]= '.';
					}else{
						playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
					}
					ActivePlayer.x-=1;
					break;
				case ' ':
					GameObject left4 = _arrayOfShapes[ActivePlayer.x-1,ActivePlayer.y];
					AddUndo(ActivePlayer,MoveDirection.LEFT, playfield[ActivePlayer.x-1,ActivePlayer.y],playfield[ActivePlayer.x,ActivePlayer.y]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(left4.transform.position.x,left4.transform.position.y), 1.0f);
					//spostamento plotter
					Selector.rigidbody2D.DOMove(new Vector2(left4.transform.position.x,left4.transform.position.y), 1.0f);
					
					playfield[ActivePlayer.x-1,ActivePlayer.y]= '@';
					if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
						playfield[ActivePlayer.x,ActivePlayer.y]= '.';
					}else{
						playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
					}
					ActivePlayer.x-=1;
					break;
		}
	}
	/// <summary>
	/// Same rules as MoveDown along x, toward larger column indices.
	/// </summary>
	private void MoveRight(){
		switch(playfield[ActivePlayer.x+1, ActivePlayer.y]){
				case '#':
				case '+':
				case '@':
					break;
				case '$':
				case '*':
					FindActiveItem(ActivePlayer.x+1,ActivePlayer.y);
					switch(playfield[ActivePlayer.x+2,ActivePlayer.y]){
						case '#':
						case '$':
						case '*':
						case '+':
						case '@':
							break;
						case '.':
							GameObject right = _arrayOfShapes[ActivePlayer.x+2,ActivePlayer.y];
							GameObject right0 = _arrayOfShapes[ActivePlayer.x+1,ActivePlayer.y];
							AddUndo(ActivePlayer,ActiveItem,MoveDirection.RIGHT,playfield[ActivePlayer.x+2,ActivePlayer.y], playfield[ActivePlayer.x,ActivePlayer.y],playfield[ActivePlayer.x+1,ActivePlayer.y]);
							ActivePlayer.go.rigidbody2D.DOMove(new Vector2(right0.transform.position.x,right0.transform.position.y), 1.0f);
							//spostamento plotter
							Selector.rigidbody2D.DOMove(new Vector2(right0.transform.position.x,right0.transform.position.y), 1.0f);
							
							ActiveItem.go.rigidbody2D.DOMove(new Vector2(right.transform.position.x,right.transform.position.y), 1.0f);
							// The item covers the target and becomes '*'.
							playfield[ActivePlayer.x+2,ActivePlayer.y]= '*';
							if(playfield[ActivePlayer.x+1,ActivePlayer.y]=='$'){
								playfield[ActivePlayer.x+1,ActivePlayer.y]= '@';
							}else{
								playfield[ActivePlayer.x+1,ActivePlayer.y]= '+';
							}
							if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
								playfield[ActivePlayer.x,ActivePlayer.y]= '.';
							}else{
								playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
							}
							ActivePlayer.x+=1;
							//fix item
							ActiveItem.x+=1;
							break;
						case ' ':
							GameObject right1 = _arrayOfShapes[ActivePlayer.x+2,ActivePlayer.y];
							GameObject right2 = _arrayOfShapes[ActivePlayer.x+1,ActivePlayer.y];
							AddUndo(ActivePlayer,ActiveItem,MoveDirection.RIGHT,playfield[ActivePlayer.x+2,ActivePlayer.y], playfield[ActivePlayer.x,ActivePlayer.y], playfield[ActivePlayer.x+1,ActivePlayer.y]);
							ActivePlayer.go.rigidbody2D.DOMove(new Vector2(right2.transform.position.x,right2.transform.position.y), 1.0f);
							//spostamento plotter
							Selector.rigidbody2D.DOMove(new Vector2(right2.transform.position.x,right2.transform.position.y), 1.0f);
							
							ActiveItem.go.rigidbody2D.DOMove(new Vector2(right1.transform.position.x,right1.transform.position.y), 1.0f);
							// The item lands on open floor as '$'.
							playfield[ActivePlayer.x+2,ActivePlayer.y]= '$';
							if(playfield[ActivePlayer.x+1,ActivePlayer.y]=='$'){
								playfield[ActivePlayer.x+1,ActivePlayer.y]= '@';
							}else{
								playfield[ActivePlayer.x+1,ActivePlayer.y]= '+';
							}
							if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
								playfield[ActivePlayer.x,ActivePlayer.y]= '.';
							}else{
								playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
							}
							ActivePlayer.x+=1;
							//fix item
							ActiveItem.x+=1;
							break;
					}
					break;
				case '.':
					GameObject right3 = _arrayOfShapes[ActivePlayer.x+1,ActivePlayer.y];
					AddUndo(ActivePlayer,MoveDirection.RIGHT, playfield[ActivePlayer.x+1,ActivePlayer.y],playfield[ActivePlayer.x,ActivePlayer.y]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(right3.transform.position.x,right3.transform.position.y), 1.0f);
					//spostamento plotter
					Selector.rigidbody2D.DOMove(new Vector2(right3.transform.position.x,right3.transform.position.y), 1.0f);
					
					// A player entering a bare target becomes '+'.
					playfield[ActivePlayer.x+1,ActivePlayer.y]= '+';
					if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
						playfield[ActivePlayer.x,ActivePlayer.y]= '.';
					}else{
						playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
					}
					ActivePlayer.x+=1;
					break;
				case ' ':
					GameObject right4 = _arrayOfShapes[ActivePlayer.x+1,ActivePlayer.y];
					AddUndo(ActivePlayer,MoveDirection.RIGHT,playfield[ActivePlayer.x+1,ActivePlayer.y],playfield[ActivePlayer.x,ActivePlayer.y]);
					ActivePlayer.go.rigidbody2D.DOMove(new Vector2(right4.transform.position.x,right4.transform.position.y), 1.0f);
					//spostamento plotter
					Selector.rigidbody2D.DOMove(new Vector2(right4.transform.position.x,right4.transform.position.y), 1.0f);
					
					playfield[ActivePlayer.x+1,ActivePlayer.y]= '@';
					if(playfield[ActivePlayer.x,ActivePlayer.y] == '+'){
						playfield[ActivePlayer.x,ActivePlayer.y]= '.';
					}else{
						playfield[ActivePlayer.x,ActivePlayer.y]= ' ';
					}
					ActivePlayer.x+=1;
					break;
		}
	}
	/// <summary>
	/// Swaps two entries of cells. Each entry is indexed by its object's world position cut to int,
	/// not by grid indices.
	/// </summary>
	private void DoSwapTile(GameObject a, GameObject b, ref GameObject[,] cells){
		//swap the cells
		GameObject t = cells[(int)a.transform.position.x,(int)a.transform.position.y];
		cells[(int)a.transform.position.x,(int)a.transform.position.y] = cells[(int)b.transform.position.x,(int)b.transform.position.y];
		cells[(int)b.transform.position.x,(int)b.transform.position.y] = t;
	}
	private void DoShapeEffect(){
		// The previous three effects are removed before new ones are spawned, so at most three
		// exist at a time.
		foreach(GameObject part in _currentParticleEffets){
			Destroy(part);
		}
		_currentParticleEffets.Clear();
		
		for(int i = 0; i <= 2;i++){
			// Random.Range with ints excludes its maximum, so each position is a whole number from
			// 0 to gridNum-1 on both axes (0 to 5 for a 6-cell map), at z = -1.
			_currentParticleEffets.Add(Instantiate (
				_particleEffect, 
				new Vector3(Random.Range(0,_arrayOfShapes.GetUpperBound(0)+1),Random.Range(0,_arrayOfShapes.GetUpperBound(1)+1),-1), 
				new Quaternion(0,0,Random.Range(0f,1000f),100)) as GameObject);
		}
	}
	
	/// <summary>
	/// Scripted demo started once from Start after 1 s: it spawns a bomb, turns dragging off and
	/// slides the bomb to cell [3,3] over 1.5 s.
	/// </summary>
	private void DoScenario(){
		//bomba
		GameObject tempBomb = (GameObject) createBomb();
		// createBomb returns null when no bombs are left, and this line then throws, so the level
		// needs at least one bomb.
		tempBomb.GetComponent<DragAndDrop>().enabled = false;
		//sposta
		tempBomb.rigidbody2D.DOMove(new Vector2(_arrayOfShapes[3,3].transform.position.x,_arrayOfShapes[3,3].transform.position.y), 1.5f);
		// The coroutine waits the same 1.5 s, so the blast fires as the bomb arrives.
		StartCoroutine(ActivateBombSequence(1.5f));
	}

    /// <summary>
    /// Worked run on the shown map: player at (3,1), item at (3,2), wall at (3,3), target at (3,4).
    /// The blast opens (3,3), the first MoveUp pushes the item there as '$' with the player at
    /// (3,2), and the second pushes it onto the target as '*' with the player at (3,3). The scene
    /// then reloads, so the demo repeats.
    /// </summary>
    IEnumerator ActivateBombSequence(float waitTime) {
        yield return new WaitForSeconds(waitTime);
		activateBomb(_arrayOfShapes[3,3]);
		yield return new WaitForSeconds(waitTime);
		MoveUp();
		yield return new WaitForSeconds(waitTime);
		MoveUp();
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel("Animation");
    }
	
	//GESTIONE UNDO
	public class UndoAction{
		/// <summary>
		/// One undoable action: a step, a push or a bomb blast, told apart by type and by whether
		/// item is null.
		/// </summary>
		public Moveable player;
		public Moveable item;
		//generic position player
		public int x_player;
		public int y_player;
		//generic position item
		public int x_item;
		public int y_item;
		//up-down-left-right
		public ActionType type;
		public MoveDirection direct;
		/// <summary>
		/// next is the char of the cell entered (plain step) or of the cell where the item lands
		/// (push). c_player and c_item are the chars at the player's and the item's cells before
		/// the action.
		/// </summary>
		public char next;
		public char c_player;
		public char c_item;
		/// <summary>
		/// Plain-step record; item is left null, which is how doUndo tells it from a push.
		/// </summary>
		public UndoAction(Moveable pl, int xPlayer, int yPlayer, MoveDirection d, char n, char p){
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
		/// Push record; every field is set.
		/// </summary>
		public UndoAction(Moveable pl, Moveable it, int xPlayer, int yPlayer, int xItem, int yItem, MoveDirection d, char n, char p, char i){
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
		/// Blast record: x_player and y_player hold the wall cell, and no Moveable is kept.
		/// </summary>
		public UndoAction(int xx, int yy){
			x_player = xx;
			y_player = yy;
			type = ActionType.EXPLOSITION;
		}
	}
	
	//gestione player
	public class Moveable{
		/// <summary>
		/// The piece's scene object and its grid indices; x and y change only through the move and
		/// undo code.
		/// </summary>
		public GameObject go;
		public int x,y;
		public MoveableType type;
		public Moveable(GameObject p, int i, int j, MoveableType t){
			go = p;
			x = i;
			y = j;
			type = t;
		}
	}
}
