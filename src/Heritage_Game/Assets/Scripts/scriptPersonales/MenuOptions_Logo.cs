/*
 * Draws the main menu with immediate-mode GUI, scaled from a 1920-wide layout and anchored to the
 * bottom-right corner, and switches panels through menuState. Starting or loading a game sets
 * MASTER.escena to 1 and loads loading_scene, which LoadingScreen maps to level01. Options write
 * volumes and the picked resolution into MASTER as they change, and only Apply pushes resolution
 * and fullscreen to the screen.
 */
using UnityEngine;

[System.Serializable]
public class MenuOptions_Logo : MonoBehaviour 
{
	
	public Texture logo;
	public Texture menufondo;
	
	public GUISkin gskin;
	
	public Texture2D butState;
	public Texture2D keyboardTex;
	
	float guiRatio;
	float sWidth;
	
	
	
	Vector3 GUIsF;
	
	/// <summary>
	/// 0 is the main buttons, 1 the save slots, 2 the options and 3 the controls.
	/// </summary>
	int menuState = 0;
	

	
	float hSliderValue = 1.0f;
	float hSliderValue2 = 1.0f;
	
	
	bool mV = true;
	
	int Res = 0;
	int Aspect = 1;
	
	Vector2 scrollPosition = Vector2.zero;
	

	int qualityLevel = 0;
	string qualityText = "";
	
	/// <summary>
	/// Y of the marker beside the picked resolution row; -2000 keeps it outside the scroll view
	/// until a row is picked.
	/// </summary>
	int butStateY = -2000;
	
