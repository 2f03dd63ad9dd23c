using UnityEngine;

[System.Serializable]
public class thundersound_random : MonoBehaviour {
	
	AudioClip elscript;
	float alAzar;
	
	int makeSound;
	
	
	public virtual void  Start () {
		
		elscript = ((TodoSonido)GetComponent(typeof(TodoSonido))).sonidos[0];
		audio.clip = elscript;
		
	}
	
	public virtual void  Update () {

		RandomSound();
	}
	
	
	public virtual void  RandomSound () {
		
	}
}
