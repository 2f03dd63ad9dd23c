/*
 * Each time it is enabled, turns on the colliders of the stopP1 objects. It then plays a sound on
 * audio2 and music on audio3, taken from the player camera's sound and music components.
 */
using UnityEngine;

[System.Serializable]
public class fantasma_final : MonoBehaviour
{
	public GameObject P1;
	public GameObject P1_MainCam;
	public GameObject[] stopP1;
	
	public void OnEnable(){
		// stopP1 must hold at least three entries, since indexes 0 to 2 are read directly.
		stopP1[0].transform.collider.enabled = true;
		stopP1[1].transform.collider.enabled = true;
		stopP1[2].transform.collider.enabled = true;
		
		P1_MainCam.GetComponent<Player_Control>().audio2.clip = P1_MainCam.GetComponent<TodoSonido>().sonidos[7];
		P1_MainCam.GetComponent<Player_Control>().audio2.Play();
		
		P1_MainCam.GetComponent<Player_Control>().audio3.clip = P1_MainCam.GetComponent<TodoMusica>().musicas[5];
		P1_MainCam.GetComponent<Player_Control>().audio3.Play();
		}
	
	
}
