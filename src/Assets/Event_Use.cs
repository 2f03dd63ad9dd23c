/*
 * While the player is inside this trigger, the player's Event_use holds this zone's event_name.
 * Leaving any such zone clears it to empty.
 */
using UnityEngine;

[System.Serializable]
public class Event_Use : MonoBehaviour
{

	public Player_Control p1_script;
	public string event_name = string.Empty;

	public void OnTriggerEnter(Collider other)
	{
		if( other.gameObject.tag == "Player")
			p1_script.GetComponent<Player_Control>().Event_use = event_name;
		}
	public void OnTriggerExit(Collider other)
	{
		if( other.gameObject.tag == "Player")
			p1_script.GetComponent<Player_Control>().Event_use = string.Empty;
	}
	

}
