// The intro, the main menu, options, walking in level01, the pause menu and the credits.
using UnityEngine;
using Xunit;

public class StartTests
{
	/// <summary>
	/// Returns a component of type T from the object named Main Camera.
	/// </summary>
	static T Cam<T>() where T : Component => GameObject.Find("Main Camera").GetComponent<T>();

	[Fact]
	public void Intro_fades_through_its_logos_to_the_menu_and_escape_skips_it()
	{
		// The waits, 200, 200 and 300 frames, give the two logos time to show and the intro time
		// to move on to the menu.
		string o = Play.Run("intro", "wait 200\nscreen\nwait 200\nscreen\nwait 300\nscreen");
		Assert.Contains("[gui] DrawTexture \"logo_heritage\"", o);
		Assert.Contains("[gui] DrawTexture \"logo_studio\"", o);
		// The intro goes to the menu through Master_Create, which leaves a MASTER object behind.
		Assert.Contains("[level] Master_Create\n[level] menu_options", o);
		Assert.Contains("[gui] Button \"New Game\"", o);
		Assert.True(GameObject.Find("MASTER"));
		// Escape skips both logos: the output ends exactly at the menu, with no GUI lines printed
		// in between.
		Assert.EndsWith("[level] intro\n[level] Master_Create\n[level] menu_options\n", Play.Run("intro", "key escape\nwait 2"));
	}

	[Fact]
	public void Main_menu_starts_a_new_game_shows_the_controls_and_quits()
	{
		// New Game, at y 320, goes through loading_scene to level01, where the house music starts.
		Assert.EndsWith("[level] loading_scene\n[level] level01\n[audio] Main Camera: music_house\n", Play.Run("menu_options", "click 1000 320\nwait 3"));
		// The click at y 520 opens the keyboard controls, 650 is Back, and 587 is Quit Game, which
		// prints [quit].
		string o = Play.Run("menu_options", "click 1000 520\nwait\nscreen\nclick 1000 650\nwait\nscreen\nclick 1000 587\nwait 5");
		Assert.Contains("[gui] DrawTexture \"keyboard_controls\" - (433,153,413,413)", o);
		Assert.Contains("[gui] Button \"Back\" - (880,620,267,67)", o);
		Assert.EndsWith("[gui] Button \"Quit Game\" - (880,553,267,67)\n[quit]\n", o);
	}

	[Fact]
	public void Volume_sliders_set_the_volumes_that_level01_applies()
	{
		// The two clicks on the volume sliders set the sound volume to 0.5 and the music volume to
		// 0.25, before New Game loads level01.
		Play.Run("menu_options", "click 1000 453\nwait\nclick 1013.34 263\nclick 965.84 330\nclick 1000 650\nclick 1000 320\nwait 5");
		Assert.Equal(0.5f, MASTER.SoundVolume, 2);
		Assert.Equal(0.25f, MASTER.MusicVolume, 2);
		Player_Control p = Cam<Player_Control>();
		// audio1 and audio2 take the sound volume and audio3 takes the music volume, each
		// formatted with "0.##".
		Assert.Equal("0.5 0.5 0.25", $"{p.audio1.volume:0.##} {p.audio2.volume:0.##} {p.audio3.volume:0.##}");
	}

	[Fact]
	public void Options_switch_the_resolutions_and_apply_screen_and_quality()
	{
		string o = Play.Run("menu_options", "click 1000 453\nclick 1030 363\nwait\nscreen\nclick 1108 452\nclick 1000 440\nclick 1013 499\nclick 1053 563\nwait\nscreen\nclick 1112 563\nwait\nscreen\nclick 1000 650");
		// The resolution list draws a vertical scrollbar next to its entries.
		Assert.Contains("VerticalScrollbar \"0\" - (1103,387,10,67)", o);
		Assert.Contains("\"1024 x 768\" - (907,440,207,13)\n[gui] Toggle \"FullScreen\" - (913,487,200,25)", o);
		Assert.Contains("\"640 x 480\" - (907,435,207,19)", o);
		Assert.Contains("[gui] Box \"High\" while_loading", o);
		Assert.Contains("[gui] Box \"Ultra\" while_loading", o);
		// Picking 640 x 480, unticking FullScreen and choosing Ultra are applied to Screen and
		// QualitySettings.
		Assert.Equal((640, 480, false), (Screen.width, Screen.height, Screen.fullScreen));
		Assert.Equal(QualityLevel.Fantastic, QualitySettings.currentLevel);
		// Done & Apply with no resolution picked keeps the screen's own.
		Play.Run("intro", "key escape\nwait 2\nclick 1000 453\nclick 1000 650");
		// 1280x720 is the screen size these tests run with.
		Assert.Equal((1280f, 720f), (MASTER.ScrResolutionW, MASTER.ScrResolutionH));
	}

