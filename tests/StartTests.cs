// Issue 2: the intro, the main menu, options, walking in level01, the pause menu and the credits.
using Xunit;

public class StartTests
{
	[Fact]
	public void Intro_fades_through_its_logos_to_the_menu()
	{
		string o = Play.Run("intro", "wait 200\nscreen\nwait 200\nscreen\nwait 300\nscreen");
		Assert.Contains("[gui] DrawTexture \"logo_heritage\"", o);
		Assert.Contains("[gui] DrawTexture \"logo_studio\"", o);
		Assert.Contains("[level] Master_Create\n[level] menu_options", o);
		Assert.Contains("[gui] Button \"New Game\"", o);
	}
}
