// level01: the house, laid out so that the console can walk to everything (see README for the map).
// The player starts at (30, 4.6, -17.7) facing +z. Stations stand every 4 units along +z, with one thing
// 2 units to the right (x = 32) and one to the left (x = 28), at eye height 5.4. Behind the start (-z) lie
// the zones and the scares; the basement stairs are to the right of the start; the puzzles' cameras and
// pieces stand apart, at (100 + 20 n, 50, 0).
using System.Linq;
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Station k lies at z = -17.7 + 4k: k = 0 is the start, k = 10 gives 22.3, and negative k lie
	/// behind, with k = -6 at -41.7.
	/// </summary>
	static float Z(int k) => -17.7f + 4 * k;
	static Vector3 Right(int k) => new Vector3(32, 5.4f, Z(k));
	static Vector3 Left(int k) => new Vector3(28, 5.4f, Z(k));
	/// <summary>
	/// Walk uses the player's own height 4.6, so triggers placed with it sit where the player
	/// walks, while Right and Left sit at eye height.
	/// </summary>
	static Vector3 Walk(int k) => new Vector3(30, 4.6f, Z(k));
	static readonly Vector3 Landing = new Vector3(30.98368f, -1.120564f, -17.70837f);

	/// <summary>
	/// Set by Player() and read by World, Ending and the Item, Examinable, Scare and Puzzle
	/// helpers, so Player() must run before any of them.
	/// </summary>
	static GameObject player, anim, cam;
	static Player_Control control;
	static Player_Inventory inventory;

	static void Level01()
	{
		// Made first, so that its OnDestroy finds what it enables still standing when the level goes.
		GameObject cajoneraLock = Obj("Cajonera lock", 150, 52, 2);

		Player();
		// World also makes "Puzzle GUI", which Puzzle finds by name, so the Hypercube puzzle below
		// can only be built after it.
		World(cajoneraLock);

		// Puzzle 5 puts its camera at (200, 50, 0); clickable is false, so its collider starts
		// disabled, and with no destroy object it makes its own "Hypercube lock" half a unit below
		// Left(9).
		GameObject hypercube = Puzzle("Hypercube", 5, Left(9), 4, 3, 7, false, null);
		GameObject heritage = Examinable("Heritage", new Vector3(30, 5.4f, Z(10) + 2), null, true, "A thick envelope with my name on it.", "Inside there is a letter from grandma, titled \"Heritage\".", "Grandma's last letter.");
		// The envelope starts unclickable; the only thing that holds it afterwards is the drawer
		// lock's component, through activate_FinalEvent.
		heritage.collider.enabled = false;
		cajonera_puzz1_destroy open = Add<cajonera_puzz1_destroy>(cajoneraLock);
		open.activate = hypercube;
		open.activate_FinalEvent = heritage;
		open.bolas = new[] { Obj("Ball 1", 150, 52, 2.3f), Obj("Ball 2", 150, 52, 2.6f), Obj("Ball 3", 150, 52, 2.9f) };
		Ending();

		// Found by name, so this depends on World having made the object and on it being active.
		Swapcamera swap = (Swapcamera)GameObject.Find("Puzzle GUI").GetComponent(typeof(Swapcamera));
		// Listed in the order of the puzzle numbers 1 to 5 given to Puzzle, so element n - 1 is
		// the camera of puzzle n, matching each puzzle's puzz_N.
		swap.puzObj = new[] { "Lock1", "BasementDoor", "Laptop", "Cajonera_Puzz1", "Hypercube" }.Select(n => GameObject.Find(n + " cam")).ToArray();

		SaveIt_cont save = Add<SaveIt_cont>(Obj("SaveLoad", 0, 0, 0));
		save.Jugador = player;
		// Same order as puzObj: each camera object carries the Puzzle_Check that Puzzle added
		// beside its Camera.
		save.PuzzleObjectState = swap.puzObj.Select(g => (Puzzle_Check)g.GetComponent(typeof(Puzzle_Check))).ToArray();
		save.PuzzleCounter = new[] { (puzzle)GameObject.Find("Lock1").GetComponent(typeof(puzzle)) };
		// Each name is a trigger made by Scare in World; these stay active, while the skeleton
		// that Basement_skeleton shows is inactive and would not be found.
		save.FearEventsDone = new[] { "2floor_door_and_chair", "ImHERE", "Basement_skeleton", "Ghost1_F", "WiredChairs" }.Select(n => (Fear)GameObject.Find(n).GetComponent(typeof(Fear))).ToArray();
	}

	static void Player()
	{
		player = Obj("Player", 30, 4.6f, -17.7f, null, "Player");
		Add<CharacterMotor>(player);
		MouseLook look = Add<MouseLook>(player);
		Col(player, 0.5f);
		// PlayerAnim and its children hang under the player and follow it; the camera is a sibling
		// of PlayerAnim, not under it.
		anim = Obj("PlayerAnim", 30, 4.6f, -17.7f, player);
		Animation a = Add<Animation>(anim);
		foreach (string s in new[] { "Stand", "Walk", "Walk_Side_L", "Walk_Side_R", "Jump", "Crouch", "Hammer_Hit", "Grab_Done" }) a.Add(s, 1);
		a.Add("stairs_down", 4);
		// The head sits 0.8 above the body, at eye height 5.4, the same height as the camera.
		GameObject head = Obj("PlayerHead", 30, 5.4f, -17.7f, anim);
		// Its name and parents must stay as they are: the hammer's GrabIt finds it by the path
		// Player/PlayerAnim/RightHand.
		Obj("RightHand", 30.35f, 5.1f, -17.1f, anim);

		cam = Obj("Main Camera", 30, 5.4f, -17.7f, player, "MainCamera");
		Camera camera = Add<Camera>(cam);
		AudioSource[] audio = { Add<AudioSource>(cam), Add<AudioSource>(cam), Add<AudioSource>(cam) };
		audio[0].pitch = 1.2f;
		control = Add<Player_Control>(cam);
		inventory = Add<Player_Inventory>(cam);
		Add<Player_notes>(cam);
		Add<TodoSonido>(cam).sonidos = Clips("footsteps", "paper", "stairs_steps", "attic_steps", "grass_steps", "creak", "scare_hit", "scream", "whisper_im_here");
		TodoMusica music = Add<TodoMusica>(cam);
		music.musicas = Clips("music_house", "music_calm", "music_scare", "music_basement", "music_ghost", "music_final");
		music.musicas[0].length = 10;
		Player_Control_Pause stop = Add<Player_Control_Pause>(cam);
		Pausa_scr pause = Add<Pausa_scr>(cam);
		pause.enabled = false;
		pause.logo = Tex("logo_heritage");
		pause.menufondo = Tex("menu_background");
		pause.gskin = skin;
		pause.butState = Tex("selected");
		pause.fondoTodo = Tex("pause_background");
		pause.P1cam = look;
		Light lamp = Add<Light>(cam);
		lamp.enabled = false;
		// The flashlight sits on the same object as Player_Inventory, since Objects_1's Use button
		// finds it through invScript.GetComponent.
		flashlight torch = Add<flashlight>(cam);
		torch.enabled = false;
		torch.fl_light = lamp;

		GameObject rain = Obj("IsItRaining", 30, 10, -17.7f);
		IsItRaining raining = Add<IsItRaining>(rain);
		raining.enabled = false;
		raining.audio1 = Add<AudioSource>(rain);
		raining.audio2 = Add<AudioSource>(rain);
		raining.audio1.clip = Clip("rain");
		raining.audio2.clip = Clip("wind");

		control.PlayerAnim = anim.transform;
		control.PlayerHead = head.transform;
		control.crosshairTexture = new Texture2D[] { Tex("crosshair"), Tex("crosshair_examine"), Tex("crosshair_take"), Tex("crosshair"), Tex("crosshair_use") };
		control.bordeDiff = Tex("vignette");
		control.audio1 = audio[0];
		control.audio2 = audio[1];
		control.audio3 = audio[2];
		control.pausa = pause;
		control.the_Rain = raining;
		inventory.gskin = skin;
		inventory.backDrop = Tex("inventory_background");
		inventory.backNotas = Tex("notes_background");
		inventory.ownScript = look;
		inventory.pausa = pause;
		stop.ownScript = look;
		stop.player_inv = inventory;
		stop.sonido = control;
		stop.pausa = pause;

		coll_final end = Add<coll_final>(player);
		end.p1cam = camera;
		// The end camera stands at height 6 over station 10, z = 22.3, and starts disabled.
		end.cam2 = Add<Camera>(Obj("End camera", 30, 6, Z(10)));
		end.cam2.enabled = false;
	}

	static void World(GameObject cajoneraLock)
	{
		// Items: the key goes into the jewelry box, and the batteries into the flashlight (obj_affected).
		GameObject keyHolder = Obj("Key holder", 0, 0, 0), batteriesHolder = Obj("Batteries holder", 0, 0, 0);
		Objects_1 torch = Item("Flashlight", Right(1), null, "An old flashlight.");
		// The flashlight's obj_affected is the holder that the batteries are parented to.
		torch.obj_affected = batteriesHolder;
		torch.flashlight = torch;
		Item("Jewelry Box", Left(1), null, "A small jewelry box.").obj_affected = keyHolder;
		// Parenting comes before the position in Obj, so the key still lands at Right(2) although
		// its holder stands at the origin.
		Objects_1 key = Item("Small Bronze Key", Right(2), keyHolder, "A small bronze key.");
		Objects_1 batteries = Item("Batteries", Left(2), batteriesHolder, "Two batteries. They still work.");
		// With canUse set, the item's Use button records it in MASTER for use with something else
		// instead of refusing.
		key.canUse = batteries.canUse = true;
		key.collider.radius = batteries.collider.radius = 0.1f;

		// The clock shares the key's spot and gives it; texts are passed in order, here three of
		// them.
		Examinable("Clock", Right(2), key, true, "An old clock. It stopped at a quarter past three.", "There is something behind the clock face... a small bronze key!", "Just an old clock.");
		Examinable("Cardboard boxes", Left(2), batteries, true, "Boxes full of old things.", "At the bottom there are some batteries.", "Nothing more in the boxes.");

		Door("Hall door", Right(3));
		// The switch is built as a door, so it gets a frame, a hinge, Doors and door sounds
		// besides SwitchOnOff.
		GameObject toggle = Door("Light switch", Left(3));
		SwitchOnOff light = Add<SwitchOnOff>(toggle);
		Add<Renderer>(toggle);
		light.elSwitch = toggle;
		light.elSpotLight = Add<Light>(Obj("Hall lamp", 28, 7, Z(3)));
		light.mat1 = new Material { name = "switch_off" };
		light.mat2 = new Material { name = "switch_on" };

		GameObject projector = Obj("Projector", Right(4), null, "Projector");
		Col(projector, 0.4f);
		Projector_on_off beam = Add<Projector_on_off>(projector);
		beam.proj = Add<Projector>(projector);
		beam.spotlight = Add<Light>(projector);
		beam.proj.enabled = beam.spotlight.enabled = false;

		Examinable("Physics Book", Left(4), null, true, "A physics book. A page is marked.", "You copy the marked page into your notes.", "A physics book.");
		Examinable("GrandMa's Note", Right(5), null, true, "A note, in grandma's hand.", "You keep the note.", "The place where the note was.");
		Examinable("Experiment Phase 1", Left(5), null, true, "A lab report: \"Experiment Phase 1\".", "You keep the report.", "Someone wrote 1984 on the cover.");

		GameObject table = Obj("Hammer table", Right(6));
		// The hammer starts as a child of its table at the same spot; original_padre keeps that
		// table for GrabIt.
		GameObject hammer = Obj("Hammer", Right(6), table);
		Add<Rigidbody>(hammer);
		Col(hammer, 0.25f);
		Add<AudioSource>(hammer).clip = Clip("hammer_hit");
		GrabIt grab = Add<GrabIt>(hammer);
		grab.GrabItName = "Hammer";
		grab.P1_Right_Hand = GameObject.Find("Player/PlayerAnim/RightHand");
		grab.p1 = anim;
		grab.p1_camera = cam;
		grab.original_padre = table;
		Col(Obj("Cube", Left(6)), 0.4f);

		// Must be made before the Puzzle calls below and in Level01, which find it by this name.
		GameObject swap = Obj("Puzzle GUI", 0, 0, 0);
		Swapcamera leave = Add<Swapcamera>(swap);
		leave.enabled = false;
		leave.mainCam = cam.GetComponent<Camera>();
		leave.gskin = skin;
		Transform broken = Obj("brick_wall2_after", Left(8)).transform;
		Add<Animation>(broken.gameObject).Add("Broken", 2);
		Sounding(broken.gameObject, "brick_break");
		Add<brickwall_sound>(broken.gameObject);
		Host.Prefab(broken.gameObject);
		// Examined with activate false and a single text; the Laptop puzzle takes this wall as its
		// objDestroy, and its Examinable holds the broken wall's transform.
		GameObject wall = Examinable("brick_wall2_before", Left(8), null, false, "A brick wall. It sounds hollow.");
		wall.GetComponent<Examinable>().intercamba_obj = broken;
		// Lock1 is puzzle 1, camera at (120, 50, 0), with five pieces of type 0 named "Lock1 piece
		// 1" to "Lock1 piece 5".
		Puzzle("Lock1", 1, Right(7), 0, 5, 7, true, null);
		Puzzle("BasementDoor", 2, Left(7), 1, 5, 1, true, null);
		GameObject laptop = Obj("Cube_002", Right(8));
		Add<TextMesh>(Obj("laptop_number", Right(8), laptop));
		Puzzle("Laptop", 3, Right(8), 2, 10, 0, true, wall);
		Puzzle("Cajonera_Puzz1", 4, Right(9), 3, 3, 0, true, cajoneraLock);

		// Zones behind the start.
		string[] zones = { "Patio", "Stair_col1", "Stair_col2", "Atico" };
		for (int k = 0; k < zones.Length; k++)
		{
			// k = 0 to 3 puts the zones at Walk(-1) to Walk(-4), z = -21.7 down to -33.7, each a
			// trigger of radius 1.2.
			GameObject zone = Obj(zones[k], Walk(-1 - k));
			Col(zone, 1.2f, true);
			Add<Colliders>(zone).p1_cont = cam.GetComponent<TodoSonido>();
		}
		GameObject use = Obj("Event_Use", Walk(-5));
		Col(use, 1.2f, true);
		Event_Use ev = Add<Event_Use>(use);
		ev.p1_script = control;
		ev.event_name = "attic_window";

		// The scares, in order.
		Fear hall = Scare("2floor_door_and_chair", Walk(-6), 1.5f);
		hall.activateObject = Door("Second floor door", new Vector3(28, 5.4f, Z(-6)));
		hall.moveObject = new[] { Sounding(Obj("Chair", 28, 4.6f, Z(-6) - 2), "chair_slide") };
		Scare("ImHERE", Walk(-7), 1.5f);
		GameObject ghost = Sounding(Obj("Ghost1", 30, 5.4f, Z(-8) - 3), "ghost_moan");
		Add<Renderer>(ghost).enabled = false;
		Scare("Ghost1_F", Walk(-8), 1.5f).moveObject = new[] { ghost };

		// The basement stairs: the top is to the right of the start, the bottom in front of the landing.
		Col(Obj("basement_stair_col", 35, 5.4f, -17.7f), 0.5f);
		Col(Obj("basement_stair_col_down", 33, -0.32f, -17.7f), 0.5f);
		GameObject skeleton = Sounding(Obj("Skeleton", Landing.x, Landing.y, Landing.z + 2), "bones");
		Add<Animation>(skeleton).Add("ImHere", 2.5f);
		// Inactive from the start; the Basement_skeleton trigger holds it as activateObject.
		skeleton.SetActiveRecursively(false);
		Scare("Basement_skeleton", Landing, 2).activateObject = skeleton;
		GameObject sphere = Sounding(Obj("Sphere2", Landing.x, Landing.y + 0.8f, Landing.z - 2.5f), "sphere_hum");
		Add<Animation>(sphere).Add("Sphere2_anim", 2);
		// Both basement scares are triggers of radius 2 at the same Landing point.
		Scare("WiredChairs", Landing, 2).moveObject = new[] {
			Sounding(Obj("Wired chair 1", Landing.x - 2, Landing.y, Landing.z + 1), "chair_creak"),
			Sounding(Obj("Wired chair 2", Landing.x - 2, Landing.y, Landing.z - 1), "chair_creak"),
			sphere, Door("Basement room door", new Vector3(Landing.x - 3, Landing.y + 0.8f, Landing.z)) };

		Add<thundersound_random>(Sounding(Obj("Thunder", 30, 20, 0), "thunder"));
		GameObject land = Obj("Terrain", 0, 0, 0);
		Add<Terrain>(land).terrainData.size = new Vector3(50, 10, 50);
		Add<Terrain_ReSize>(land).terreno = land.GetComponent<Terrain>();
		Add<Events_controller>(Obj("Events", 0, 0, 0));
	}

	// The ghost of the ending stands behind the place where the Heritage note is read.
	static void Ending()
	{
		GameObject ghost = Obj("fantasma", 30, 4.6f, Z(10) - 2.5f, null, "final");
		Add<Renderer>(ghost).enabled = false;
		Col(ghost, 0.5f, true, false);
		Add<Animation>(ghost).Add("FINAL", 3);
		fantasma_final final = Add<fantasma_final>(ghost);
		final.enabled = false;
		final.P1_MainCam = cam;
		// Three stops around station 10, 2 to each side and 4 ahead, each with a disabled collider
		// of radius 1.
		final.stopP1 = new[] { Obj("stop 1", 28, 4.6f, Z(10)), Obj("stop 2", 32, 4.6f, Z(10)), Obj("stop 3", 30, 4.6f, Z(10) + 4) };
		foreach (GameObject g in final.stopP1) Col(g, 1, false, false);
		inventory.fantasma = ghost;
	}

	static Objects_1 Item(string name, Vector3 p, GameObject parent, string text)
	{
		GameObject g = Obj(name, p, parent, "Object");
		Add<Renderer>(g);
		Add<Rigidbody>(g);
		Col(g, 0.3f);
		Objects_1 o = Add<Objects_1>(g);
		o.obName = name;
		o.graph = Tex(name + " picture");
		o.invScript = inventory;
		o.canbeTaken = true;
		o.obText = text;
		return o;
	}

	static GameObject Examinable(string name, Vector3 p, Objects_1 give, bool activate, params string[] texts)
	{
		GameObject g = Obj(name, p, null, "Examinables");
		Col(g, 0.4f);
		Examinable e = Add<Examinable>(g);
		e.exName = name;
		e.exText = texts;
		e.activate = activate;
		e.giveObject = give;
		e.p1 = player;
		e.gskin = skin;
		return g;
	}

	// A door turns on its frame: the "open" animation is on the door's parent's parent.
	static GameObject Door(string name, Vector3 p)
	{
		GameObject frame = Obj(name + " frame", p);
		Add<Animation>(frame).Add("open", 1);
		// Frame, hinge and door all start at p, chained in that order.
		GameObject door = Obj(name, p, Obj(name + " hinge", p, frame), "Moveable");
		Col(door, 0.5f);
		Sounding(door, "door_open", "door_close");
		Add<Doors>(door);
		return door;
	}

	static Fear Scare(string name, Vector3 p, float radius)
	{
		GameObject g = Obj(name, p);
		Col(g, radius, true);
		Fear f = Add<Fear>(g);
		f.P1_MainCam = control;
		f.moveAmount = 1;
		return f;
	}

	// A puzzle: the object to click, and apart its camera (with its Puzzle_Check) and the pieces before it,
	// in a row 2 units ahead (two rows of five for the laptop's keys).
	static GameObject Puzzle(string name, int n, Vector3 p, int type, int pieces, int positions, bool clickable, GameObject destroy)
	{
		Vector3 o = new Vector3(100 + 20 * n, 50, 0);
		GameObject view = Obj(name + " cam", o);
		Camera cam2 = Add<Camera>(view);
		cam2.enabled = false;
		Puzzle_Check check = Add<Puzzle_Check>(view);
		check.Puzzle_name = name;
		check.gskin = skin;
		check.orden = new int[5];
		// A null destroy gives a new "<name> lock" 0.5 below p.
		check.objDestroy = destroy ? destroy : Obj(name + " lock", p.x, p.y - 0.5f, p.z);
		check.obj_involved = new GameObject[pieces];
		for (int i = 0; i < pieces; i++)
		{
			// For the laptop, i = 7 gives x = -1 + 0.5 * 2 = 0 and y = -0.3, the second row; for
			// other types, i = 4 gives x = 1, y = 0.
			float x = type == 2 ? -1 + 0.5f * (i % 5) : -1 + 0.5f * i, y = type == 2 ? (i < 5 ? 0.3f : -0.3f) : 0;
			string piece = type == 2 ? "col_laptop_" + i : type == 3 ? "cajonera_puzz_col" + (i + 1) : name + " piece " + (i + 1);
			GameObject g = check.obj_involved[i] = Obj(piece, o.x + x, o.y + y, o.z + 2);
			Col(g, 0.2f);
			if (type == 3) g.transform.localRotation = Quaternion.Euler(0, 90, 0);
			Puzzle_move m = Add<Puzzle_move>(g);
			m.moveBone = g.transform;
			m.pos_Num = positions;
			m.movement_Type = type;
			m.ob_orden = check;
			// Type 2 takes the place of digit i in "1984" plus one: i = 1 gives 1 and i = 9 gives
			// 2; digits not in it give 0, made 5 on the next line.
			m.ob_orden_esto = type == 1 ? i + 1 : type == 2 ? "1984".IndexOf((char)('0' + i)) + 1 : 0;
			if (type == 2 && m.ob_orden_esto == 0) m.ob_orden_esto = 5;
		}
		GameObject g2 = Obj(name, p, null, "Puzz_Ex");
		// clickable becomes the collider's enabled flag.
		Col(g2, 0.4f, false, clickable);
		puzzle z = Add<puzzle>(g2);
		z.exName = name == "Cajonera_Puzz1" ? "Chest of drawers" : name;
		z.mainCam = cam.GetComponent<Camera>();
		z.Cam2 = cam2;
		z.puzz_N = n;
		z.cam2_script = (Swapcamera)GameObject.Find("Puzzle GUI").GetComponent(typeof(Swapcamera));
		return g2;
	}
}
