/*
 * Each frame picks a scene name from MASTER.escena, loads that scene once its stream progress
 * reaches 1, and meanwhile draws a centred 400x200 texture.
 */
using UnityEngine;

[System.Serializable]
public class LoadingScreen : MonoBehaviour 
{

	public Texture2D grafico;
	public string lvlname;
	public GUISkin gSkin;
	
	string texto = "";
	
	public virtual void  Update () {
	
		
		// Any other value keeps the previous lvlname.
		switch(MASTER.escena)
		{
			case 0:
				lvlname = "menu_options";
					break;
			case 1:
				lvlname = "level01";
					break;
		}

		if (Application.GetStreamProgressForLevel(lvlname) == 1) {
			Application.LoadLevel(lvlname);
		}

	}
	
	public virtual void  OnGUI () {
		
		GUI.skin = gSkin;
	
		GUI.DrawTexture(new Rect(Screen.width/2 - 200, Screen.height/2 - 100, 400, 200), grafico);
		
	}
	
}
