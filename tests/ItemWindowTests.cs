// The item window (Use, Drop, Exit) that a right-click opens in the inventory, and combining items.
using UnityEngine;
using Xunit;

public class ItemWindowTests
{
	// Takes what lies at station 1 (Jewelry Box or Flashlight) into slot 0 and what station 2 gives (Small
	// Bronze Key from the Clock or Batteries from the boxes) into slot 1, then opens the inventory.
	static string Take(bool box, bool batteries) => "hold w 40\nturn " + (box ? "-90" : "90") + " 0\nclick\nwait 2\nturn " + (box ? "90" : "-90") + " 0\nhold w 40\nturn " + (batteries ? "-90" : "90") + " 0\nclick\nkey e\nclick\nkey e\nwait 3\nkey tab\n";
	// Use on the item in slot 1, then a click on the item in slot 0.
	const string UseOn = "rclick 465 263\nclick 465 220\nwait\nclick 377 263\nwait\nscreen\n";
	/// <summary>
	/// Flashlight turns right at station 1 and takes only the Flashlight into slot 0, then opens
	/// the inventory. UseSlot0 right-clicks slot 0 at (377,263) and clicks (377,220), which lies in
	/// the top button of the window that opens at y 209.
	/// </summary>
	const string Flashlight = "hold w 40\nturn 90 0\nclick\nwait 2\nkey tab\n", UseSlot0 = "rclick 377 263\nclick 377 220\nwait\n";
	/// <summary>
	/// The slot flag is unboxed straight to bool, so the cast throws if that element of s1_ocupado
	/// holds anything but a bool.
	/// </summary>
	static bool Taken(int slot) => (bool)GameObject.Find("Player/Main Camera").GetComponent<Player_Inventory>().s1_ocupado[slot];

	[Fact]
	public void Right_click_opens_Use_Drop_Exit_Exit_closes_it_and_Drop_puts_the_item_where_the_player_stands()
	{
		// Turning left at station 1 takes the Jewelry Box into slot 0, and the right-click on that
		// slot opens the three-button window checked next.
		string o = Play.Run("level01", "hold w 40\nturn -90 0\nclick\nwait 2\nkey tab\nrclick 377 263\nscreen");
		Assert.Contains("[gui] Button \"Use\" - (333,209,88,25)\n[gui] Button \"Drop\" - (333,234,88,25)\n[gui] Button \"Exit\" - (333,259,88,25)", o);
		// (377,270) falls inside the Exit rect (333,259,88,25), whose y runs from 259 to 284.
		o = Play.More("click 377 270\nwait\nscreen");
		Assert.DoesNotContain("Exit", o);
		Assert.Contains("[gui] DrawTexture \"Jewelry Box picture\" - (333,209,88,108)", o);
		Assert.True(Taken(0));
		// (377,245) falls inside the Drop rect, y 234 to 259, so this drops the box.
		Assert.DoesNotContain("Jewelry Box picture", Play.More("rclick 377 263\nclick 377 245\nwait\nscreen"));
		GameObject box = GameObject.Find("Jewelry Box");
		Assert.Equal(GameObject.Find("Player").transform.position, box.transform.position);
		Assert.True(box.renderer.enabled && box.rigidbody.useGravity);
		Assert.False(Taken(0));
	}

	[Fact]
	public void Small_Bronze_Key_opens_the_Jewelry_Box_the_key_leaves_and_the_box_stays()
	{
		Play.Run("level01", Take(true, false));
		// Take(true, false) puts the Jewelry Box in slot 0 and the Small Bronze Key in slot 1.
		// UseOn then uses the key on the box.
		Assert.Contains("[gui] Button \"You opened the Jewelry Box with the Small Bronze Key\\nYou found a note inside.\" Hud_text", Play.More(UseOn));
		Assert.Single(MASTER.notes, "Jewelry Box note");
		// A click at (640,480) dismisses the message. Afterwards only the box is drawn, and the
		// key's slot is free.
		string o = Play.More("click 640 480\nwait\nscreen");
		Assert.DoesNotContain("You opened", o);
		Assert.Contains("DrawTexture \"Jewelry Box picture\" - (333,209,88,108)", o);
		Assert.DoesNotContain("Key picture", o);
		Assert.True(Taken(0) && !Taken(1));
	}

	[Fact]
	public void Using_an_item_with_the_wrong_one_does_not_work()
	{
		// Take(false, false) puts the Flashlight in slot 0 and the key in slot 1, which is a pair
		// that does not combine, so both items stay.
		Assert.Contains("[gui] Button \"Hm... that doesn't work\" Hud_text", Play.Run("level01", Take(false, false) + UseOn));
		Assert.True(Taken(0) && Taken(1));
	}

	[Fact]
	public void Batteries_make_the_Flashlight_work_and_then_Use_switches_its_light_on_and_off()
	{
		// Take(false, true) puts the Flashlight in slot 0 and the Batteries in slot 1. The
		// Batteries are used up by the combination.
		Assert.Contains("Button \"You put the Batteries in the Flashlight\\nThe flashlight is now functional..\"", Play.Run("level01", Take(false, true) + UseOn));
		Assert.False(Taken(1));
		flashlight f = GameObject.Find("Player/Main Camera").GetComponent<flashlight>();
		// The first click dismisses the message, so that Use on slot 0 reaches the now working
		// flashlight.
		Play.More("click 640 480\n" + UseSlot0);
		Assert.True(f.enabled && f.fl_light.enabled);
		Play.More(UseSlot0);
		Assert.False(f.enabled || f.fl_light.enabled);
	}

	[Fact]
	public void Use_on_an_item_that_cannot_be_used_says_so_until_clicked()
	{
		Assert.Contains("[gui] Button \"I can't use the Flashlight like this.\" Hud_text", Play.Run("level01", Flashlight + UseSlot0 + "screen"));
		// Besides the message, the failed Use leaves MASTER.usewith off and the flashlight
		// component disabled.
		Assert.False(MASTER.usewith || GameObject.Find("Player/Main Camera").GetComponent<flashlight>().enabled);
		Assert.DoesNotContain("like this", Play.More("click 640 480\nwait\nscreen"));
	}

	[Fact]
	public void Closing_the_inventory_closes_the_window_and_its_text()
	{
		// The second right-click reopens the window. Tab twice then closes the inventory and opens
		// it again, so the later screen shows the window and its text did not come back.
		Play.Run("level01", Flashlight + UseSlot0 + "rclick 377 263\nkey tab\nkey tab");
		string o = Play.More("wait\nscreen");
		Assert.DoesNotContain("like this", o);
		Assert.DoesNotContain("Use", o);
	}
}
