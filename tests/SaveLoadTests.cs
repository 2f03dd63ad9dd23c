// Save Game in the pause menu, and Load Game in the main menu and the pause menu (SaveIt_cont).
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveLoadTests
{
	/// <summary>
	/// Save2 opens the pause menu and clicks the same spot twice, first on Save Game and then on
	/// slot 2, whose button covers (240,420) to (507,487).
	/// </summary>
	const string Save2 = "key escape\nclick 370 450\nclick 370 450\nwait 2\n";

	static string Level(string commands) => Play.Run("level01", commands);

	/// <summary>
	/// Slot files always sit in folder "2", the slot that Save2 clicks.
	/// </summary>
	static string Slot(string file) => Path.Combine(Play.Saves, "Heritage_Saves", "2", file + ".txt");

	static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	// Job 1: four slots, Empty until one is clicked; that one gets 000-007 and 004b and shows its date.
	[Fact]
	public void Save_Game_lists_the_slots_writes_the_clicked_one_and_shows_its_date()
	{
		string o = Level("key escape\nclick 370 450\nwait\nscreen\nclick 370 450\nwait 2\nscreen");
		for (int i = 0; i < 4; i++) Assert.Contains($"Button \"Slot {i}:\\nEmpty\" SLSlots", o);
		foreach (string f in new[] { "000", "001", "002", "003", "004", "004b", "005", "006", "007" }) Assert.True(File.Exists(Slot(f)), f);
		// The slot label is the first line of 000, so that line is the date the slot shows.
		Assert.Contains($"Button \"Slot 2:\\n{File.ReadLines(Slot("000")).First()}\" SLSlots (240,420,267,67)", o);
	}

	// Job 2: a flashlight dragged to slot 3, the Hall door open and the player's place come back from the main menu.
	[Fact]
	public void Load_Game_in_the_main_menu_brings_back_the_saved_level_and_an_empty_slot_does_nothing()
	{
		Level("hold w 40\nturn 90 0\nclick\nwait 2\nkey tab\nclick 380 212\nclick 690 300\nkey tab\nturn -90 0\nhold w 80\nturn 90 0\nclick\nturn 45 0\n" + Save2);
		Transform p = GameObject.Find("Player").transform;
		string place = p.position + " " + p.eulerAngles, saved = Path.GetDirectoryName(Slot(""));
		Play.Run("menu_options", "");
		foreach (string f in Directory.GetFiles(saved)) File.Copy(f, Slot(Path.GetFileNameWithoutExtension(f)));
		string o = Play.More("click 1000 380\nclick 1000 320\nwait\nscreen\nclick 1000 450\nwait 5\nkey tab\nscreen");
		// A missing "Empty" label gives -1, which fails the range, so an empty Slot 0 must be
		// drawn, and still be clicked without effect, before the level starts loading.
		Assert.InRange(o.IndexOf("Button \"Slot 0:\\nEmpty\""), 0, o.IndexOf("[level] loading_scene\n[level] level01"));
		Assert.Contains("DrawTexture \"Flashlight picture\" - (597,209,88,108)", o);
		Assert.Contains("[audio] Hall door: door_open", o);
		p = GameObject.Find("Player").transform;
		Assert.Equal(place, p.position + " " + p.eulerAngles);
	}

	// 001, 002 and 007: the key, used on the box, stays out of the inventory and the opened box stays in; 007's leading
	// blank line is skipped, and the saved notes take the place of those held before.
	[Fact]
	public void Pause_menu_load_leaves_a_used_item_out_and_puts_back_only_the_saved_notes()
	{
		Level("hold w 40\nturn -90 0\nclick\nwait 2\nturn 90 0\nhold w 40\nturn 90 0\nclick\nkey e\nclick\nkey e\nwait 3\nkey tab\nrclick 465 263\nclick 465 220\nwait\nclick 377 263\nwait 2\nkey tab\n" + Save2);
		Assert.Equal(new[] { "", "Jewelry Box note" }, File.ReadAllLines(Slot("007")));
		// This note is pushed after the save, so it must be gone once the save is loaded.
		MASTER.notes.Push("Physics Book");
		string o = Play.More("click 370 650\nclick 370 380\nclick 370 320\nclick 370 450\nwait 5\nclick\nkey tab\nscreen\nkey n\nscreen");
		Assert.Contains("Box \"Just an old clock.\"", o);
		Assert.Contains("inventory_background", o);
		Assert.Contains("Jewelry Box picture", o);
		Assert.DoesNotContain("Key picture", o);
		Assert.Contains("Button \"Jewelry Box note\" press_e (525,260,", o);
		Assert.DoesNotContain("Physics Book", o);
	}

	// 003-006: Event_N 3 removes the first three Fear triggers only; a solved puzzle, the rain, the lights and sube come back.
	[Fact]
	public void Load_removes_the_Fear_triggers_of_passed_events_and_brings_back_rain_lights_stairs_and_puzzles()
	{
		Level(Save2);
		// These files are written after Save2, so the load reads these values and not the ones
		// just saved.
		File.WriteAllText(Slot("003"), "False\nTrue\nFalse\nFalse\n");
		File.WriteAllText(Slot("004"), "1\n0\n0\n0\n0\n");
		File.WriteAllText(Slot("005"), "3\n");
		File.WriteAllText(Slot("006"), "31\n4.6\n-17.7\n0\n90\n0\nFalse\nTrue\nTrue\n");
		string o = Play.More("click 370 650\nclick 370 380\nclick 370 450\nwait 5\nscreen");
		// Unity's bool cast is false for a null GameObject, so the first three objects must be
		// gone and the last two must remain.
		Assert.Equal(new[] { false, false, false, true, true }, new[] { "2floor_door_and_chair", "ImHERE", "Basement_skeleton", "Ghost1_F", "WiredChairs" }.Select(n => (bool)GameObject.Find(n)));
		Assert.Contains("Box \"Climb up\"", o);
		Assert.Contains("Button \"I solved it!\"", o);
		Assert.Null(GameObject.Find("Lock1 lock"));
		Assert.True(Get<IsItRaining>("IsItRaining").enabled);
		Assert.False(Get<Light>("Hall lamp").enabled);
	}
}
