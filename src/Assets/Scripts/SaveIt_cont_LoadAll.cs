/*
 * Restores a saved game from the text files of the slot folder named by SaveLoadSlots under the
 * data path, over two calls. The first call runs while waitUntilLoaded is 0: it reads the tagged
 * objects, examinables, doors, puzzles, passed events and notes, sets waitUntilLoaded to 1 and
 * returns. The next call restores the player and the weather and light flags, then sets
 * waitUntilLoaded back to 0 and clears LoadAllFuck and MASTER.loadFromStart. Each file is read
 * line by line in the same order as the objects it belongs to, so the number and order of objects
 * in the scene must match what was saved.
 */
using System;
using System.IO;

public partial class SaveIt_cont
{
	//----------------------------------------------------------------------------------------
	//----------------------------------------------------------------------------------------
			//LOAD
	//----------------------------------------------------------------------------------------
	//----------------------------------------------------------------------------------------
	public virtual void LoadAll()
	{
		// One reader is reused for every file, and each file is closed before the next one is
		// opened.
		StreamReader sr;
		//el jugador se coloca en el update siguiente:
		if (waitUntilLoaded == 0)
		{
			//OBJETOS CON NUMERO:
			sr = new StreamReader(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "001" + ".txt");
			UnityEngine.GameObject[] objetos = UnityEngine.GameObject.FindGameObjectsWithTag("Object");
			foreach (UnityEngine.GameObject ob in objetos)
			{
				ob.transform.position = new UnityEngine.Vector3(float.Parse(sr.ReadLine()), float.Parse(sr.ReadLine()), float.Parse(sr.ReadLine()));
				ob.transform.eulerAngles = new UnityEngine.Vector3(float.Parse(sr.ReadLine()), float.Parse(sr.ReadLine()), float.Parse(sr.ReadLine()));
				// Renderer and canbeTaken are both set before the inventory check below, which
				// reads them to decide whether to call Grab.
				ob.renderer.enabled = bool.Parse(sr.ReadLine());
				((Objects_1)ob.GetComponent(typeof(Objects_1))).slotN = int.Parse(sr.ReadLine());
				((Objects_1)ob.GetComponent(typeof(Objects_1))).SaveLoadObAff = bool.Parse(sr.ReadLine());
				((Objects_1)ob.GetComponent(typeof(Objects_1))).flashight_batteries = bool.Parse(sr.ReadLine());
				ob.rigidbody.useGravity = bool.Parse(sr.ReadLine());
				ob.collider.enabled = bool.Parse(sr.ReadLine());
				((Objects_1)ob.GetComponent(typeof(Objects_1))).canbeTaken = bool.Parse(sr.ReadLine());
				//estaba en el inventario:
				if (ob.renderer.enabled == false && ((Objects_1)ob.GetComponent(typeof(Objects_1))).canbeTaken == true)
					((Objects_1)ob.GetComponent(typeof(Objects_1))).Grab();
			}//end loading objects
			sr.Close();


			//EXAMINABLES
			sr = new StreamReader(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "002" + ".txt");
			UnityEngine.GameObject[] examinables = UnityEngine.GameObject.FindGameObjectsWithTag("Examinables");
			// A line is read only for examinables that have an Examinable whose exText has a
			// Length above 1. Others read no line, so the file holds one line for each examinable
			// that qualifies.
			for (int i1 = 0; i1 < examinables.Length; i1++)
				if (((Examinable)examinables[i1].GetComponent(typeof(Examinable))) != null && ((Examinable)examinables[i1].GetComponent(typeof(Examinable))).exText.Length > 1)
				{
					((Examinable)examinables[i1].GetComponent(typeof(Examinable))).activate_n = int.Parse(sr.ReadLine());
				}
			sr.Close();


			//PUERTAS
			sr = new StreamReader(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "003" + ".txt");
			// Every object tagged Moveable must have a Doors component, and each one reads one
			// line.
			UnityEngine.GameObject[] puertas = UnityEngine.GameObject.FindGameObjectsWithTag("Moveable");
			foreach (UnityEngine.GameObject ob in puertas)
			{
				((Doors)ob.GetComponent(typeof(Doors))).open = bool.Parse(sr.ReadLine());
			}//end loading doors
			sr.Close();


			//PUZLES
			sr = new StreamReader(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "004" + ".txt");
			// One line is read for each PuzzleObjectState entry, in array order.
			for (int i = 0; i < PuzzleObjectState.Length; i = i + 1)
				((Puzzle_Check)PuzzleObjectState[i].GetComponent(typeof(Puzzle_Check))).correcto = int.Parse(sr.ReadLine());
			sr.Close();
			sr = new StreamReader(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "004b" + ".txt");
			// The 004b file is opened even when there is no counter object, in which case it is
			// closed without reading.
			if (PuzzleCounter[0] != null)
				((puzzle)PuzzleCounter[0].GetComponent(typeof(puzzle))).contador = int.Parse(sr.ReadLine());
			sr.Close();


			//EVENTOS: los que ya pasaron se quitan, como cada uno se quita al acabar
			sr = new StreamReader(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "005" + ".txt");
			// The saved event count goes to MASTER.Event_N, and that many FearEventsDone entries
			// are destroyed from the start. For example, a count of 3 destroys indices 0, 1 and 2
			// and leaves the field NumEv_sequence at 3.
			NumeroEvento = int.Parse(sr.ReadLine());
			sr.Close();
			MASTER.Event_N = NumeroEvento;
			for (NumEv_sequence = 0; NumEv_sequence < NumeroEvento; NumEv_sequence = NumEv_sequence + 1)
				Destroy(FearEventsDone[NumEv_sequence].gameObject);


			//NOTES
			sr = new StreamReader(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "007" + ".txt");
			// The notes list is replaced rather than added to. The first line of the file is
			// skipped, and each line after it is pushed until the end of the file.
			MASTER.notes = new UnityScript.Lang.Array();
			sr.ReadLine();
			string nota;
			while ((nota = sr.ReadLine()) != null)
				MASTER.notes.Push(nota);
			sr.Close();

			// The player is restored only on the next call, once waitUntilLoaded is 1.
			waitUntilLoaded = 1;
			return;
		}


		//JUGADOR
		sr = new StreamReader(UnityEngine.Application.dataPath + "/Heritage_Saves/" + SaveLoadSlots + "/" + "006" + ".txt");
		// The player file holds 9 lines: three for position, three for angles, then sube,
		// ISraining and LucesOFF.
		Jugador.transform.position = new UnityEngine.Vector3(float.Parse(sr.ReadLine()), float.Parse(sr.ReadLine()), float.Parse(sr.ReadLine()));
		Jugador.transform.eulerAngles = new UnityEngine.Vector3(float.Parse(sr.ReadLine()), float.Parse(sr.ReadLine()), float.Parse(sr.ReadLine()));
		((Player_Control)UnityEngine.GameObject.Find("Main Camera").GetComponent(typeof(Player_Control))).sube = bool.Parse(sr.ReadLine());
		MASTER.ISraining = bool.Parse(sr.ReadLine());
		MASTER.LucesOFF = bool.Parse(sr.ReadLine());
		sr.Close();

		//the end, no load more.
		waitUntilLoaded = 0;
		// waitUntilLoaded was reset to 0 just above, so the next LoadAll starts again with the
		// first phase.
		LoadAllFuck = false;
		MASTER.loadFromStart = false;
	}
}//END CLASS