	public virtual void  OnGUI () {
		
		
	GUI.skin = gskin;
	
	GUI.depth = 0; // 0 is THE TOP
	
	Screen.lockCursor = false;
	Screen.showCursor = true;
	
	 sWidth = Screen.width;
	
	// At 1280 pixels wide the ratio is 0.667, so a 400-unit button draws about 267 pixels wide;
	// height is scaled by the same width ratio.
	guiRatio = sWidth/1920; 
		
	GUIsF = new Vector3(guiRatio,guiRatio,1);
	
	GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x,GUIsF.y,0), Quaternion.identity, GUIsF); 
	GUI.DrawTexture(new Rect(0,0,563,398),logo);
	
	
	// Anchors the backdrop to the bottom-right: the -200..200 rect spans from 600 to 200 scaled
	// units left of the right edge, down to the bottom.
	GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width-400*GUIsF.x, Screen.height-800*GUIsF.y,0), Quaternion.identity, GUIsF);
	GUI.DrawTexture(new Rect(-200,0,400,800),menufondo);
	

	// Buttons use negative y above an origin 100 scaled units up from the bottom, so the stack
	// grows upward.
	GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width-400*GUIsF.x, Screen.height-100*GUIsF.y,0), Quaternion.identity, GUIsF);
	switch(menuState){
		
		case 0:
			if(GUI.Button(new Rect(-200,-550,400,100), "New Game"))
			{
				MASTER.escena = 1; //level01
				Application.LoadLevel("loading_scene");
			}	
			if(GUI.Button(new Rect(-200,-450,400,100), "Load Game"))
			{
			
				menuState = 1;
			
			}
			if(GUI.Button(new Rect(-200,-350,400,100), "Options"))
			{
			
				menuState = 2;
			
			}
			if(GUI.Button(new Rect(-200,-250,400,100), "Controls"))
			{
			
				menuState = 3;
			
			}
			if(GUI.Button(new Rect(-200,-150,400,100), "Quit Game"))
			{
				Application.Quit();
			}	
			break;
			
		case 1:
			LoadSlots();
			if(GUI.Button(new Rect(-200,-50,400,100), "Back"))
			{
			
				menuState = 0;
			
			}
			
			break;
		
		case 2:
			

			GUI.Box(new Rect(-150,-650,400,30), "Sound Volume","while_loading");	
			hSliderValue =  GUI.HorizontalSlider (new Rect (-150, -600, 300, 30), hSliderValue, 0.0f, 1.0f);
			MASTER.SoundVolume = hSliderValue;	
			
			GUI.Box(new Rect(-150,-550,400,30), "Music Volume","while_loading");	
			hSliderValue2 =  GUI.HorizontalSlider (new Rect (-150, -500, 300, 30), hSliderValue2, 0.0f, 1.0f);
			MASTER.MusicVolume = hSliderValue2;	

		
			
			// Aspect picks which resolution list the scroll view shows; it starts at 1, the 16:9
			// list.
			if(GUI.Button(new Rect(-100,-450,100,30), "16:9"))
			{ Aspect = 1;}
			if(GUI.Button(new Rect(0,-450,100,30), "4:3"))
			{ Aspect = 0;}
			
			
			// The 310x100 viewport shows about two and a half of the 40-unit-spaced rows; the rest
			// is reached by scrolling.
			scrollPosition = GUI.BeginScrollView (new Rect (-160,-400,310,100), scrollPosition, new Rect (0, 0, 290, 190));
			switch (Aspect) 
			{
				case 0:
							
				if(GUI.Button(new Rect(0,0,350,38), "1600 x 1200"))
				{
					Res = 1;
					MASTER.ScrResolutionW = 1600;
					MASTER.ScrResolutionH = 1200;
					butStateY = 0;
				}
				if(GUI.Button(new Rect(0,40,350,38), "1200 x 900"))
				{
					Res = 1;
					MASTER.ScrResolutionW = 1200;
					MASTER.ScrResolutionH = 900;
					butStateY = 40;
				}
				if(GUI.Button(new Rect(0,80,350,38), "1024 x 768"))
				{
					Res = 1;
					MASTER.ScrResolutionW = 1024;
					MASTER.ScrResolutionH = 768;
					butStateY = 80;
				}	
				if(GUI.Button(new Rect(0,120,350,38), "800 x 600"))
				{
					Res = 1;
					MASTER.ScrResolutionW = 800;
					MASTER.ScrResolutionH = 600;
					butStateY = 120;
				}
				if(GUI.Button(new Rect(0,160,350,38), "640 x 480"))
				{
					Res = 1;
					MASTER.ScrResolutionW = 640;
					MASTER.ScrResolutionH = 480;
					butStateY = 160;
				}
				break;
 
				case 1:
							
				if(GUI.Button(new Rect(0,0,350,30), "1920 x 1080"))
				{
					Res = 1;
					MASTER.ScrResolutionW = 1920;
					MASTER.ScrResolutionH = 1080;
					butStateY = 0;
				}
				if(GUI.Button(new Rect(0,40,350,38), "1600 x 900"))
				{
					Res = 1;
					MASTER.ScrResolutionW = 1600;
					MASTER.ScrResolutionH = 900;
					butStateY = 40;
				}
				if(GUI.Button(new Rect(0,80,350,38), "1280 x 720"))
				{
					Res = 1;
					MASTER.ScrResolutionW = 1280;
					MASTER.ScrResolutionH = 720;
					butStateY = 80;
				}	
				if(GUI.Button(new Rect(0,120,350,38), "960 x 540"))
				{
					Res = 1;
					MASTER.ScrResolutionW = 960;
					MASTER.ScrResolutionH = 540;
					butStateY = 120;
				}
				if(GUI.Button(new Rect(0,160,350,38), "640 x 360"))
				{
					Res = 1;
					MASTER.ScrResolutionW = 640;
					MASTER.ScrResolutionH = 360;
					butStateY = 160;
				}
				break;
				
			}
			
			
			 GUI.DrawTexture(new Rect(0,butStateY,50,38), butState); 
			
			GUI.EndScrollView ();
			
			
			mV = GUI.Toggle (new Rect (-150,-250,300,38), mV, "FullScreen");
			
			
			GUI.Box(new Rect(-150, -200,400,30), "Quality Level","while_loading");
			// The cast truncates, so a slider at 4.9 gives 4; level 5 is reached only at the far
			// right end.
			qualityLevel  = (int)GUI.HorizontalSlider (new Rect (-150, -150, 300, 30), qualityLevel, 0.0f, 5.0f);
			
			
				switch(qualityLevel){
				
				case 0:
					QualitySettings.currentLevel = QualityLevel.Fastest;
					qualityText = "Very Low";
				break;
				case 1:
					QualitySettings.currentLevel = QualityLevel.Fast;
					qualityText = "Low";
				break;
				case 2:
					QualitySettings.currentLevel = QualityLevel.Simple;
					qualityText = "Normal";
				break;
				case 3:
					QualitySettings.currentLevel = QualityLevel.Good;
					qualityText = "High";
				break;
				case 4:
					QualitySettings.currentLevel = QualityLevel.Beautiful;
					qualityText = "Very High";
				break;
				case 5:
					QualitySettings.currentLevel = QualityLevel.Fantastic;
					qualityText = "Ultra";
				break;
				
				}
			GUI.Box(new Rect(-150, -100,400,30), qualityText,"while_loading");
			
			// Res is raised by any resolution click and copies the FullScreen toggle into
			// MASTER.WindowMode once. Toggling alone leaves MASTER.WindowMode unchanged, though
			// Apply still sets Screen.fullScreen from mV.
			if(Res == 1)
			{
				MASTER.WindowMode = mV;

				
				Res = 0;
			}
			
			if(GUI.Button(new Rect(-200,-50,400,100), "Done & Apply"))
			{
			
				// Uses the size stored in MASTER, which this menu leaves unchanged if no row was
				// picked; the next line then sets fullscreen from the toggle.
				Screen.SetResolution((int)MASTER.ScrResolutionW, (int)MASTER.ScrResolutionH, MASTER.WindowMode);
				Screen.fullScreen = mV;
				menuState = 0;
			
			}
		
		break;
		
		case 3:
			
			if(GUI.Button(new Rect(-200,-50,400,100), "Back"))
			{
			
				menuState = 0;
			
			}
			
			// Recentres the GUI matrix so the 620-unit keyboard picture sits mid-screen; it comes
			// after Back because matrix changes affect only later draws.
			GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width/2 - 310*GUIsF.x, Screen.height/2 -310*GUIsF.y,0), Quaternion.identity, GUIsF);
			GUI.DrawTexture(new Rect(0,0,620,620), keyboardTex);
			
		break;
	}			
	
	}
	
	
	//Load Saved Games
	
	public virtual void  LoadSlots () {
	
			// Checks four slots, 0 to 3, at dataPath/Heritage_Saves/<slot>/000.txt and labels each
			// button with the file's first line; an empty file gives nothing after the colon.
			// Buttons sit at -550 + 100*slot, where the main-menu buttons would be.
			for(var x = 0; x < 4; x++)
			{
			
				if(System.IO.File.Exists(Application.dataPath + "/Heritage_Saves/" + x + "/" + "000.txt"))
				{
					var sr2 = new System.IO.StreamReader(Application.dataPath +  "/Heritage_Saves/" + x + "/" +  "000.txt");
					var wrs = sr2.ReadLine();
					sr2.Close();
					if(GUI.Button(new Rect(-200,-550 + (100 * x) ,400,100),"Slot " + x + ":\n" + wrs,"SLSlots"))
					{
		
						// Clicking a saved slot flags a load, records the slot and goes through
						// loading_scene to level01, like New Game.
						MASTER.loadFromStart = true;
						MASTER.loadFromStartSlot = x;
						
						MASTER.escena = 1; //level01 
						Application.LoadLevel("loading_scene");
	
					}	
				
				}
				else
				{
				
					// Empty slots are drawn as buttons, but clicking them does nothing.
					if(GUI.Button(new Rect(-200,-550 + (100 * x) ,400,100),"Slot " + x + ":\nEmpty","SLSlots"))
					{

							
					}
				
					
				}

			}
		
			
	}
}
