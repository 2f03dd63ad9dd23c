// The jobs of level01, played through the console, and the rules they rest on.
// Stations lie every 40 frames of w along +z; "turn 90 0" faces the thing on the right, "turn -90 0" the left.
using System.Linq;
using UnityEngine;
using Xunit;

public class Level01Tests
{
	// Examines what the crosshair is on to its end: click, E, click, E.
	const string X = "click\nkey e\nclick\nkey e\nwait 2\n";
	/// <summary>
	/// Try clicks (160,25), waits 3 frames and dumps the screen, where the puzzle's verdict is
	/// shown. Leave clicks (50,25) and waits 2 frames; the main camera is enabled again after a
	/// Leave.
	/// </summary>
	const string Try = "click 160 25\nwait 3\nscreen\n", Leave = "click 50 25\nwait 2\n";

	static GameObject G(string n) => GameObject.Find(n);
	/// <summary>
	/// Finds the object by name and returns its component of type T.
	/// </summary>
	static T C<T>(string n) where T : Component => G(n).GetComponent<T>();
	// Starts level01 and plays, failing on any error the game prints.
	static string Run(string s)
	{
		// The level starts with no commands, so that everything in s runs through More and has its
		// printed output checked.
		Play.Run("level01", "");
		return More(s);
	}
	static string More(string s)
	{
		string o = Play.More(s);
		Assert.DoesNotContain("[error]", o);
		return o;
	}
	/// <summary>
	/// Counts lines that begin with s, not lines that merely contain it. For example, in "a\nb
	/// a\na" the prefix "a" gives 2.
	/// </summary>
	static int Count(string o, string s) => o.Split('\n').Count(l => l.StartsWith(s));
	static void Seq(string o, params string[] s)
	{
		int i = 0;
		// Each search starts one past the previous match, so the strings must appear in the given
		// order. A missing string makes IndexOf return -1, which sets i to 0 and fails with x as
		// the message. For example, with o "ab" and s "a", "b": i becomes 1, then IndexOf("b", 1)
		// is 1, so i becomes 2.
		foreach (string x in s) Assert.True((i = o.IndexOf(x, i) + 1) > 0, x);
	}

	// Clicks each puzzle piece of the row, left to right, as often as given.
	static string M(params int[] n) => string.Concat(n.Select((k, i) => string.Concat(Enumerable.Repeat($"click {328 + 156 * i} 360\nwait 10\n", k))));
	/// <summary>
	/// Opens the puzzle with a click, clicks its pieces, then uses Try and Leave. Piece i sits at x
	/// 328+156*i (328, 484, 640, 796, 952), so P(2) clicks (328,360) twice.
	/// </summary>
	static string P(params int[] n) => "click\nwait 2\n" + M(n) + Try + Leave;
	// Lock1 and BasementDoor (station 7), the laptop's code 1984 (8), the chest of drawers (9).
	static readonly string Two = "hold w 280\nturn 90 0\n" + P(0, 1, 3, 5, 6) + "turn -180 0\n" + P(1, 1, 1, 1, 1);
	/// <summary>
	/// Each digit maps to column (digit % 5) at x 328+156*column, on row y 267 for digits below 5
	/// and y 453 otherwise. For 1984: 1 gives (484,267), 9 gives (952,453), 8 gives (796,453) and 4
	/// gives (952,267).
	/// </summary>
	static readonly string Laptop = "turn 90 0\nhold w 40\nturn 90 0\nclick\nwait 2\n" + string.Concat("1984".Select(c => $"click {328 + 156 * ((c - '0') % 5)} {(c < '5' ? 267 : 453)}\nwait\n")) + Try + Leave;
	/// <summary>
	/// From the laptop the player walks on one station to 9 and solves the chest of drawers by
	/// clicking the third piece twice.
	/// </summary>
	static readonly string Four = Two + Laptop + "turn -90 0\nhold w 40\nturn 90 0\n" + P(2);

