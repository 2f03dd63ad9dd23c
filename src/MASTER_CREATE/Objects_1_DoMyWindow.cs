/*
 * Draws an inventory item's window as three buttons, Use, Drop and Exit; each of them, when
 * clicked, closes the drop menu.
 */
using System;
using UnityEngine;

public partial class Objects_1
{
	public virtual void DoMyWindow(int WindowID)
	{
		if (GUILayout.Button("Use", new GUILayoutOption[0]))
		{
			// A flashlight with batteries toggles the flashlight component found beside invScript
			// instead of being used with anything.
			if (flashight_batteries == true)
			{
				flashlight_OnOff = !flashlight_OnOff;
				((flashlight)invScript.GetComponent(typeof(flashlight))).enabled = flashlight_OnOff;
			}
			else if (canUse == true)
			{
				// Otherwise a usable item is left in MASTER's static fields for a later use-with.
				MASTER.inv_obj_1 = obName;
				MASTER.usewith = true;
			}
			else
			{
				canUsetext_string = "I can't use the " + obName + " like this.";
				canUsetext = true;
			}
			dropmenu = false;
		}
		if (GUILayout.Button("Drop", new GUILayoutOption[0]))
		{
			// The item is dropped at the root of invScript's object and turned to that root's yaw.
			float y = ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).transform.root.localEulerAngles.y;
			Vector3 localEulerAngles = transform.localEulerAngles;
			localEulerAngles.y = y;
			transform.localEulerAngles = localEulerAngles;
			transform.position = new Vector3(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).transform.root.position.x, ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).transform.root.position.y, ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).transform.root.position.z);
			grabbed = false;
			dropmenu = false;
			renderer.enabled = true;
			rigidbody.useGravity = true;
			((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[slotN] = false;
			drag = false;
		}
		if (GUILayout.Button("Exit", new GUILayoutOption[0]))
		{
			dropmenu = false;
		}
	}
}
