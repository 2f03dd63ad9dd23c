/*
 * The leave button deactivates the open puzzle objects, turns the main camera back on and disables
 * this component, so the button stops drawing.
 */
using System;
using UnityEngine;

[Serializable]
public class Swapcamera : MonoBehaviour
{
	public GameObject[] puzObj;

	public GameObject p1;

	public Player_Control p1mira;

	public Camera mainCam;

	public GUISkin gskin;

	public virtual void OnGUI()
	{
		GUI.skin = gskin;
		if (GUI.Button(new Rect(0f, 0f, 100f, 50f), string.Empty, "puzzle_gui_leave"))
		{
			// Uses the count that puzzle.OnMouseDown stored, so puzObj must have at least
			// MASTER.Puzzle_N entries.
			for (int i = 0; i < MASTER.Puzzle_N; i++)
			{
				puzObj[i].SetActiveRecursively(false);
			}
			mainCam.enabled = true;
			enabled = false;
		}
	}
}
