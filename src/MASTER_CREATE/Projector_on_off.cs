/*
 * Each click flips activate and sets the projector and spotlight enabled to match, so both switch
 * on and off together.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class Projector_on_off : MonoBehaviour
{
	public Light spotlight;

	public Projector proj;

	public bool activate;

	public virtual void OnMouseDown()
	{
		activate = !activate;
		if (activate == true)
		{
			proj.enabled = true;
			spotlight.enabled = true;
		}
		else if (!activate)
		{
			proj.enabled = false;
			spotlight.enabled = false;
		}
	}
}
