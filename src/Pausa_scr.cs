/*
 * Shows a pause menu with Unity's immediate-mode GUI and, while this component is enabled, turns
 * off camera look, unlocks the cursor and sets time scale to zero; OnDisable undoes all three.
 * Each OnGUI call draws one page picked by menuState: main, load, options or save. Options write
 * volume, resolution and window mode into MASTER's static fields. The load and save pages list
 * four slot folders by the first line of each slot's 000.txt: loading sets MASTER fields and opens
 * loading_scene, and saving passes the slot index to SaveIt_cont's static fields.
 */
using UnityEngine;
using System;
using System.IO;
using Boo.Lang;

[Serializable]
public class Pausa_scr : MonoBehaviour {
	public Texture logo;
	public Texture menufondo;
	public GUISkin gskin;
	public Texture2D butState;
	public Texture fondoTodo;
	/// <summary>
	/// Slider values are kept between GUI calls because HorizontalSlider returns the new value only
	/// for the current call; both start at full volume.
	/// </summary>
	private float hSliderValue = 1.0f;
	private float hSliderValue2 = 1.0f;
	/// <summary>
	/// Fullscreen toggle state, copied to MASTER.WindowMode only on a call where a resolution was
	/// clicked.
	/// </summary>
	private bool mV = true;
	/// <summary>
	/// Set to 1 by any resolution button and cleared again later in that same OnGUI call.
	/// </summary>
	private int Res = 0;
	/// <summary>
	/// 1 lists 16:9 resolutions and 0 lists 4:3 ones.
	/// </summary>
	private int Aspect = 1;
	private float guiRatio;
	private float sWidth;
	private Vector3 GUIsF;
	/// <summary>
	/// 0 main, 1 load, 2 options, 3 save.
	/// </summary>
	private int menuState = 0;
	private Vector2 scrollPosition = Vector2.zero;
	private int qualityLevel = 0;
	private String qualityText = "";
	
	/// <summary>
	/// Starts far outside the scroll view so no marker shows until a resolution is clicked; clicks
	/// set it to that row's offset, 0 to 160.
	/// </summary>
	private int butStateY = -2000;
	
