/*
 * Attaches a behaviour whose per-frame Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Events_controller : MonoBehaviour
{
	public void Update()
	{
	
	}
}
