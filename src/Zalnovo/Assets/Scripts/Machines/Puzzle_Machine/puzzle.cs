/*
 * Clicking this object stores puzz_N in MASTER.Puzzle_N, switches from mainCam to Cam2, enables
 * the Swapcamera button and unlocks the cursor.
 */
using System;
using UnityEngine;

[Serializable]
public class puzzle : MonoBehaviour
{
	public string exName;

	public Camera mainCam;

	public Camera Cam2;

	public int puzz_N;

	public Swapcamera cam2_script;

	public int contador;

	public virtual void Start()
	{
		mainCam.enabled = true;
		Cam2.enabled = false;
	}

	public virtual void OnMouseDown()
	{
		MASTER.Puzzle_N = puzz_N;
		mainCam.enabled = false;
		cam2_script.enabled = true;
		Cam2.enabled = true;
		Screen.lockCursor = false;
	}
}
