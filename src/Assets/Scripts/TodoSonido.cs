/*
 * Each frame applies MASTER.SoundVolume to this object's audio and, on the MainCamera-tagged
 * object, to Player_Control.audio2 as well.
 */
using System;

[Serializable]
public class TodoSonido : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip[] sonidos = new UnityEngine.AudioClip[]{};
	public virtual void Update()
	{
		audio.volume = MASTER.SoundVolume;
		if (gameObject.tag == "MainCamera")
		{
			((Player_Control)GetComponent("Player_Control")).audio2.volume = MASTER.SoundVolume;
		}
	}
}
