/*
 * Shows the intro logos one at a time, fading each in and out through _alpha, then loads
 * Master_Create; Escape skips straight to that level.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class Intro_script : MonoBehaviour
{
	public Texture[] logos;

	private int parts;

	private float _alpha;

	private bool fadeState;

	public virtual void Update()
	{
		fadeInfadeOut();
		if (Input.GetKeyDown("escape"))
		{
			Application.LoadLevel("Master_Create");
		}
	}

	public virtual void OnGUI()
	{
		GUI.color = new Color(1f, 1f, 1f, _alpha);
		GUI.DrawTexture(new Rect(Screen.width / 2 - 303, Screen.height / 2 - 116, 607f, 232f), logos[parts]);
	}

	public virtual void fadeInfadeOut()
	{
		if (!fadeState)
		{
			if (!(_alpha >= 0.9f))
			{
				// Lerp toward 1 with t = deltaTime/2 only approaches 1, so the 0.9 threshold ends
				// the fade. At 60 fps, starting from 0, the first step gives about 0.008.
				_alpha = Mathf.Lerp(_alpha, 1f, Time.deltaTime / 2f);
			}
			else
			{
				fadeState = true;
			}
		}
		else if (fadeState == true)
		{
			if (!(_alpha <= 0.1f))
			{
				_alpha = Mathf.Lerp(_alpha, 0f, Time.deltaTime / 2f);
			}
			else
			{
				// After the last logo fades out the level loads; otherwise the next logo starts to
				// fade in.
				if (parts == logos.Length - 1)
				{
					Application.LoadLevel("Master_Create");
				}
				else
				{
					parts++;
				}
				fadeState = false;
			}
		}
	}
}
