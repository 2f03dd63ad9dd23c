/*
 * Writes the current game state to numbered text files in a per-slot save folder under
 * Application.dataPath, one value per line. Other code requests work by setting SaveLoadSlots and
 * the static SaveAllFuck or LoadAllFuck flags; Update then calls SaveAll or LoadAll, and SaveAll
 * clears its flag when it finishes. Start copies the volume settings from MASTER, and when
 * MASTER.loadFromStart is set it takes MASTER.loadFromStartSlot and raises LoadAllFuck, so loading
 * begins on the next Update. Each file's line order is the format that a reader must follow.
 */
using System;
using System.IO;

[Serializable]
public partial class SaveIt_cont : UnityEngine.MonoBehaviour
{
	//----------------------------------------------------------------------------------------
	//	Data to save in file
	//----------------------------------------------------------------------------------------

	public static bool SaveAllFuck;
	public static bool LoadAllFuck;
	public Puzzle_Check[] PuzzleObjectState = new Puzzle_Check[]{};
	public puzzle[] PuzzleCounter = new puzzle[]{};
	public Fear[] FearEventsDone = new Fear[]{};
	int NumeroEvento = 0;
	int NumEv_sequence = 0;
	public UnityEngine.GameObject Jugador;
	//numero del slot donde guardar la partida
	public static int SaveLoadSlots;
	//espera 1 update a cargar posiciones del jugador y camara
	int waitUntilLoaded = 0;
	public float musicV;
	public float soundV;

	//----------------------------------------------------------------------------------------
	//----------------------------------------------------------------------------------------
	//	Start/Update
	//----------------------------------------------------------------------------------------
	//----------------------------------------------------------------------------------------
	public virtual void Start()
	{
		soundV = MASTER.SoundVolume;
		musicV = MASTER.MusicVolume;


		if (MASTER.loadFromStart == true)
		{
			SaveLoadSlots = MASTER.loadFromStartSlot;
			LoadAllFuck = true;
		}


	}
	public virtual void Update()
	{
		if (SaveAllFuck == true)
			SaveAll();


		if (LoadAllFuck == true)
			LoadAll();
	}
	//----------------------------------------------------------------------------------------
	//----------------------------------------------------------------------------------------
			//SAVE
	//----------------------------------------------------------------------------------------
	//----------------------------------------------------------------------------------------
	public virtual void SaveAll()
	{
		waitUntilLoaded = 0;
		//tiempo:
		StreamWriter sw = new StreamWriter(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "000" + ".txt");
		sw.WriteLine(DateTime.Now);
		sw.Close();


		//OBJETOS CON NUMERO:
		sw = new StreamWriter(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "001" + ".txt");
		// File 001 gets 13 lines per object tagged Object: position x, y, z; Euler angles x, y, z;
		// renderer enabled; Objects_1 slotN, SaveLoadObAff and flashight_batteries; gravity;
		// collider enabled; and canbeTaken. Three objects give 39 lines.
		UnityEngine.GameObject[] objetos = UnityEngine.GameObject.FindGameObjectsWithTag("Object");
		foreach (UnityEngine.GameObject ob in objetos)
		{
			sw.WriteLine(ob.transform.position.x);
			sw.WriteLine(ob.transform.position.y);
			sw.WriteLine(ob.transform.position.z);
			sw.WriteLine(ob.transform.eulerAngles.x);
			sw.WriteLine(ob.transform.eulerAngles.y);
			sw.WriteLine(ob.transform.eulerAngles.z);
			sw.WriteLine(ob.renderer.enabled);
			sw.WriteLine(((Objects_1)ob.GetComponent(typeof(Objects_1))).slotN);
			sw.WriteLine(((Objects_1)ob.GetComponent(typeof(Objects_1))).SaveLoadObAff);
			sw.WriteLine(((Objects_1)ob.GetComponent(typeof(Objects_1))).flashight_batteries);
			sw.WriteLine(ob.rigidbody.useGravity);
			sw.WriteLine(ob.collider.enabled);
			sw.WriteLine(((Objects_1)ob.GetComponent(typeof(Objects_1))).canbeTaken);
		}//end saving objects
		sw.Close();


		//EXAMINABLES
		sw = new StreamWriter(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "002" + ".txt");
		UnityEngine.GameObject[] examinables = UnityEngine.GameObject.FindGameObjectsWithTag("Examinables");
		// Only examinables that have an Examinable component with an exText longer than 1 write a
		// line, so file 002 can hold fewer lines than there are tagged objects.
		for (int i1 = 0; i1 < examinables.Length; i1++)
			if (((Examinable)examinables[i1].GetComponent(typeof(Examinable))) != null && ((Examinable)examinables[i1].GetComponent(typeof(Examinable))).exText.Length > 1)
			{
				sw.WriteLine(((Examinable)examinables[i1].GetComponent(typeof(Examinable))).activate_n);
			}
		sw.Close();


		//PUERTAS
		sw = new StreamWriter(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "003" + ".txt");
		// Each Moveable object writes one open flag, read from its Doors component.
		UnityEngine.GameObject[] puertas = UnityEngine.GameObject.FindGameObjectsWithTag("Moveable");
		foreach (UnityEngine.GameObject ob in puertas)
		{
			sw.WriteLine(((Doors)ob.GetComponent(typeof(Doors))).open);
		}//end saving objects
		sw.Close();


		//PUZLES
		sw = new StreamWriter(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "004" + ".txt");
		for (int i = 0; i < PuzzleObjectState.Length; i = i + 1)
			sw.WriteLine(((Puzzle_Check)PuzzleObjectState[i].GetComponent(typeof(Puzzle_Check))).correcto);
		sw.Close();
		sw = new StreamWriter(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "004b" + ".txt");
		// File 004b always gets exactly one line: the counter of the first PuzzleCounter entry, or
		// 0 when that entry is null.
		if (PuzzleCounter[0] != null)
			sw.WriteLine(((puzzle)PuzzleCounter[0].GetComponent(typeof(puzzle))).contador);
		else
			sw.WriteLine("0");
		sw.Close();


		//EVENTOS
		sw = new StreamWriter(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "005" + ".txt");
		sw.WriteLine(MASTER.Event_N);
		sw.Close();


		//JUGADOR
		sw = new StreamWriter(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "006" + ".txt");
		sw.WriteLine(Jugador.transform.position.x);
		sw.WriteLine(Jugador.transform.position.y);
		sw.WriteLine(Jugador.transform.position.z);
		sw.WriteLine(Jugador.transform.eulerAngles.x);
		sw.WriteLine(Jugador.transform.eulerAngles.y);
		sw.WriteLine(Jugador.transform.eulerAngles.z);
		sw.WriteLine(((Player_Control)UnityEngine.GameObject.Find("Main Camera").GetComponent(typeof(Player_Control))).sube);
		// MORE DATA OF THIS FILE LIKE ENVIRONMENT OF GAME
		sw.WriteLine(MASTER.ISraining);
		sw.WriteLine(MASTER.LucesOFF);

		sw.Close();


		//NOTES
		sw = new StreamWriter(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "007" + ".txt");
		// File 007 starts with an empty line, so the note titles begin on the second line.
		sw.WriteLine();
		for (int i = 0; i < MASTER.notes.length; i = i + 1)
			sw.WriteLine(MASTER.notes[i]);
		sw.Close();

		//the end, no save more.
		SaveAllFuck=false;
	}
}//END CLASS