	[Fact]
	public void Crosshair_names_the_item_examinable_or_puzzle()
	{
		// Before the player moves, nothing is under the crosshair, so no HUD_text is drawn.
		Assert.DoesNotContain("HUD_text", Run("wait\nscreen"));
		string o = More("hold w 40\nturn 90 0\nwait\nscreen");
		Assert.Contains("DrawTexture \"crosshair_take\"", o);
		Assert.Contains("Box \"Flashlight\" HUD_text (565,380,150,25)", o);
		o = More("turn -90 0\nhold w 120\nturn -90 0\nwait\nscreen");
		Assert.Contains("DrawTexture \"crosshair_examine\"", o);
		Assert.Contains("Box \"Physics Book\" HUD_text", o);
		Assert.Contains("Box \"Lock1\" HUD_text", More("turn 90 0\nhold w 120\nturn 90 0\nwait\nscreen"));
	}

	[Fact]
	public void Door_opens_and_closes_and_the_switch_drives_its_light()
	{
		Assert.Contains("Box \"Open\" HUD_text", Run("hold w 120\nturn 90 0\nwait\nscreen"));
		Animation frame = C<Animation>("Hall door frame");
		string o = More("click\nwait 5\nscreen");
		Assert.Contains("[audio] Hall door: door_open", o);
		Assert.Contains("Box \"Close\"", o);
		// Opening plays the "open" clip forward at speed 1. Closing, below, replays the same clip
		// at speed -1, that is, backwards.
		Assert.True(frame.IsPlaying("open") && frame["open"].speed == 1);
		Assert.Contains("[audio] Hall door: door_close", More("click\nwait 5"));
		Assert.True(frame.IsPlaying("open") && frame["open"].speed == -1);
		Seq(More("turn 180 0\nwait\nscreen\nclick\nwait 2\nscreen"), "Box \"Turn On\"", "Box \"Turn Off\"");
		Light lamp = C<Light>("Hall lamp");
		Assert.True(lamp.enabled);
		Assert.Equal("switch_on", C<Renderer>("Light switch").material.name);
		// With MASTER.LucesOFF set, two more clicks on the switch leave the lamp off and the
		// switch's material at switch_off.
		MASTER.LucesOFF = true;
		More("wait\nclick\nwait 2\nclick\nwait 2");
		Assert.False(lamp.enabled);
		Assert.Equal("switch_off", C<Renderer>("Light switch").material.name);
	}

	[Fact]
	public void Projector_toggles_with_its_spotlight()
	{
		Seq(Run("hold w 160\nturn 90 0\nwait\nscreen\nclick\nwait\nscreen"), "Box \"Turn On\"", "Box \"Turn Off\"");
		// The Projector object carries both a Projector and a Light, and the two are switched
		// together.
		Assert.True(C<Projector>("Projector").enabled && C<Light>("Projector").enabled);
		More("click\nwait");
		Assert.False(C<Projector>("Projector").enabled || C<Light>("Projector").enabled);
	}

	[Fact]
	public void Item_out_of_reach_waits_for_E_then_is_taken_shown_and_dragged()
	{
		// From the start position the turned crosshair lands on an item too far to take. The
		// "Can't reach it." box stays up until E is pressed, and the item's renderer stays
		// enabled.
		Assert.Contains("Box \"Can't reach it.\"", Run("turn 26.565 0\nclick\nwait 5\nscreen"));
		Assert.DoesNotContain("Can't reach", More("key e\nwait\nscreen"));
		Assert.True(C<Renderer>("Flashlight").enabled);
		string o = More("turn -26.565 0\nhold w 40\nturn 90 0\nclick\nwait 2\nkey tab\nmouse 377 263\nscreen");
		Assert.False(C<Renderer>("Flashlight").enabled);
		Assert.Equal(14, Count(o, "[gui] Box \"\" - ("));
		Assert.Contains("DrawTexture \"Flashlight picture\" - (333,209,88,108)", o);
		Assert.Contains("TextArea \"An old flashlight.\"", o);
		// Dragging from (340,220) to (600,300) moves the picture's rect from x 333 to x 509.
		Assert.Contains("DrawTexture \"Flashlight picture\" - (509,209,88,108)", More("click 340 220\nclick 600 300\nwait\nscreen"));
	}

	[Fact]
	public void Inventory_takes_the_first_free_slot_and_keeps_a_taken_one()
	{
		const string drag = "key tab\nclick 340 220\nclick 600 300\nkey tab\n";
		Run("hold w 40\nturn 90 0\nclick\nwait 2\n" + drag + "turn 180 0\nclick\nwait 2\n" + drag);
		// The drag moves the Flashlight into slot 2. The Jewelry Box, taken next, then gets slot
		// 0, the first free one.
		Assert.Equal((2, 0), (C<Objects_1>("Flashlight").slotN, C<Objects_1>("Jewelry Box").slotN));
	}

