/*
 * Runs one-shot scripted scares in an order set by the shared static counter MASTER.Event_N. While
 * the player stays in this trigger, OnTriggerStay sets doAction, but only when this object's name
 * matches the current event. From then on, Update calls that event's routine every frame. Each
 * routine starts its sounds once and then sets Event_N to a later event. It then destroys this
 * object, so each trigger fires a single time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Fear : MonoBehaviour
{
	public GameObject activateObject;
	public GameObject[] moveObject;
	public Player_Control P1_MainCam; 
	public float timing=0.0f;
	public float moveAmount =0.0f;
	public bool doAction=false; //que accion tomar
	/// <summary>
	/// Sound latch: 0 at start, 1 after the first qualifying call, and 2 once sounds have started,
	/// which stops them restarting every frame.
	/// </summary>
	private int makesound=0;
	
	public void Update()
	{
		
		if(doAction == true){
			switch(MASTER.Event_N)
			{
				case 0: //Baranda
				// Moves toward an offset of (-50, 0, 20), then sets Event_N to 1 and plays music
				// track 2.
				slide1Obj(moveObject[0],-50,0,20,1,2);
				break;
				case 1: //ImHere
				// While makesound is 2, each frame starts another waiting coroutine. The first one
				// to finish advances the event and destroys this object.
				StartCoroutine(soloSonido(8));
				break;
				
				case 2://Basement
				SoloAnimacion("ImHere");
				break;
			
				case 3://ghost1 appear
				moveObject[0].renderer.enabled = true;
				// sumEvent 4 hands over to case 4 once this slide ends.
				slide1Obj(moveObject[0],0,0,60,4,4);
				break;
			
				case 4:
				rotateFuck();
				break;
				
				
			}
			}
		
	}
	
	public void OnTriggerStay(Collider other){
		//accion a tomar
		if( other.gameObject.tag == "Player"){
			switch (MASTER.Event_N)
			{
			
			case 0: //HALL 
			// Also requires the linked door's open flag, so this scare waits until that door is
			// opened.
			if( gameObject.name == "2floor_door_and_chair" && activateObject.GetComponent<Doors>().open==true)
				doAction = true;
			break;
			
			case 1: //HALL 
			if( gameObject.name == "ImHERE")
				doAction = true;
			break;
			
			case 2:
			if( gameObject.name == "Basement_skeleton")
				doAction = true;
			break;
			
			case 3: //HALL 
			if( gameObject.name== "Ghost1_F")
				doAction = true;
			break;
			
			case 4: //basement 
			if( gameObject.name == "WiredChairs")
				doAction = true;
			break;
			}
			
			}
		}			
	
	public void slide1Obj(object objeto,object AxisX,object AxisY,object AxisZ,object sumEvent, object slide_Music){ //Objeto,posx,posy,posz,evento_sumar, music
		GameObject obj = (GameObject)objeto;
		var p1 = obj.transform.position;
		
		timing -= Time.deltaTime;
		// timing counts down by frame time, so a positive starting value delays the movement and
		// sounds.
		if(timing<0.100f){
			
			// The target is recomputed from the current position each frame, so the object drifts
			// steadily rather than settling. At 60 fps, t ≈ 0.00167, so an X offset of -50 gives
			// about -0.083 per frame.
			var p2 =  Vector3.Lerp(p1,new Vector3(p1.x+ System.Convert.ToSingle(AxisX),p1.y+System.Convert.ToSingle(AxisY),p1.z+System.Convert.ToSingle(AxisZ)),.1f*Time.deltaTime);
			obj.transform.position = p2;
			if( makesound==1){
				P1_MainCam.audio2.clip = P1_MainCam.GetComponent<TodoSonido>().sonidos[6];
				P1_MainCam.audio2.Play();
				
				obj.GetComponent<AudioSource>().audio.clip = obj.GetComponent<TodoSonido>().sonidos[0];
				
				obj.GetComponent<AudioSource>().audio.Play();
				
				P1_MainCam.audio3.clip = P1_MainCam.GetComponent<TodoMusica>().musicas[System.Convert.ToInt32(slide_Music)];
				P1_MainCam.audio3.loop =  false;
				P1_MainCam.audio3.Play();
				makesound=2;
			}
			else
				makesound++;
			}
		
		// Ends once timing reaches -moveAmount, which is moveAmount seconds after timing passes
		// zero.
		if(timing<=-moveAmount){
			if(gameObject.name == "Ghost1_F"){
				moveObject[0].renderer.enabled = false;
				MASTER.ISraining = true;
				}
			MASTER.Event_N=System.Convert.ToInt32(sumEvent);

		    Destroy(gameObject);
			}
		}
		
	public void SoloAnimacion(object an){
		activateObject.SetActiveRecursively(true);
		activateObject.animation.Play(System.Convert.ToString(an));
		if( makesound==1){
				P1_MainCam.audio2.clip = P1_MainCam.GetComponent<TodoSonido>().sonidos[7];
				P1_MainCam.audio2.Play();
				activateObject.GetComponent<AudioSource>().audio.clip = activateObject.GetComponent<TodoSonido>().sonidos[0]; 
				activateObject.GetComponent<AudioSource>().audio.Play();
				
				P1_MainCam.audio3.clip = P1_MainCam.GetComponent<TodoMusica>().musicas[3];
				P1_MainCam.audio3.loop =  false;
				P1_MainCam.audio3.Play();
				makesound=2;
				}
		else
				makesound++;
		  
		// When the animation state's time reaches 1.95, the animated object and this trigger are
		// removed and Event_N jumps to 3.
		if(activateObject.animation[System.Convert.ToString(an)].time >= 1.95f){
		 	Destroy(activateObject);
			MASTER.Event_N = 3;
		 	Destroy(gameObject);
			}
		}
	
	public IEnumerator  soloSonido(object sonido){
		if( makesound==1){
				P1_MainCam.audio2.clip = P1_MainCam.GetComponent<TodoSonido>().sonidos[System.Convert.ToInt32(sonido)];
				P1_MainCam.audio2.Play();
				makesound=2;
				}
		else if(makesound==2){
			yield return new WaitForSeconds(P1_MainCam.audio2.clip.length); 
			MASTER.Event_N =2;
		    Destroy(gameObject);
			}
		else {
				makesound++;
		}
	        
		}
	
	public void rotateFuck(){
		
		// Reassigns and plays the clip only when nothing is playing, so it starts again only after
		// finishing.
		if(!moveObject[2].GetComponent<AudioSource>().audio.isPlaying){
		moveObject[2].GetComponent<AudioSource>().audio.clip = moveObject[2].GetComponent<TodoSonido>().sonidos[0];
		moveObject[2].GetComponent<AudioSource>().audio.Play();
		}
		
		moveObject[2].animation.Play("Sphere2_anim");
		var p1 = moveObject[2].transform.position;
		
		timing -= Time.deltaTime;
		// Setting open makes that door's Doors component play its opening sound.
		moveObject[3].GetComponent<Doors>().open = true;
		moveObject[3].transform.parent.parent.animation.Play("open");
		if(timing<0.100f){
			
			// The step grows with Time.time; at 100 seconds it is -6 degrees on Z.
			moveObject[0].transform.Rotate(0,0,-5-Time.time*0.010f);
			moveObject[1].transform.Rotate(0,0,-5-Time.time*0.010f);
			
			if( makesound==1){
				P1_MainCam.audio2.clip = P1_MainCam.GetComponent<TodoSonido>().sonidos[6];
				P1_MainCam.audio2.Play();
				
				moveObject[0].GetComponent<AudioSource>().audio.clip = moveObject[0].GetComponent<TodoSonido>().sonidos[0];
				moveObject[0].GetComponent<AudioSource>().audio.Play();
				
				moveObject[1].GetComponent<AudioSource>().audio.clip = moveObject[1].GetComponent<TodoSonido>().sonidos[0];
				moveObject[1].GetComponent<AudioSource>().audio.Play();
				
				P1_MainCam.audio3.clip = P1_MainCam.GetComponent<TodoMusica>().musicas[2];
				P1_MainCam.audio3.loop =  false;
				P1_MainCam.audio3.Play();
				makesound=2;
			}
			else
				makesound++;
			}
		if(timing<=-moveAmount){
			// Sets the shared MASTER.LucesOFF flag before moving to event 5.
			MASTER.LucesOFF = true;
			MASTER.Event_N=5;
		    Destroy(gameObject);
			}
		}
	}
