/*
 * Runs the inventory grid and the notes list: Update flips inventoryOff and notas from the tab, n
 * and escape keys, and OnGUI reads those flags every frame to freeze or resume time, switch
 * MouseLook and the cursor lock, and draw whichever panel is open. Choosing a note fills
 * nota_titulo and nota_texto on Player_notes and sets its seeNoteNumber to 1, and Player_notes
 * then draws the note. The slot rectangles in s1 are rebuilt by positionSlots before each
 * inventory draw.
 */
using System;
using System.Linq;

[Serializable]
public class Player_Inventory : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUISkin gskin;
	public UnityEngine.Texture2D backDrop;
	public UnityEngine.Texture2D backNotas;
	public UnityEngine.Vector2 windowSize = new UnityEngine.Vector2(640, 400);
	public bool inventoryOff = true;
	public bool notas;
	/// <summary>
	/// These centre the 640x400 window: on a 1280x720 screen corX is 320 and corY is 160, and
	/// Screen.width / 2 is integer division.
	/// </summary>
	private float corX = (UnityEngine.Screen.width / 2) - 320;
	private float corY = (UnityEngine.Screen.height / 2) - 200;
	private int cuadrox;
	private int cuadroy = 49;
	public MouseLook ownScript;
	public UnityScript.Lang.Array s1_ocupado = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array s1 = new UnityScript.Lang.Array();
	public Pausa_scr pausa;
	private Player_notes tituloYnota;
	private bool elfin;
	public UnityEngine.GameObject fantasma;
	public virtual void Start()
	{
		// This builds two rows of seven 88x108 slots. Slot i in the first row sits at corX + 13 +
		// 88*i, corY + 49. From slot 7 the column restarts and y becomes corY + 155, so slot 9
		// lands at corX + 189, corY + 155. The loop relies on cuadrox and cuadroy still holding 0
		// and 49.
		for (int i = 0; i < 14; ++i)
		{
			s1_ocupado[i] = false;
			if (i == 7)
			{
				cuadroy = 155;
				cuadrox = 0;
			}
			s1[i] = new UnityEngine.Rect(corX + 13 + (88 * cuadrox), corY + cuadroy, 88, 108);
			cuadrox++;
		}
		s1[0] = new UnityEngine.Rect(corX + 13, corY + 49, 88, 108);
		s1[7] = new UnityEngine.Rect(corX + 13, corY + 155, 88, 108);
		tituloYnota = (Player_notes)GetComponent(typeof(Player_notes));
	}
	public virtual void Update()
	{
		// Once the final note has been read and the notes panel is closed, this enables the
		// fantasma object's fantasma_final script, renderer and collider and plays FINAL, on every
		// frame that both conditions hold.
		if (elfin == true && !notas)
		{
			((fantasma_final)fantasma.GetComponent(typeof(fantasma_final))).enabled = true;
			fantasma.renderer.enabled = true;
			fantasma.collider.enabled = true;
			fantasma.animation.Play("FINAL");
		}
		// Opening the inventory closes the notes panel.
		if (UnityEngine.Input.GetKeyDown("tab"))
		{
			inventoryOff = !inventoryOff;
			if (!inventoryOff)
				notas = false;
		}
		if (UnityEngine.Input.GetKeyDown("n"))
		{
			((Player_Control)GetComponent("Player_Control")).audio2.clip = ((TodoSonido)GetComponent("TodoSonido")).sonidos[1];
			((Player_Control)GetComponent("Player_Control")).audio2.Play();
			notas = !notas;
			if (notas == true)
				inventoryOff = true;
			else
				((Player_notes)GetComponent("Player_notes")).seeNoteNumber = 0;
		}
		if (UnityEngine.Input.GetKeyDown("escape"))
		{
			notas = false;
			inventoryOff = true;
		}
	}
	public virtual void OnGUI()
	{
		UnityEngine.GUI.skin = gskin;
		// Depth 5 is drawn under Player_notes, which uses depth 2, so an opened note covers this
		// list.
		UnityEngine.GUI.depth = 5;
		if (inventoryOff == false)
		{
			UnityEngine.Time.timeScale = 0;
			((MouseLook)ownScript.GetComponent("MouseLook")).enabled = false;
			positionSlots(UnityEngine.Screen.width / 2 - 320, UnityEngine.Screen.height / 2 - 200);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 350, UnityEngine.Screen.height / 2 - 205, windowSize.x, windowSize.y), backDrop);
			UnityEngine.GUI.Box((UnityEngine.Rect)s1[0], string.Empty);
			UnityEngine.GUI.Box((UnityEngine.Rect)s1[1], string.Empty);
			UnityEngine.GUI.Box((UnityEngine.Rect)s1[2], string.Empty);
			UnityEngine.GUI.Box((UnityEngine.Rect)s1[3], string.Empty);
			UnityEngine.GUI.Box((UnityEngine.Rect)s1[4], string.Empty);
			UnityEngine.GUI.Box((UnityEngine.Rect)s1[5], string.Empty);
			UnityEngine.GUI.Box((UnityEngine.Rect)s1[6], string.Empty);
			UnityEngine.GUI.Box((UnityEngine.Rect)s1[7], string.Empty);
			UnityEngine.GUI.Box((UnityEngine.Rect)s1[8], string.Empty);
			UnityEngine.GUI.Box((UnityEngine.Rect)s1[9], string.Empty);
			UnityEngine.GUI.Box((UnityEngine.Rect)s1[10], string.Empty);
			UnityEngine.GUI.Box((UnityEngine.Rect)s1[11], string.Empty);
			UnityEngine.GUI.Box((UnityEngine.Rect)s1[12], string.Empty);
			UnityEngine.GUI.Box((UnityEngine.Rect)s1[13], string.Empty);
			UnityEngine.Screen.lockCursor = false;
		}
		else if (notas == true)
		{
			UnityEngine.Time.timeScale = 0;
			((MouseLook)ownScript.GetComponent("MouseLook")).enabled = false;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 125, UnityEngine.Screen.height / 2 - 150, 250, 300), backNotas);
		// There is one 230x25 button per MASTER.notes entry, spaced 25 pixels apart from 100
		// pixels above screen centre, so entry 2 sits at Screen.height / 2 - 50.
		for(int i=0; i<MASTER.notes.length; i++)
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 115, UnityEngine.Screen.height / 2 - 100 + (25 * i), 230, 25), ((string)MASTER.notes[i]), "press_e"))
			{
				// A title that matches no case keeps the previous text in Player_notes but still
				// shows it, because seeNoteNumber is set to 1 after the switch.
				switch ((string)MASTER.notes[i])
				{
					case "Jewelry Box note":
						tituloYnota.nota_titulo = "Jewelry Box Note\n-----------------------\n";
						tituloYnota.nota_texto = "Look at the clock, Hour will tell you de row number from below to above and minutes what" + "book to read from left to right. Remember, on the shelf to the right in the first floor";
						break;
					case "Physics Book":
						tituloYnota.nota_titulo = "Physics Book\n-----------------------\n";
						tituloYnota.nota_texto = "\"A point in space wouldn't cast any shadow. Than a line will cast a simple dot. " + "A line would be the shadow of the square. Notice how a 3D object reflects a 2D shadow. " + "Lastly we can imagine the shadow of a 4D object (5D counting time as a dimenstion) being a\"" + "\n\n" + "-The rest of the text is struck, and in a margin a question mark is drawn-";
						break;
					case "GrandMa's Note":
						tituloYnota.nota_titulo = "Beloved granddaughter:\n------------------------------------\n";
						tituloYnota.nota_texto = "As you are reading this note, I'm dead by now." + "\n" + "." + "Please, don't be sad and pay attention in what is writing in this note.\n" + "I had discovered something beyond imagination, indescribable to your senses of your world.\n" + "For that, I left my will within notes and puzzles that will help you understand." + "\n" + "Search the clock for a key...";
						break;
					case "Experiment Phase 1":
						tituloYnota.nota_titulo = "Phase 1:\n-----------------------\n";
						tituloYnota.nota_texto = "1) Weight loss when brain died." + "\n" + "2) Energy sensors activated instanstly after brain's death." + "\n" + "3) Energy dissappeard in exactly 666 milliseconds." + "\n" + "4) Energy measurement = 66,6 Kilowatts.";
						break;
					case "Heritage":
						tituloYnota.nota_titulo = "Heritage:\n-----------------------\n";
						tituloYnota.nota_texto = "Now you know what I found." + "\n" + "The link between our dimension and their is our mind." + "\n" + "All notes and puzzles surely helped you understand, and now you are ready." + "\n" + "This is the legacy i left for you. This is your opportunity to elevate to another level." + "\n" + "As your grandfather did to me, I'll do it to you... Look behind you...";
						elfin = true;
						break;
				}
				((Player_notes)GetComponent(typeof(Player_notes))).seeNoteNumber = 1;

			}
			UnityEngine.Screen.lockCursor = false;
		}
		else if (pausa.enabled == false)
		{
			UnityEngine.Time.timeScale = 1;
			UnityEngine.Screen.lockCursor = true;
			((MouseLook)ownScript.GetComponent("MouseLook")).enabled = true;
		}
	}
	/// <summary>
	/// The parameters shadow the fields corX and corY and are converted with Convert.ToSingle.
	/// cuadrox and cuadroy are reset first, so this can rebuild s1 on every frame.
	/// </summary>
	public virtual void positionSlots(object corX, object corY)
	{
		cuadrox = 0;
		cuadroy = 49;
		for (int i = 0; i < 14; ++i)
		{
			if (i == 7)
			{
				cuadroy = 155;
				cuadrox = 0;
			}

			s1[i] = new UnityEngine.Rect(Convert.ToSingle(corX) + 13 + (88 * cuadrox), Convert.ToSingle(corY) + cuadroy, 88, 108);
			cuadrox++;
		}
		s1[0] = new UnityEngine.Rect(Convert.ToSingle(corX) + 13, Convert.ToSingle(corY) + 49, 88, 108);
		s1[7] = new UnityEngine.Rect(Convert.ToSingle(corX) + 13, Convert.ToSingle(corY) + 155, 88, 108);
	}
}
