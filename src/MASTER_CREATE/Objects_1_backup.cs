/*
 * Runs an inventory item with the same slot scan and dragging as Objects_1, but with no reach
 * check and no combining. Grab and Drop move the object's parent rather than the object itself.
 * OnGUI opens DoMyWindow on a right click over the slot, and that window offers Drop and Exit.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class Objects_1_backup : MonoBehaviour
{
	public string obName;

	public Texture2D graph;

	public Player_Inventory invScript;

	public int slotN;

	private bool grabbed;

	private bool drag;

	private bool dropmenu;

	public bool canbeTaken;

	public string obText;

	/// <summary>
	/// Private here, so only OnMouseDown starts a scan.
	/// </summary>
	private bool checkSlots;

	public Objects_1_backup()
	{
		obName = string.Empty;
		obText = string.Empty;
	}

	public virtual void Update()
	{
		if (checkSlots == true)
		{
			// Checks one slot per frame. An occupied slot advances slotN, and the first free slot
			// reached is grabbed.
			if (slotN < ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado.length)
			{
				if (RuntimeServices.EqualityOperator(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[slotN], true))
				{
					slotN++;
				}
			}
			else
			{
				UnityEngine.Debug.Log("Inventory is Full");
				slotN = 0;
				checkSlots = false;
			}
			if (slotN < ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado.length && RuntimeServices.EqualityOperator(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[0 + slotN], false))
			{
				Grab();
			}
		}
	}

	public virtual void OnMouseDown()
	{
		// With no distance check, any takeable item starts the scan wherever the player stands.
		if (canbeTaken == true)
		{
			checkSlots = true;
		}
		else
		{
			UnityEngine.Debug.Log("can't be taken");
		}
	}

	public virtual void OnGUI()
	{
		// Slot rectangle held as object; Contains is called by name, with mouse y flipped for GUI
		// coordinates.
		object obj = ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1[slotN];
		GUI.skin = ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).gskin;
		GUI.depth = 4;
		if (!(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).inventoryOff) && grabbed == true)
		{
			if (RuntimeServices.ToBool(RuntimeServices.Invoke(obj, "Contains", new object[1] { new Vector2(Input.mousePosition.x, (float)Screen.height - Input.mousePosition.y) })) && !drag)
			{
				GUI.TextArea(new Rect((float)(Screen.width / 2 - 300), (float)(Screen.height / 2 + 76), 600f, 100f), obText);
				if (Input.GetMouseButtonDown(0))
				{
					((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[slotN] = false;
					drag = true;
					UnityEngine.Debug.Log("DRAG " + slotN);
				}
				if (Input.GetMouseButtonUp(1))
				{
					dropmenu = true;
				}
			}
			if (drag == true)
			{
				if (Input.GetMouseButtonDown(0))
				{
					DragDown();
					UnityEngine.Debug.Log("DOWN " + slotN);
				}
				else
				{
					// During a drag the image follows the mouse, offset by 44 and 50 to match the
					// corner DragDown tests.
					obj = new Rect((float)((double)Input.mousePosition.x - 44.0), (float)((double)Screen.height - (double)Input.mousePosition.y - 50.0), 88f, 108f);
				}
			}
			GUI.DrawTexture((Rect)obj, graph);
			if (dropmenu == true)
			{
				GUILayout.Window(0, (Rect)obj, (GUI.WindowFunction)DoMyWindow, string.Empty, new GUILayoutOption[0]);
			}
		}
	}

	public virtual void Grab()
	{
		renderer.enabled = false;
		rigidbody.useGravity = false;
		((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[slotN] = true;
		// The whole parent hierarchy is parked at y = -100 under the inventory root, not just this
		// object.
		transform.parent.position = new Vector3(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).transform.root.position.x, -100f, ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).transform.root.position.z);
		grabbed = true;
		checkSlots = false;
	}

	public virtual void DragDown()
	{
		object obj = ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1[slotN];
		// Same 14-slot test as Objects_1: a free slot under the corner takes the item, and an
		// occupied one sends it back to slotN.
		for (int x = 0; x < 14; x++)
		{
			object obj2;
			if (RuntimeServices.ToBool(RuntimeServices.Invoke(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1[x], "Contains", new object[1] { new Vector2((float)((double)Input.mousePosition.x - 44.0), (float)((double)Screen.height - (double)Input.mousePosition.y - 50.0)) })) && RuntimeServices.EqualityOperator(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[x], false))
			{
				slotN = x;
				obj2 = ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1[x];
				((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[x] = true;
				drag = false;
			}
			else if (RuntimeServices.ToBool(RuntimeServices.Invoke(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1[x], "Contains", new object[1] { new Vector2((float)((double)Input.mousePosition.x - 44.0), (float)((double)Screen.height - (double)Input.mousePosition.y - 50.0)) })) && RuntimeServices.EqualityOperator(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[x], true))
			{
				obj2 = obj;
				((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[slotN] = true;
				drag = false;
			}
		}
	}

	public virtual void DoMyWindow(int WindowID)
	{
		if (GUILayout.Button("Use", new GUILayoutOption[0]))
		{
		}
		if (GUILayout.Button("Drop", new GUILayoutOption[0]))
		{
			// Drop turns the parent to the inventory root's yaw and sets it at the root's
			// position. It then restores visibility, gravity and the freed slot, and ends any
			// drag.
			float y = ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).transform.root.localEulerAngles.y;
			Vector3 localEulerAngles = transform.parent.localEulerAngles;
			localEulerAngles.y = y;
			transform.parent.localEulerAngles = localEulerAngles;
			transform.parent.position = new Vector3(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).transform.root.position.x, ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).transform.root.position.y, ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).transform.root.position.z);
			grabbed = false;
			dropmenu = false;
			renderer.enabled = true;
			rigidbody.useGravity = true;
			((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[slotN] = false;
			drag = false;
		}
		if (GUILayout.Button("Exit", new GUILayoutOption[0]))
		{
			// Exit only closes the menu; the item stays in its slot.
			dropmenu = false;
		}
	}

	public virtual void Main()
	{
	}
}
