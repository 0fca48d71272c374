/*
 * Builds the game's prefabs once in Register and stores a builder for each scene name in
 * Engine.scenes; the engine runs that builder when the scene loads, then wakes the objects it
 * made. Register must run before the first load, because every builder reads the prefab fields it
 * fills. Each builder makes a "Main Camera" that carries the scene's controller script and wires
 * that script's public fields to the prefabs and to new scene objects, so other scripts and the
 * host can reach the controller by that name. Prefabs are never in the engine's world list, so
 * scene switches and Engine.Reset leave them in place.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The five scenes the scripts load, built on the engine stand-in with the objects, names and
/// prefabs the scripts look up. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Objects made by Engine.Prefab stay outside Engine.world, so GameObject.Find, updates and hit
	/// tests skip them; only clones made from them take part in a scene.
	/// </summary>
	static GameObject wall, hardWall, crate, target, floor, player, bomb, explosion, selector, particle, unlocked, locked;

	public static void Register()
	{
		wall = Engine.Prefab("wall");
		hardWall = Engine.Prefab("hardwall");
		crate = Engine.Prefab("crate");
		// The engine's gravity step skips kinematic bodies, so clones of this prefab stay where
		// they are placed.
		crate.AddComponent<Rigidbody2D>().isKinematic = true;
		target = Engine.Prefab("target");
		floor = Engine.Prefab("floor");
		player = Engine.Prefab("player");
		player.AddComponent<Player>();
		player.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
		player.AddComponent<Rigidbody2D>().isKinematic = true;
		bomb = Engine.Prefab("bomb");
		bomb.transform.position = new Vector3(4.8f, 7.6f, 0);
		bomb.AddComponent<Rigidbody2D>().isKinematic = true;
		BoxCollider2D fuse = bomb.AddComponent<BoxCollider2D>();
		fuse.size = new Vector2(0.5f, 0.5f);
		fuse.isTrigger = true;
		bomb.AddComponent<DragAndDrop>();
		bomb.AddComponent<DestroyOnContact>();
		explosion = Engine.Prefab("explosion");
		selector = Engine.Prefab("selector");
		selector.AddComponent<Rigidbody2D>().isKinematic = true;
		particle = Engine.Prefab("particle");
		unlocked = Engine.Prefab("LevelUnlocked");
		unlocked.AddComponent<BoxCollider2D>();
		unlocked.AddComponent<Level>();
		// Host.Find matches a level tile by this child: a name starting with Level whose first
		// TextMesh among its children has the typed text. Cloning copies children, so each tile
		// gets its own label, and the collider lets presses reach the Level script.
		Label(Engine.Prefab("number"), "").transform.parent = unlocked.transform;
		// With no collider or script, a locked tile is passed over by the engine's hit test.
		locked = Engine.Prefab("LevelLocked");
		Label(Engine.Prefab("number"), "").transform.parent = locked.transform;

		// The keys are the names passed to Application.LoadLevel and Engine.LoadLevel; any other
		// name logs "no scene" and leaves an empty scene.
		Engine.scenes["title"] = TitleScene;
		Engine.scenes["NewLevels"] = LevelSelect;
		Engine.scenes["GamePlay"] = PlayScene;
		Engine.scenes["Animation"] = DemoScene;
		Engine.scenes["win"] = WinScene;
	}

	static GameObject Make(string name, float x, float y, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Label(GameObject go, string text)
	{
		go.AddComponent<TextMesh>().text = text;
		return go;
	}

	static GameObject Button(string name, string text, float x, float y)
	{
		GameObject go = Label(Make(name, x, y), text);
		// The default 1 by 1 world-unit box around the position lets both the engine's mouse hit
		// test and Physics.Raycast find the button.
		go.AddComponent<BoxCollider>();
		return go;
	}

	static GameObject MainCamera(float x, float y)
	{
		// At z -10 the camera sits in front of everything at z 0 or more. Host.Report treats a new
		// object of this name as a new scene.
		GameObject go = Make("Main Camera", x, y, -10);
		go.AddComponent<Camera>();
		return go;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static GoogleAnalyticsV3 Analytics()
	{
		return Make("GAv3", 0, 0).AddComponent<GoogleAnalyticsV3>();
	}

	static void TitleScene()
	{
		StartScene start = MainCamera(0, 0).AddComponent<StartScene>();
		start.googleAnalytics = Analytics();
		start.btnPlay = Button("backPlay", "Play", 0, 2).transform;
		start.tmPlay = start.btnPlay.GetComponent<TextMesh>();
		Button("backHelp", "Help", 0, 0.8f);
		start.btnMusic = Button("backMusic", "Music", -1.5f, -0.6f).transform;
		start.btnSound = Button("backSound", "Sound", 1.5f, -0.6f).transform;
		start.btnExit = Button("backExit", "Exit", 0, -2).transform;
		start.tmExit = start.btnExit.GetComponent<TextMesh>();
		Make("MusicPicture", -1.5f, -0.6f, 1).AddComponent<Renderer>();
		Make("SoundPicture", 1.5f, -0.6f, 1).AddComponent<Renderer>();
		start.textureMusicOn = new Texture2D(1, 1) { name = "music on" };
		start.textureMusicOff = new Texture2D(1, 1) { name = "music off" };
		start.textureSoundOn = new Texture2D(1, 1) { name = "sound on" };
		start.textureSoundOff = new Texture2D(1, 1) { name = "sound off" };
		GameObject music = Make("Game Music", 0, 0);
		music.AddComponent<AudioSource>().clip = Clip("music");
		music.AddComponent<MyUnitySingleton>();
		Make("buttonMore", -2, -3.5f);
		Make("buttonRate", 2, -3.5f);
		Make("StartAppBackPlugin", 0, 0).AddComponent<StartAppBackPlugin>();
	}

	static void LevelSelect()
	{
		// A 6 by 10 unit view centred on (2.2, 4) spans x from -0.8 to 5.2 and y from -1 to 9,
		// which takes in prev at x 0 and next at 4.4.
		NewLevels levels = MainCamera(2.2f, 4).AddComponent<NewLevels>();
		levels.oUnlock = unlocked;
		levels.oLock = locked;
		levels._particleEffect = particle;
		GameObject canvas = Make("Canvas", 0, 0);
		canvas.AddComponent<RectTransform>();
		levels.parent = canvas.AddComponent<Canvas>();
		levels.prev = Label(Make("prev", 0, 0.8f), "<");
		// The 2D collider lets the engine's OnMouseDown reach the PrevLevel and NextLevel scripts.
		levels.prev.AddComponent<BoxCollider2D>();
		levels.prev.AddComponent<PrevLevel>();
		levels.next = Label(Make("next", 4.4f, 0.8f), ">");
		levels.next.AddComponent<BoxCollider2D>();
		levels.next.AddComponent<NextLevel>();
	}

	static void PlayScene()
	{
		// GamePlay must sit on "Main Camera": BombButton, UndoButton and Host.Board look it up
		// there.
		GamePlay play = MainCamera(2.75f, 4.5f).AddComponent<GamePlay>();
		play.block = wall;
		play.hard_block = hardWall;
		play.subject = crate;
		play.player = player.transform;
		play.target = target;
		play.empty = floor;
		play.bomb = bomb;
		play.explosition = explosion;
		play.selector_pref = selector;
		play._particleEffect = particle;
		play.googleAnalytics = Analytics();
		play.txtLevel = Label(Make("txtLevel", 0, 9), "Level ");
		play.txtMoves = Label(Make("txtMoves", 0, 8.4f), "Moves:0");
		play.txtBestMoves = Make("txtBestMoves", 0, 7.8f);
		play.tBombNum = Make("BombCount", 4.6f, 8.4f).AddComponent<Text>();
		play.undo_button = Button("UndoButton", "Undo", 0.5f, 0.3f).transform;
		// Each button carries its script beside its collider, so a press on the button sends
		// OnMouseDown to that script.
		play.undo_button.gameObject.AddComponent<UndoButton>();
		play.restart_button = Button("RestartButton", "Restart", 2.5f, 0.3f).transform;
		play.restart_button.gameObject.AddComponent<RestartButton>();
		play.bomb_button = Button("BombButton", "Bomb", 4.5f, 0.3f).transform;
		play.bomb_button.gameObject.AddComponent<BombButton>();
		play.playSound = Make("Sound", 0, 0).AddComponent<AudioSource>();
		play.boomClip = Clip("boom");
		play.winClip = Clip("win");
		GameObject swipe = Make("SwipeArea", 2.75f, 7.8f, 5);
		// At 6 by 20 units and z 5, the area covers the whole view but lies behind objects at z 0,
		// so a press on a button hits the button first. Host.Swipe presses at this object's screen
		// point.
		swipe.AddComponent<BoxCollider>().size = new Vector3(6, 20, 1);
		swipe.AddComponent<PlayerMovement>();
		Make("Ground", 2.75f, 0.6f).AddComponent<BoxCollider2D>().size = new Vector2(6, 0.5f);
	}

	static void DemoScene()
	{
		Animations demo = MainCamera(2.75f, 4.5f).AddComponent<Animations>();
		demo.block = wall;
		demo.subject = crate;
		demo.player = player.transform;
		demo.target = target;
		demo.empty = floor;
		demo.bomb = bomb;
		demo.explosition = explosion;
		demo.selector_pref = selector;
		demo._particleEffect = particle;
		demo.tBombNum = Make("BombCount", 4.6f, 8.4f).AddComponent<Text>();
		// These labels have no collider or button script, so presses on them fall through to
		// Background and its BackgroundClick.
		demo.undo_button = Label(Make("UndoButton", 0.5f, 0.3f), "Undo").transform;
		demo.restart_button = Label(Make("RestartButton", 2.5f, 0.3f), "Restart").transform;
		demo.bomb_button = Label(Make("BombButton", 4.5f, 0.3f), "Bomb").transform;
		GameObject background = Make("Background", 2.75f, 4.5f, 5);
		background.AddComponent<BoxCollider>().size = new Vector3(6, 10, 1);
		background.AddComponent<BackgroundClick>();
	}

	static void WinScene()
	{
		win screen = MainCamera(0, 0).AddComponent<win>();
		screen.win_sprite = Label(Make("WinSprite", 0, 2), "Level complete").transform;
		// Next and Replay carry no script, so the engine's OnMouseDown calls nothing on them;
		// Physics2D.Raycast still finds them through their 2D collider.
		Label(Make("NextButton", 1.2f, -2), "Next").AddComponent<BoxCollider2D>();
		Label(Make("ReplayButton", -1.2f, -2), "Replay").AddComponent<BoxCollider2D>();
	}
}
