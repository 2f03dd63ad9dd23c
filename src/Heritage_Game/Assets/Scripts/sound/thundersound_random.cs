using UnityEngine;

[System.Serializable]
public class thundersound_random : MonoBehaviour {
	
	AudioClip elTrueno;
	float alAzar;
	
	int makeSound;
	
	
	public virtual void  Start () {
		
		elTrueno = ((TodoSonido)GetComponent(typeof(TodoSonido))).sonidos[0];
		audio.clip = elTrueno;
		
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
		// The next frame then draws a new wait.
		if (alAzar <= 0) {
			audio.Play();
			makeSound = 0;
		}
	}
}