	public MouseLook P1cam;
	
	
	/// <summary>
	/// Paired with the end of OnGUI, which pauses things on every GUI call, so only disabling the
	/// component resumes time and look.
	/// </summary>
	public virtual void OnDisable(){
		
		P1cam.enabled = true; 
		Screen.lockCursor = true;
		
		Time.timeScale = 1;
		}
	
	
	public virtual void OnGUI() {
		GUI.skin = gskin;
		GUI.depth = 0;
		
		GUI.DrawTexture(new Rect (0,0, Screen.width, Screen.height), fondoTodo);
		
		sWidth = Screen.width;
		// Scale against a 1920-wide layout: at 1280 wide, guiRatio is about 0.667, so the 563x398
		// logo draws at about 375x265.
		guiRatio = sWidth / 1920;
		GUIsF = new Vector3(guiRatio,guiRatio, 1);
		GUI.matrix = Matrix4x4.TRS(new Vector3(GUIsF.x, GUIsF.y, 0), Quaternion.identity, GUIsF);
		
		
		GUI.DrawTexture(new Rect (0,0,563,398), logo);
		
		GUI.matrix = Matrix4x4.TRS (new Vector3(Screen.width/2 -400*GUIsF.x,Screen.height - 800*GUIsF.y, 0), Quaternion.identity, GUIsF);
		
		
		GUI.DrawTexture(new Rect (-200,0,400,800), menufondo);
		
		// Origin is 100 scaled units above the bottom edge, so negative Y stacks rows upward: Quit
		// at -150 up to New Game at -550.
		GUI.matrix = Matrix4x4.TRS (new Vector3(Screen.width/2 -400*GUIsF.x,Screen.height - 100*GUIsF.y, 0), Quaternion.identity, GUIsF);
		
		switch (menuState) {
			case 0: 
				if(GUI.Button(new Rect (-200,-550,400,100), "New Game")) {
					MASTER.Event_N = 0;
					MASTER.Puzzle_N = 0;
					
					MASTER.escena = 1;
                    Application.LoadLevel("loading_scene");
					}
											
				if(GUI.Button(new Rect (-200,-450,400,100), "Load Game")) menuState = 1;
				if(GUI.Button(new Rect (-200,-350,400,100), "Save Game")) menuState = 3;
				if(GUI.Button(new Rect (-200,-250,400,100), "Options")) menuState = 2;
				if(GUI.Button(new Rect (-200,-150,400,100), "Quit Game")) Application.Quit();
				
				break;
						
			case 1: 
				LoadSlots();
								
				if(GUI.Button(new Rect (-200,-50,400,100), "Back")) menuState = 0;
				break;
			
			case 2: 
				// Volumes go to MASTER on every call, so they take effect without Done & Apply.
				GUI.Box(new Rect (-150,-650, 400, 30), "Sound Volume", "while_loading");
				hSliderValue = GUI.HorizontalSlider(new Rect(-150, -600, 300, 30), hSliderValue, 0.0f, 1.0f);
				MASTER.SoundVolume = hSliderValue;
				
				GUI.Box(new Rect (-150,-550, 400, 30), "Music Volume", "while_loading");
				hSliderValue2 = GUI.HorizontalSlider(new Rect(-150, -500, 300, 30), hSliderValue2, 0.0f, 1.0f);
				MASTER.MusicVolume = hSliderValue2;
				
				if(GUI.Button(new Rect (-100,-450,100,30), "16:9")) Aspect = 1;
				if(GUI.Button(new Rect (0,-450,100,30), "4:3")) Aspect = 0;
				
				// The view is 100 tall over 190 of content, so the lower resolution rows need
				// scrolling.
				scrollPosition = GUI.BeginScrollView(new Rect (-160, -400, 310, 100),scrollPosition, new Rect (0, 0, 290, 190));
				
				switch (Aspect) {
					case 0: 
						if(GUI.Button(new Rect (0,   0,350,38 ),"1600 x 1200"))  
						{Res = 1; MASTER.ScrResolutionW=1600; MASTER.ScrResolutionH=1200; butStateY = 0;}
						if(GUI.Button(new Rect (0, 40,350,38 ),"1200 x 900")) 
						{Res = 1; MASTER.ScrResolutionW=1200; MASTER.ScrResolutionH=900;  butStateY = 40;}
						if(GUI.Button(new Rect (0, 80,350,38 ),"1024 x 768"))
						{Res = 1; MASTER.ScrResolutionW=1024; MASTER.ScrResolutionH=768;  butStateY = 80;}
						if(GUI.Button(new Rect (0,120,350,38 ),"800 x 600"))
						{Res = 1; MASTER.ScrResolutionW=800;  MASTER.ScrResolutionH=600;  butStateY = 120;}
						if(GUI.Button(new Rect (0,160,350,38 ),"640 x 480"))
						{Res = 1; MASTER.ScrResolutionW=640;  MASTER.ScrResolutionH=480;  butStateY = 160;}
						break;
					case 1:
						if(GUI.Button(new Rect (0,   0,350,30 ),"1920 x 1080")) 
						{Res = 1; MASTER.ScrResolutionW=1920; MASTER.ScrResolutionH=1080; butStateY = 0;}
						if(GUI.Button(new Rect (0, 40,350,38 ),"1600 x 900")) 
						{Res = 1; MASTER.ScrResolutionW=1600; MASTER.ScrResolutionH=900;  butStateY = 40;}
						if(GUI.Button(new Rect (0, 80,350,38 ),"1280 x 720"))
						{Res = 1; MASTER.ScrResolutionW=1280; MASTER.ScrResolutionH=720;  butStateY = 80;}
						if(GUI.Button(new Rect (0, 120,350,38 ),"960 x 540"))
						{Res = 1; MASTER.ScrResolutionW=960;  MASTER.ScrResolutionH=540;  butStateY = 120;}
						if(GUI.Button(new Rect (0, 160,350,38 ),"640 x 360"))
						{Res = 1; MASTER.ScrResolutionW=640;  MASTER.ScrResolutionH=360;  butStateY = 160;}       
						break;
					}
				
				// The marker keeps the last clicked row's Y, so switching aspect leaves it on the
				// same row number.
				GUI.DrawTexture(new Rect (0, butStateY, 50, 38), butState);
				
				GUI.EndScrollView();

				mV = GUI.Toggle (new Rect (-150,-250,300,38), mV, "FullScreen");
				
				GUI.Box(new Rect (-150,-200, 400, 30), "Quality Level", "while_loading");
				// The cast truncates, so a slider value of 4.9 gives 4, and level 5 needs the far
				// right end.
				qualityLevel = (int)GUI.HorizontalSlider(new Rect(-150, -150, 300, 30),qualityLevel, 0.0f, 5.0f);
				switch (qualityLevel) {
					case 0: 
						UnityEngine.QualitySettings.currentLevel = QualityLevel.Fastest ; 
						qualityText = "Very Low";
						break;
					case 1: 
						UnityEngine.QualitySettings.currentLevel = QualityLevel.Fast ; 
						qualityText = "Low";
						break;
					case 2: 
						UnityEngine.QualitySettings.currentLevel = QualityLevel.Simple ; 
						qualityText = "Normal";
						break;
					case 3: 
						UnityEngine.QualitySettings.currentLevel = QualityLevel.Good ; 
						qualityText = "High";
						break;	
					case 4: 
						UnityEngine.QualitySettings.currentLevel = QualityLevel.Beautiful ; 
						qualityText = "Very High";
						break;
					case 5: 
						UnityEngine.QualitySettings.currentLevel = QualityLevel.Fantastic ; 
						qualityText = "Ultra";
						break;	
					
				}
				GUI.Box(new Rect (-150,-100, 400, 30), qualityText, "while_loading");
				
				// Toggling fullscreen without picking a resolution leaves WindowMode unchanged,
				// though fullScreen below still takes mV.
				if (Res == 1) {
					MASTER.WindowMode = mV;
					Res = 0;
				}
				
				if(GUI.Button(new Rect (-200,-50,400,100), "Done & Apply")) {
					// Uses whatever resolution MASTER holds, which may come from earlier pages or
					// scenes.
					Screen.SetResolution ((int)MASTER.ScrResolutionW, (int)MASTER.ScrResolutionH, MASTER.WindowMode);
					Screen.fullScreen = mV;
					menuState = 0;
				}
				
				break;
			
			case 3: 
				SaveSlots();
				if(GUI.Button(new Rect (-200,-50,400,100), "Back")) menuState = 0;
				break;
		}
		
		// Runs after every page on each OnGUI call.
		P1cam.enabled = false; 
		Screen.lockCursor = false;
		
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Slot i's button sits at -550 + 100*i, so slot 3 ends at -150 and leaves -50 for Back; each
	/// slot file is read again on every GUI call.
	/// </summary>
	public virtual void LoadSlots(){
		 for (int i = 0; i < 4; i++) {
               if (File.Exists(Application.dataPath +"/Heritage_Saves/"+ i +"/"+ "000.txt")) {
                  StreamReader readtext = new StreamReader(Application.dataPath +"/Heritage_Saves/"+ i +"/"+ "000.txt");
                  string InfoCapt = readtext.ReadLine();
                  readtext.Close();
                  if(GUI.Button(new Rect (-200,-550+(100*i),400,100), "Slot " + i.ToString() + ":\n" + InfoCapt.ToString(), "SLSlots")){
					  // Disabling first runs OnDisable, which restores time scale and cursor
					  // before the level loads.
					  enabled = false;
					  MASTER.loadFromStart = true;
					  MASTER.loadFromStartSlot = i;
					  MASTER.escena = 1;
                      Application.LoadLevel("loading_scene");
				  }
				   }
               else{
				  // An empty slot's button does nothing when clicked.
				  if(GUI.Button(new Rect (-200,-550+(100*i),400,100), "Slot " + i.ToString() + ":\nEmpty", "SLSlots")){}
				  }
            }
		
	}
	
	/// <summary>
	/// Uses the same layout as LoadSlots, but clicking an empty or filled slot stores the same
	/// index and flag, and the page stays open.
	/// </summary>
	public virtual void SaveSlots(){
		 for (int i = 0; i < 4; i++) {
               if (File.Exists(Application.dataPath +"/Heritage_Saves/"+ i +"/"+ "000.txt")) {
                  StreamReader readtext = new StreamReader(Application.dataPath +"/Heritage_Saves/"+ i +"/"+ "000.txt");
                  string InfoCapt = readtext.ReadLine();
                  readtext.Close();
                  if(GUI.Button(new Rect (-200,-550+(100*i),400,100), "Slot " + i.ToString() + ":\n" + InfoCapt.ToString(), "SLSlots")){
					  SaveIt_cont.SaveLoadSlots = i;
					  SaveIt_cont.SaveAllFuck = true;
					  }
				   }
               else{
				  if(GUI.Button(new Rect (-200,-550+(100*i),400,100), "Slot " + i.ToString() + ":\nEmpty", "SLSlots")){
					  SaveIt_cont.SaveLoadSlots = i;
					  SaveIt_cont.SaveAllFuck = true;
					  }
				  }
            }
		
	}
}