	[Fact]
	public void Examining_goes_through_the_texts_hands_over_items_and_adds_notes()
	{
		// The clock gives a different text on the first click, after E, and on every later
		// examination.
		Seq(Run("hold w 80\nturn 90 0\nclick\nscreen\nkey e\nclick\nscreen\nkey e\nwait 2\nclick\nscreen"), "\"An old clock. It stopped at a quarter past three.\"", "\"There is something behind the clock face... a small bronze key!\"", "\"Just an old clock.\"");
		More("key e\nturn 180 0\n" + X);
		Objects_1 key = C<Objects_1>("Small Bronze Key"), bat = C<Objects_1>("Batteries");
		// The key from the clock lands in slot 0 and the Batteries in slot 1, following the order
		// in which they were taken.
		Assert.Equal((0, 1), (key.slotN, bat.slotN));
		Assert.False(key.renderer.enabled || bat.renderer.enabled);
		More("turn 90 0\nhold w 80\nturn -90 0\n" + X + "turn 90 0\nhold w 40\nturn 90 0\n" + X + "turn 180 0\n" + X);
		// MASTER.notes keeps the notes in the order they were examined.
		Assert.Equal("Physics Book,GrandMa's Note,Experiment Phase 1", string.Join(",", MASTER.notes.Cast<object>()));
	}

	[Fact]
	public void Notes_list_shows_a_note_and_closes()
	{
		Assert.Contains("Button \"Physics Book\" press_e (525,260,230,25)", Run("hold w 160\nturn -90 0\n" + X + "key n\nwait\nscreen"));
		// (640,272) opens the first note in the list, and (640,360) closes the open note back to
		// the list.
		Assert.Contains("Button \"Physics Book\\n-----------------------\\n\"A point in space", More("click 640 272\nwait\nscreen"));
		string o = More("click 640 360\nwait\nscreen");
		Assert.DoesNotContain(" notes (", o);
		Assert.Contains("Button \"Physics Book\" press_e", o);
		Assert.DoesNotContain("\"Physics Book\" press_e", More("key escape\nwait\nscreen"));
	}

	[Fact]
	public void Scares_come_in_order_then_rain_and_lights_out()
	{
		// The path opens the door first, which triggers event 1, then walks through the scare
		// zones in turn.
		string o = Run("hold s 240\nturn -90 0\nclick\nwait 80\nturn 90 0\nhold s 40\nwait 80\nhold w 280\nturn 90 0\nhold w 15\nclick\nwait 10");
		Assert.Equal(2, MASTER.Event_N);
		Assert.True(C<Animation>("Skeleton").IsPlaying("ImHere"));
		o += More("wait 190\nclick\nwait 100\nturn -88.25 0\nhold a 30\nhold s 320\nwait 60");
		Assert.Equal(4, MASTER.Event_N);
		Assert.True(MASTER.ISraining && C<IsItRaining>("IsItRaining").enabled && !MASTER.LucesOFF);
		o += More("hold w 320\nturn 90 0\nhold w 15\nclick\nwait 200");
		Seq(o, "Chair: chair_slide", "Main Camera: whisper_im_here", "Skeleton: bones", "Ghost1: ghost_moan", "Wired chair 1: chair_creak");
		// The sphere's hum plays through, not restarted each frame of the scare.
		Assert.Equal(1, Count(o, "[audio] Sphere2: sphere_hum"));
		Assert.True(MASTER.Event_N == 5 && MASTER.LucesOFF);
		// Each scare's trigger object is gone once it has fired, and G(n) converts to false
		// through UnityEngine.Object's bool operator.
		Assert.All(new[] { "2floor_door_and_chair", "ImHERE", "Basement_skeleton", "Ghost1_F", "WiredChairs" }, n => Assert.False(G(n)));
	}

	[Fact]
	public void Scares_wait_for_the_open_door_and_their_turn()
	{
		// The same walk, made without the door opened first, triggers no scare and leaves Event_N
		// at 0.
		string o = Run("hold s 240\nwait 30\nhold s 40\nwait 80");
		Assert.DoesNotContain("whisper", o);
		Assert.Equal(0, MASTER.Event_N);
		// Opening the door afterwards starts the first scare, which raises Event_N to 1.
		More("hold w 40\nturn -90 0\nclick\nwait 80");
		Assert.Equal(1, MASTER.Event_N);
	}

