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
		
		//espera al azar entre 10 y 30 segundos y suena el trueno
		if (makeSound == 0) {
			alAzar = Random.Range(10f, 30f);
			makeSound = 1;
		}
		alAzar -= Time.deltaTime;
		if (alAzar <= 0) {
			audio.Play();
			makeSound = 0;
		}
	}
}
