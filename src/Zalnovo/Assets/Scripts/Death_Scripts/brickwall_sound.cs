using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class brickwall_sound : MonoBehaviour
{
	/// <summary>
	/// Goes 0, then 1 once timeScale is 1, then 2 after the clip plays, so the sound never repeats.
	/// </summary>
	private int counter;

	public virtual void Update()
	{
		if (Time.timeScale == 1 && counter == 0)
		{
			counter++;
		}
		if (counter == 1)
		{
			audio.PlayOneShot((AudioClip)RuntimeServices.Coerce(RuntimeServices.GetSlice(GetComponent("TodoSonido"), "sonidos", new object[] { 0 }), typeof(AudioClip)));
			counter = 2;
		}
	}
}