	[Fact]
	public void Zones_change_the_footsteps_and_Event_Use_marks_its_event()
	{
		Player_Control pc = null;
		// Checks the clip name and the pitch together as one tuple.
		void Steps(string clip, float pitch) => Assert.Equal((clip, pitch), (pc.audio1.clip.name, pc.audio1.pitch));
		string o = Run("hold s 1");
		pc = C<Player_Control>("Main Camera");
		Steps("footsteps", 1.2f);
		o += More("hold s 39");
		Steps("grass_steps", 0.7f);
		o += More("hold s 20");
		Steps("footsteps", 1.2f);
		o += More("hold s 100");
		Steps("attic_steps", 1.2f);
		Assert.Equal("attic_steps", C<TodoSonido>("Main Camera").sonidos[0].name);
		Seq(o, "grass_steps", "footsteps", "stairs_steps", "footsteps", "stairs_steps", "footsteps", "attic_steps");
		More("hold s 40");
		Assert.Equal("attic_window", pc.Event_use);
		More("hold s 20");
		// Leaving the attic window zone sets Event_use back to an empty string.
		Assert.Equal("", pc.Event_use);
	}

	[Fact]
	public void Basement_stairs_climb_down_and_up()
	{
		Assert.Contains("Box \"Climb down\"", Run("turn 90 0\nhold w 15\nscreen\nclick\nwait"));
		Assert.True(C<Animation>("PlayerAnim").IsPlaying("stairs_down"));
		Assert.Contains("Box \"Climb up\"", More("wait 200\nscreen"));
		// Compares to 2 decimal places, which are the places the animation leaves the player at.
		Assert.Equal(-1.12, G("Player").transform.position.y, 2);
		// Down in the basement the player walks again.
		More("hold s 10");
		Assert.Equal(29.98, G("Player").transform.position.x, 1);
		More("click\nwait 100");
		Assert.Equal(4.59, G("Player").transform.position.y, 2);
	}

	[Fact]
	public void Things_out_of_reach_do_nothing()
	{
		// The stairs 4.5 away, the clock 5.8 away, the hammer 8.2 away.
		Assert.DoesNotContain("HUD_text", Run("turn 90 0\nwait\nscreen\nclick\nwait 5\nturn -90 0\nhold w 26\nturn 20.323 0\nclick\nwait 2\nscreen"));
		// The out-of-reach click on the stairs leaves sube as it was, true.
		Assert.True(C<Player_Control>("Main Camera").sube);
		More("turn -20.323 0\nhold w 134\nturn 14.036 0\nclick\nwait 3");
		// The hammer was not picked up and is still parented to its table.
		Assert.Equal("Hammer table", G("Hammer").transform.parent.name);
	}

	[Fact]
	public void Puzzles_are_solved_in_order_and_give_the_view_back()
	{
		string o = Run(Four + "turn 180 0\nclick\nwait 2");
		// The hypercube puzzle switches from the main camera to its own camera and enables the
		// Swapcamera on Puzzle GUI.
		Assert.True(C<Camera>("Hypercube cam").enabled && C<Swapcamera>("Puzzle GUI").enabled);
		Assert.False(C<Camera>("Main Camera").enabled);
		o += More(M(2, 2, 6) + Try + Leave);
		Assert.True(C<Camera>("Main Camera").enabled);
		// Five solutions are counted: Lock1, BasementDoor, the laptop, the chest of drawers and
		// the hypercube.
		Assert.Equal(5, Count(o, "[gui] Button \"I solved it!\""));
		Assert.Equal("1984", C<TextMesh>("Cube_002/laptop_number").text);
		Assert.All(new[] { "Lock1 lock", "BasementDoor lock", "brick_wall2_before", "Cajonera lock", "Hypercube lock" }, n => Assert.False(G(n)));
		Assert.True(G("Hypercube").collider.enabled && G("Heritage").collider.enabled);
	}

