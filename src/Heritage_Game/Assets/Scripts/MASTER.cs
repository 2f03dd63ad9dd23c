/*
 * Holds game-wide settings and progress in static fields, so every script reads the same values
 * without a reference. Awake keeps this object alive across scene loads and stores the starting
 * screen size.
 */
using UnityEngine;

[System.Serializable]
public class MASTER : MonoBehaviour 
{
	
	static public string inv_obj_1 = "";
	static public string inv_obj_2 = "";
	
	static public float SoundVolume = 1f;
	static public float MusicVolume = 1f;
	
	static public bool usewith = false;
	static public bool LoUsaCon = false;
	
	static public bool WindowMode;
	static public float ScrResolutionW;
	static public float ScrResolutionH;
	
	static public string Lenguage = "English";
	static public int Event_N = 0;
	static public int Puzzle_N = 0;
	static public int escena = 0;
	
	static public bool loadFromStart = false;
	static public int loadFromStartSlot = 0;
	
	static public bool ISraining = false;
	static public bool LucesOFF = false;
	static public bool equipedWeapon = false;
	
		/// <summary>
		/// Collected note names, added by Examinable when a note's second text is confirmed with E.
		/// </summary>
		static public UnityScript.Lang.Array notes = new UnityScript.Lang.Array();
		
	public virtual void  Awake () {
	
		DontDestroyOnLoad(this);
		ScrResolutionW = Screen.width;
		ScrResolutionH = Screen.height;
		
	}
}
