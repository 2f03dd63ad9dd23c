/*
 * Each frame copies MASTER.MusicVolume to the music source: this object's AudioSource if it is
 * named Camera, otherwise Player_Control.audio3.
 */
using System;

[Serializable]
public class TodoMusica : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip[] musicas = new UnityEngine.AudioClip[]{};
	public virtual void Update()
	{
		if (name == "Camera")
			((UnityEngine.AudioSource)GetComponent(typeof(UnityEngine.AudioSource))).volume = MASTER.MusicVolume;
		else
			((Player_Control)GetComponent("Player_Control")).audio3.volume = MASTER.MusicVolume;
	}
}