	[Fact]
	public void Puzzles_wrong_answers_fail_and_keep_the_lock()
	{
		// 8,1,3,5,5 differs from Lock1's answer of 0,1,3,5,6, so the lock stays.
		string o = Run("hold w 280\nturn 90 0\nclick\nwait 2\n" + M(8, 1, 3, 5, 5) + Try);
		Assert.Contains("\"That didn't work.\"", o);
		Assert.True(G("Lock1 lock"));
		Puzzle_Check door = C<Puzzle_Check>("BasementDoor cam");
		// Lock1 is solved this time with 0,0,0,0,1 clicked on top of the earlier ones.
		// BasementDoor's pieces are then clicked right to left, whereas the answer in Two clicks
		// them left to right.
		o = More(M(0, 0, 0, 0, 1) + Try + Leave + "turn -180 0\nclick\nwait 2\n" + string.Concat(new[] { 952, 796, 640, 484, 328 }.Select(x => $"click {x} 360\nwait 10\n")) + Try);
		Seq(o, "\"I solved it!\"", "\"That didn't work.\"");
		Assert.False(G("Lock1 lock"));
		// A failed attempt leaves the lock and resets every entry of orden to 0.
		Assert.True(G("BasementDoor lock") && door.orden.All(n => n == 0));
	}

	[Fact]
	public void Hammer_is_taken_hits_and_is_dropped()
	{
		Run("hold w 240\nturn 90 0\nclick\nwait 2");
		Assert.Equal("RightHand", G("Hammer").transform.parent.name);
		Player_Control pc = C<Player_Control>("Main Camera");
		// A click with the hammer in hand sets pega, which the hit below clears.
		More("click\nwait");
		Assert.True(pc.pega);
		// The hit on the Cube sounds twice: once for pega, once for the Cube itself.
		Assert.Equal(2, Count(More("turn -180 0\nhold w 12\nwait 2"), "[audio] Hammer: hammer_hit"));
		Assert.False(pc.pega);
		// A right-click puts the hammer back on its table and clears MASTER.equipedWeapon.
		More("rclick\nwait 2");
		Assert.Equal("Hammer table", G("Hammer").transform.parent.name);
		Assert.False(MASTER.equipedWeapon);
	}

	[Fact]
	public void Ending_heritage_note_brings_the_ghost_and_touching_it_rolls_the_credits()
	{
		// The heritage note becomes reachable only once all four of Four's puzzles are solved.
		Assert.Contains("Button \"Heritage:\\n", Run(Four + "turn -90 0\nhold w 40\n" + X + "key n\nwait\nclick 640 272\nwait\nscreen"));
		GameObject ghost = G("fantasma");
		Assert.False(ghost.renderer.enabled);
		// Closing the note and the notes list shows the ghost and turns on the stop colliders.
		string o = More("click 640 360\nkey n\nwait 3");
		Assert.True(ghost.renderer.enabled && ghost.collider.enabled && ghost.GetComponent<fantasma_final>().enabled);
		Assert.All(new[] { "stop 1", "stop 2", "stop 3" }, n => Assert.True(G(n).collider.enabled));
		Assert.Contains("[audio] Main Camera: scream", o);
		Assert.Contains("[audio] Main Camera: music_final", o);
		// Walking back 20 frames touches the ghost, which loads the credits.
		Assert.Contains("[level] credits", More("hold s 20\nwait 3"));
	}

	[Fact]
	public void Thunder_rolls_at_random_the_terrain_shrinks_and_the_brick_wall_breaks()
	{
		Assert.DoesNotContain("thunder", Run("wait 290"));
		Assert.Equal(25.8f, C<Terrain>("Terrain").terrainData.size.x);
		// Every 10 to 30 seconds (300 to 900 frames), never at one fixed pace.
		int[] t = Enumerable.Range(291, 9000).Where(i => More("wait").Contains("[audio] Thunder: thunder")).Prepend(0).ToArray();
		int[] gaps = t.Skip(1).Select((f, i) => f - t[i]).ToArray();
		// The bounds 299 to 901 allow one frame of slack on the 300 to 900 frame interval.
		Assert.All(gaps, g => Assert.InRange(g, 299, 901));
		// More than nine gaps are required, and they must not all be equal, so a fixed pace would
		// fail.
		Assert.True(gaps.Length > 9 && gaps.Distinct().Count() > 1);
		// The laptop's solution breaks the brick wall, which is replaced by a clone of the broken
		// wall.
		string o = More(Two + Laptop);
		Assert.False(G("brick_wall2_before"));
		Assert.Equal(0.7f, G("brick_wall2_after(Clone)").animation["Broken"].speed);
		Assert.Contains("[audio] brick_wall2_after(Clone): brick_break", o);
	}
}
