/*
 * Shows a text box for an object the player clicks while within 5.5 units of p1, and steps through
 * up to three texts as E is pressed. OnGUI draws the text picked by activate_n each frame, and on
 * the second text records a note in MASTER.notes or sets checkSlots on giveObject by exName.
 * Moving beyond 6 units closes the box.
 */
using UnityEngine;

[System.Serializable]
public class Examinable : MonoBehaviour {
	
	public string exName = "";
	public string[] exText;
	bool examine = false;

	
	public bool activate;
	/// <summary>
	/// Text stage: 1 shows exText[1], 2 shows exText[2], and 0 or any other value shows exText[0],
	/// so exText needs an entry for each stage reached.
	/// </summary>
	public int activate_n;
	
	public Objects_1 giveObject;
	public GameObject p1;
	public Transform intercamba_obj;
	
	public GUISkin gskin;
	
	public virtual void  OnMouseDown () {
	
		
		if (Vector3.Distance(p1.transform.position, transform.position) > 5.5f)
			return;
		
			
	    examine = true;
			
	}
	
	public virtual void  OnGUI () {
		
	
			
	GUI.skin = gskin;
	
	GUI.depth = 6;

	if (examine == true)
	{
			
	
	if(activate_n == 1){
		GUI.Box(new Rect(Screen.width/2 - 200, Screen.height-140, 400,100 ), exText[1], "HUD_text");
	if(Input.GetKeyDown("e"))
    {
		
		// Runs once per press, since GetKeyDown is true only in the frame E goes down.
		switch(exName) {
				case "Clock" :
					((Objects_1) giveObject.GetComponent(typeof(Objects_1))).checkSlots = true;
					break;
				case "Physics Book" :
					MASTER.notes.Push("Physics Book");
					break;
				case "GrandMa's Note" :
					MASTER.notes.Push("GrandMa's Note");
					break;
				case "Experiment Phase 1" :
					MASTER.notes.Push("Experiment Phase 1");
					break;
				case "Cardboard boxes" :
					((Objects_1) giveObject.GetComponent(typeof(Objects_1))).checkSlots = true;
					break;
				case "Heritage" :
					MASTER.notes.Push("Heritage");
					break;
		}
		

		
		if (activate == true)
   		activate_n = 2;
		
		
	examine = false;
	}
	
		if(Vector3.Distance(p1.transform.position, transform.position) > 6)
			examine = false;
		
	}
	else if(activate_n == 0 || activate_n != 2)
	{
		// Pressing E here moves to stage 1 only when activate is set, then closes the box, so the
		// next text appears on the next click.
		GUI.Box(new Rect(Screen.width/2 - 200, Screen.height-140, 400,100 ), exText[0], "HUD_text");
	
	if(Input.GetKey("e"))
    {
		if (activate == true)
   		activate_n = 1;
		
		
	examine = false;
	}
	
		if(Vector3.Distance(p1.transform.position, transform.position) > 6)
			examine = false;
		
	}
	else if(activate_n == 2)
	{
		GUI.Box(new Rect(Screen.width/2 - 200, Screen.height-140, 400,100 ), exText[2], "HUD_text");
	
	
	if(Input.GetKey("e"))
		examine = false;
	
		if(Vector3.Distance(p1.transform.position, transform.position) > 6)
			examine = false;
		
	}
	
	

	GUI.Box(new Rect(Screen.width/2 - 200, Screen.height-40, 200,30 ), "press 'E' to continue", "press_e");

	}
	}
		
		
	public virtual void  OnDestroy () {
		
		// When this wall is destroyed during play, intercamba_obj is spawned at the same spot and
		// parent; this is skipped while a level is loading.
		if(gameObject.name == "brick_wall2_before" && !Application.isLoadingLevel){
	
		Transform clone;
 		clone = (Transform) Instantiate( intercamba_obj, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(0, 270, 0));
	
		clone.transform.parent=transform.parent;

			clone.transform.animation["Broken"].speed = 0.7f;
		
		}
		
	}
	
}
