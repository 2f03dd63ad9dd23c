/*
 * Shows the note chosen in Player_Inventory's list: while seeNoteNumber is 1 it draws a centred
 * 300x400 button holding nota_titulo and nota_texto, and clicking the button sets seeNoteNumber
 * back to 0.
 */
using System;
using UnityEngine;

[Serializable]
public class Player_notes : UnityEngine.MonoBehaviour
{
	public int seeNoteNumber;
	public string nota_texto = "";
	public string nota_titulo = "";
	public virtual void OnGUI()
	{
		UnityEngine.GUI.skin = ((Player_Inventory)GetComponent(typeof(Player_Inventory))).gskin;

		UnityEngine.GUI.depth = 2;

		if (seeNoteNumber == 1 && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 150, UnityEngine.Screen.height / 2 - 200, 300, 400), nota_titulo + nota_texto, "notes"))
		{
			seeNoteNumber = 0;
		}
	}
}