	[Fact]
	public void Walking_crouching_jumping_and_the_music_coming_round()
	{
		string o = Play.Run("level01", "hold w 10");
		Animation a = GameObject.Find("PlayerAnim").animation;
		Assert.True(a.IsPlaying("Walk"));
		// 10 frames of w move the player to z -16.7, checked to 1 decimal.
		Assert.Equal(-16.7f, GameObject.Find("Player").transform.position.z, 1);
		Assert.EndsWith("[audio] Main Camera: footsteps\n", o);
		Play.More("hold d 5");
		Assert.True(a.IsPlaying("Walk_Side_R"));
		Play.More("key c");
		Assert.True(a.IsPlaying("Crouch"));
		// Crouching disables the CharacterMotor, and pressing c again enables it, so the jump can
		// play.
		Assert.False(GameObject.Find("Player").GetComponent<CharacterMotor>().enabled);
		Play.More("key c\nhold space 3");
		Assert.True(GameObject.Find("Player").GetComponent<CharacterMotor>().enabled);
		Assert.True(a.IsPlaying("Jump"));
		// After 300 more frames the house music starts again and is set to loop.
		Assert.Contains("[audio] Main Camera: music_house", Play.More("wait 300"));
		Assert.True(Cam<Player_Control>().audio3.loop);
	}

	[Fact]
	public void Pause_menu_stops_the_game_and_escape_resumes_it()
	{
		Play.Run("level01", "key escape\nhold w 5");
		Assert.True(Cam<Pausa_scr>().enabled);
		// Pausing sets timeScale to 0, disables MouseLook and mutes audio1; escape puts back all
		// three.
		Assert.Equal(0, Time.timeScale);
		Assert.False(GameObject.Find("Player").GetComponent<MouseLook>().enabled);
		Assert.True(Cam<Player_Control>().audio1.mute);
		Play.More("key escape\nwait 2");
		Assert.False(Cam<Pausa_scr>().enabled);
		Assert.Equal(1, Time.timeScale);
		Assert.True(GameObject.Find("Player").GetComponent<MouseLook>().enabled);
		Assert.False(Cam<Player_Control>().audio1.mute);
	}

	[Fact]
	public void Pause_menu_new_game_options_and_quit()
	{
		string o = Play.Run("level01", "turn 180 0\nkey escape\nclick 370 520\nclick 373 263\nwait\nscreen");
		Assert.Equal(0.5f, MASTER.SoundVolume, 2);
		// The pause menu's sound slider shows the same 0.5 value that MASTER holds.
		Assert.Contains("[gui] HorizontalSlider \"0.5\" - (273,253,200,20)", o);
		// Event_N is set to 3 so that New Game's reset to 0 can be seen.
		MASTER.Event_N = 3;
		Assert.EndsWith("[level] loading_scene\n[level] level01\n[audio] Main Camera: music_house\n", Play.More("click 370 650\nclick 370 320\nwait 3"));
		Assert.Equal(0, MASTER.Event_N);
		Assert.EndsWith("[quit]\n", Play.More("key escape\nclick 370 587\nwait"));
	}

	[Fact]
	public void Credits_scroll_and_go_back_to_the_menu_at_their_end_or_on_escape()
	{
		string o = Play.Run("credits", "wait 30\nscreen\nwait 270\nscreen");
		Assert.Contains("[gui] Label \"Tomas Ferrer\\n3D modeler", o);
		// Between frames 30 and 300 the credits label moves up from y 705 to y 570.
		Assert.Contains("(440,705,400,800)", o);
		Assert.Contains("(440,570,400,800)", o);
		// 1130 more frames bring the credits to their end, which returns to the menu through
		// loading_scene.
		Assert.EndsWith("[level] loading_scene\n[level] menu_options\n", Play.More("wait 1130"));
		Assert.EndsWith("[level] credits\n[level] loading_scene\n[level] menu_options\n", Play.Run("credits", "key escape\nwait 2"));
	}
}
