/*
 * When a collider tagged final enters, switches the view from p1cam to cam2 and loads the credits
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class coll_final : MonoBehaviour
{
	public Camera p1cam;
	public Camera cam2;

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "final")
		{
			p1cam.enabled = false;
			cam2.enabled = true;
			Application.LoadLevel("credits");
		 }
		
	}
}
