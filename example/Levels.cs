// The levels that the scripts load, built in code with blank placeholder art (no scene files).
// level01 is laid out in Level01.cs.
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Made by Register and read by the level builders, so Register must run before any level is
	/// loaded.
	/// </summary>
	public static GUISkin skin;

	public static void Register()
	{
		skin = new GUISkin { name = "heritage_skin" };
		// Each entry is a builder that runs only when that level is loaded, not when it is
		// registered.
		Host.Levels["intro"] = Intro;
		Host.Levels["Master_Create"] = MasterCreate;
		Host.Levels["menu_options"] = Menu;
		// Same builder as the LoadingScreen part of Master_Create, but the object is named
		// "Loading" instead.
		Host.Levels["loading_scene"] = () => Loading("Loading");
		Host.Levels["credits"] = () => Add<credits_controller>(Obj("Credits", 0, 0, 0)).gui_piel = skin;
		Host.Levels["level01"] = Level01;
	}

	static void Intro() => Add<Intro_script>(Obj("Intro", 0, 0, 0)).logos = new Texture[] { Tex("logo_heritage"), Tex("logo_studio") };

	static void MasterCreate()
	{
		Add<MASTER>(Obj("MASTER", 0, 0, 0));
		Loading("LoadingScreen");
	}

	static void Loading(string name)
	{
		LoadingScreen l = Add<LoadingScreen>(Obj(name, 0, 0, 0));
		l.grafico = Tex("loading");
		l.gSkin = skin;
	}

	static void Menu()
	{
		MenuOptions_Logo m = Add<MenuOptions_Logo>(Obj("Menu", 0, 0, 0));
		m.logo = Tex("logo_heritage");
		m.menufondo = Tex("menu_background");
		m.gskin = skin;
		m.butState = Tex("selected");
		m.keyboardTex = Tex("keyboard_controls");
	}

	// Helpers: an object at a world position, a component, a sphere collider, placeholder art.
	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		// A null parent leaves the object at the root; the parent is set before the position, so
		// the given coordinates are world ones.
		g.transform.parent = parent ? parent.transform : null;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Obj(string name, Vector3 p, GameObject parent = null, string tag = "Untagged") => Obj(name, p.x, p.y, p.z, parent, tag);

	static T Add<T>(GameObject g) where T : Component => g.AddComponent<T>();

	static Collider Col(GameObject g, float radius, bool trigger = false, bool enabled = true)
	{
		Collider c = Add<Collider>(g);
		c.radius = radius;
		c.isTrigger = trigger;
		c.enabled = enabled;
		return c;
	}

	/// <summary>
	/// A blank 64 by 64 texture carrying only the name.
	/// </summary>
	static Texture2D Tex(string name) => new Texture2D(64, 64) { name = name };

	/// <summary>
	/// Every clip defaults to a length of 2; Clips always uses that default.
	/// </summary>
	static AudioClip Clip(string name, float length = 2) => new AudioClip { name = name, length = length };

	static AudioClip[] Clips(params string[] names) => System.Array.ConvertAll(names, n => Clip(n));

	// An object that plays sounds from its own TodoSonido.
	static GameObject Sounding(GameObject g, params string[] clips)
	{
		Add<AudioSource>(g);
		Add<TodoSonido>(g).sonidos = Clips(clips);
		return g;
	}
}
