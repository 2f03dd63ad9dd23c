/*
 * Scrolls a credits label up the screen at 15 pixels per second between fixed top and bottom
 * banners, then sets MASTER.escena to 0 and loads loading_scene.
 */
using System;

[Serializable]
public class credits_controller : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUISkin gui_piel;
	private float scrollUP;
	public virtual void Start() => UnityEngine.Screen.lockCursor = false;
	public virtual void Update()
	{
		// scrollUP reaches 710 after about 47.3 seconds (710 / 15); holding escape ends the
		// credits at once.
		scrollUP += UnityEngine.Time.deltaTime * 15;
		if (scrollUP >= 710 || UnityEngine.Input.GetKey("escape"))
		{
			MASTER.escena = 0;
			UnityEngine.Application.LoadLevel("loading_scene");
		}
	}
	//----------------------------------------------------------------------------------------
	//	OnGUI
	//----------------------------------------------------------------------------------------
	public virtual void OnGUI()
	{
		UnityEngine.GUI.skin = gui_piel;
		UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, 40), "press ESC if you don't care who made this game", "Hud_text");
		// The label's top is at Screen.height - scrollUP, so the text starts at the bottom edge
		// and rises as scrollUP grows.
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 200, UnityEngine.Screen.height - scrollUP, 400, 800), ("Tomas Ferrer" + "\n" + "3D modeler - Textures - Programming - Game idea" + "\n\n" + "Pablo Ruiz Soto" + "\n" + "3D/2D artist - Textures - Music" + "\n\n" + "Thanks to:" + "\n" + "Luis Brenner" + "\n" + "   for kettle, hammer, glass, phone" + "\n" + "   radio and washer models" + "\n" + "Clara Ferrer for voice acting" + "\n" + "\n\n" + "Special thanks" + "\n" + "to you, for playing Heritage") + "\n\n");
		UnityEngine.GUI.Box(new UnityEngine.Rect(0, UnityEngine.Screen.height - 40, UnityEngine.Screen.width, 40), "No, there's nothing more after credits.", "Hud_text");
	}
}
