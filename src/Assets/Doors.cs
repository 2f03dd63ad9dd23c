/*
 * Plays sonidos[0] once when open turns true and sonidos[1] once when it turns false, using
 * make_sound as a 0→1→2 latch.
 */
using UnityEngine;

[System.Serializable]
public class Doors : MonoBehaviour
{
	public bool open = false;
	private int make_sound;
	
	public void Update()
	{
		if( open == true &&  make_sound<1)
			make_sound++;
		if( make_sound==1) {
			audio.PlayOneShot(GetComponent<TodoSonido>().sonidos[0]);	make_sound=2;
		
			}
		if( open==false && make_sound==2) {
			audio.PlayOneShot(GetComponent<TodoSonido>().sonidos[1]);	
			make_sound=0;
			}
	    
		}

}
