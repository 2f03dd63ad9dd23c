/*
 * Lets the player pick up a tool by clicking it and drop it with the right mouse button. loagarro
 * works as a small state machine: OnMouseDown moves it from 0 to 1, Update attaches the object to
 * P1_Right_Hand and moves it to 2, and a right click returns it to 0. While the tool is held, a
 * left click sets the Player_Control pega flag, and OnTriggerEnter plays the hit sound, reverses
 * Hammer_Hit and clears pega. MASTER.equipedWeapon is shared across scripts, and a pick-up is
 * refused while it is true.
 */
using System;
using System.Reflection;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class GrabIt : MonoBehaviour
{
	public string GrabItName = string.Empty;

	public GameObject P1_Right_Hand;

	public GameObject p1;

	public GameObject p1_camera;

	public GameObject original_padre;

	/// <summary>
	/// 0 = lying free, 1 = pick-up requested, 2 = held in P1_Right_Hand.
	/// </summary>
	private int loagarro;

	public virtual void Update()
	{
		if (loagarro == 1)
		{
			rigidbody.useGravity = false;
			transform.collider.isTrigger = true;
			// A kinematic body with a trigger collider follows the hand without physics pushing it
			// around.
			rigidbody.isKinematic = true;
			transform.parent = P1_Right_Hand.transform;
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			// After local position and rotation are zeroed, this fixed rotation sets how the tool
			// sits in the hand.
			transform.Rotate(-20f, 270f, 126f);
			loagarro = 2;
		}
		else if (loagarro == 2)
		{
			if (Input.GetMouseButtonDown(1))
			{
				rigidbody.useGravity = true;
				transform.collider.isTrigger = false;
				rigidbody.isKinematic = false;
				transform.parent = original_padre.transform;
				((Player_Control)p1_camera.transform.GetComponent(typeof(Player_Control))).equiped = false;
				// The tool reappears at the camera position and falls from there under the
				// restored gravity.
				transform.position = new Vector3(p1_camera.transform.position.x, p1_camera.transform.position.y, p1_camera.transform.position.z);
				MASTER.equipedWeapon = false;
				loagarro = 0;
			}
			if (Input.GetMouseButtonDown(0))
			{
				((Player_Control)p1_camera.transform.GetComponent(typeof(Player_Control))).pega = true;
			}
		}
		// Once a "Cube" hit has made the collider solid, it turns back into a trigger when
		// Hammer_Hit time reaches 0.8.
		if (!transform.collider.isTrigger && !(((Player_Control)p1_camera.transform.GetComponent(typeof(Player_Control))).PlayerAnim.animation["Hammer_Hit"].time < 0.8f))
		{
			transform.collider.isTrigger = true;
		}
	}

	public virtual void OnMouseDown()
	{
		// All four conditions must hold: no weapon equipped, a left click, the tool not already
		// held, and a distance of 5 units or less.
		if (MASTER.equipedWeapon == false && Input.GetMouseButtonDown(0) && loagarro != 2 && !(Vector3.Distance(p1.transform.position, transform.position) > 5f))
		{
			loagarro = 1;
			MASTER.equipedWeapon = true;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag != "Player")
		{
			if (((Player_Control)p1_camera.transform.GetComponent(typeof(Player_Control))).pega == true)
			{
				audio.Play();
			}
			p1.transform.animation["Hammer_Hit"].speed = -1f;
			((Player_Control)p1_camera.transform.GetComponent(typeof(Player_Control))).pega = false;
		}
		if (other.gameObject.name == "Cube")
		{
			audio.Play();
			transform.collider.isTrigger = false;
		}
	}
}
