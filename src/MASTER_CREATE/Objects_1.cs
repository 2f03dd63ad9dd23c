/*
 * Runs one inventory item. A click within 4 units starts a slot scan in Update, and Grab hides the
 * object and claims a slot in Player_Inventory. OnGUI then draws the item in its slot and handles
 * hover text, dragging between slots, the drop menu and combining. Combining uses static MASTER
 * fields: inv_obj_1 is read as the first item's name, and clicking a second item stores its obName
 * in inv_obj_2 and sets LoUsaCon. Comparar then matches the pair. Every item shares the s1 slot
 * rectangles and the s1_ocupado flags.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public partial class Objects_1 : MonoBehaviour
{
	public string obName = string.Empty;

	public Texture2D graph;

	public Player_Inventory invScript;

	/// <summary>
	/// Index into s1 and s1_ocupado. It is both the slot being scanned and the slot the item
	/// occupies.
	/// </summary>
	public int slotN;

	private bool grabbed;

	private bool drag;

	private bool dropmenu;

	public bool canbeTaken;

	public string obText = string.Empty;

	/// <summary>
	/// Set by a click; while it is true, Update checks one slot per frame.
	/// </summary>
	public bool checkSlots;

	public bool canUse;

	private bool canUsetext;

	public GameObject obj_affected;

	private string canUsetext_string = string.Empty;

	private string texto = string.Empty;

	private bool combine_text;

	public bool SaveLoadObAff;

	public int xBase;

	public int yBase;

	public int width;

	public int height;

	private bool toofar;

	public bool flashight_batteries;

	private bool flashlight_OnOff;

	public Objects_1 flashlight;

	public virtual void Update()
	{
		if (checkSlots == true)
		{
			// An occupied slotN advances by one, and the check below grabs as soon as slotN lands
			// on a free slot. Example: if slots 0 and 1 are occupied, frame one moves to 1 and
			// frame two moves to 2, which is free, and grabs. If slot 0 is free, the grab happens
			// in the first frame.
			if (slotN < ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado.length)
			{
				if (RuntimeServices.EqualityOperator(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[slotN], true))
				{
					slotN++;
				}
			}
			else
			{
				// Past the last slot, scanning stops and slotN goes back to 0.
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
		// Being more than 4 units away or having canbeTaken false both raise the "Can't reach it."
		// message.
		if (canbeTaken == true && !(Vector3.Distance(invScript.transform.position, transform.position) > 4f))
		{
			checkSlots = true;
		}
		else
		{
			toofar = true;
		}
	}

	public virtual void OnGUI()
	{
		// The slot rectangle is held as object, so Contains is called by name through
		// RuntimeServices. During a drag it is replaced for this frame only by a rectangle under
		// the mouse.
		object slotRect = ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1[slotN];
		GUI.skin = ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).gskin;
		GUI.depth = 4;
		if (!(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).inventoryOff) && grabbed == true)
		{
			// Input.mousePosition starts at the bottom left and GUI at the top left, so y is
			// flipped with Screen.height.
			if (RuntimeServices.ToBool(RuntimeServices.Invoke(slotRect, "Contains", new object[1] { new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) })) && !drag && !MASTER.usewith)
			{
				GUI.TextArea(new Rect(Screen.width / 2 - 300, Screen.height / 2 + 76, 600f, 100f), obText);
				// Starting a drag frees the slot right away; DragDown then either claims a new
				// slot or reclaims this one.
				if (Input.GetMouseButtonDown(0) && !dropmenu && !MASTER.LoUsaCon)
				{
					((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[slotN] = false;
					drag = true;
				}
				if (Input.GetMouseButtonUp(1) && !MASTER.LoUsaCon)
				{
					dropmenu = true;
				}
			}
			if (drag == true && !MASTER.usewith)
			{
				if (Input.GetMouseButtonDown(0) && !dropmenu)
				{
					DragDown();
				}
				else
				{
					// An 88 by 108 rectangle offset by 44 and 50 hangs the image from the mouse.
					// DragDown tests slots using the same offset corner.
					slotRect = new Rect((float)((double)Input.mousePosition.x - 44.0), (float)((double)Screen.height - (double)Input.mousePosition.y - 50.0), 88f, 108f);
				}
			}
			GUI.DrawTexture((Rect)slotRect, graph);
			if (dropmenu == true)
			{
				GUILayout.Window(0, (Rect)slotRect, DoMyWindow, string.Empty, "Hud_text", new GUILayoutOption[0]);
			}
			// In use-with mode, clicking this item records it as the second object. Because
			// LoUsaCon is now set, the same call runs Comparar just below.
			if (MASTER.usewith == true && RuntimeServices.ToBool(RuntimeServices.Invoke(slotRect, "Contains", new object[1] { new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) })) && Input.GetMouseButtonDown(0))
			{
				MASTER.inv_obj_2 = obName;
				MASTER.LoUsaCon = true;
				MASTER.usewith = false;
			}
			// LoUsaCon is cleared after one comparison, so the result is computed once and
			// afterwards only shown through combine_text.
			if (MASTER.LoUsaCon == true)
			{
				Comparar(MASTER.inv_obj_1, MASTER.inv_obj_2);
				combine_text = true;
				MASTER.LoUsaCon = false;
			}
			else if (combine_text == true)
			{
				if (GUI.Button(new Rect(Screen.width / 2 - 300, Screen.height / 2 + 76, 600f, 100f), texto, "Hud_text"))
				{
					texto = string.Empty;
					combine_text = false;
				}
				GUI.Box(new Rect(Screen.width / 2 - 125, Screen.height / 2 + 176, 250f, 30f), "Click to close.", "press_e");
			}
			if (canUsetext == true)
			{
				if (GUI.Button(new Rect(Screen.width / 2 - 300, Screen.height / 2 + 76, 600f, 100f), canUsetext_string, "Hud_text"))
				{
					canUsetext = false;
				}
				GUI.Box(new Rect(Screen.width / 2 - 125, Screen.height / 2 + 176, 250f, 30f), "Click to close.", "press_e");
			}
		}
		else
		{
			// When the inventory is hidden or the item is not held, all menu and text states reset
			// so nothing stale shows when it opens again.
			drag = false;
			dropmenu = false;
			canUsetext = false;
			combine_text = false;
		}
		if (toofar == true)
		{
			GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height - 140, 400f, 100f), "Can't reach it.", "HUD_text");
			if (Input.GetKey("e"))
			{
				toofar = false;
			}
			GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height - 40, 200f, 30f), "press 'E' to continue", "press_e");
			// Moving beyond 6 units clears the message, just as pressing E does.
			if (!(Vector3.Distance(invScript.transform.position, transform.position) <= 6f))
			{
				toofar = false;
			}
		}
	}

	/// <summary>
	/// The object is hidden, and parked at y = -100 under the inventory root's x and z instead of
	/// being destroyed. This lets Comparar show objects like it again.
	/// </summary>
	public virtual void Grab()
	{
		renderer.enabled = false;
		rigidbody.useGravity = false;
		((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[slotN] = true;
		transform.position = new Vector3(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).transform.root.position.x, -100f, ((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).transform.root.position.z);
		grabbed = true;
		checkSlots = false;
	}

	public virtual void DragDown()
	{
		// Tests all 14 slots against the image's top-left corner. If the slot there is free, the
		// item moves into it. If it is occupied, the item returns to slotN, which was freed when
		// the drag began. If no slot contains the corner, the drag goes on.
		for (int x = 0; x < 14; x++)
		{
			if (RuntimeServices.ToBool(RuntimeServices.Invoke(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1[x], "Contains", new object[1] { new Vector2((float)((double)Input.mousePosition.x - 44.0), (float)((double)Screen.height - (double)Input.mousePosition.y - 50.0)) })) && RuntimeServices.EqualityOperator(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[x], false))
			{
				slotN = x;
				((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[x] = true;
				drag = false;
			}
			else if (RuntimeServices.ToBool(RuntimeServices.Invoke(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1[x], "Contains", new object[1] { new Vector2((float)((double)Input.mousePosition.x - 44.0), (float)((double)Screen.height - (double)Input.mousePosition.y - 50.0)) })) && RuntimeServices.EqualityOperator(((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[x], true))
			{
				((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[slotN] = true;
				drag = false;
			}
		}
	}

	public virtual void Comparar(object ob1, object ob2)
	{
		// Names are joined in order: "Batteries" then "Flashlight" gives "BatteriesFlashlight" and
		// matches, but the reverse order does not.
		object combined = RuntimeServices.InvokeBinaryOperator("op_Addition", ob1, ob2);
		if (RuntimeServices.EqualityOperator(combined, "Small Bronze KeyJewelry Box"))
		{
			texto = "You opened the " + ob2.ToString() + " with the " + ob1.ToString() + "\nYou found a note inside.";
			MASTER.notes.Push("Jewelry Box note");

			// Each child of obj_affected becomes visible in the world again, untakeable and not
			// held, and its inventory slot is freed.
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(obj_affected.transform);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				Transform transform = ((Transform)((current is Transform) ? current : RuntimeServices.Coerce(current, typeof(Transform))));
				((Objects_1)transform.GetComponent(typeof(Objects_1))).canbeTaken = false;
				((Objects_1)transform.GetComponent(typeof(Objects_1))).grabbed = false;
				((Objects_1)transform.GetComponent(typeof(Objects_1))).dropmenu = false;
				((Objects_1)transform.GetComponent(typeof(Objects_1))).renderer.enabled = true;
				((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[((Objects_1)transform.GetComponent(typeof(Objects_1))).slotN] = false;
			}
			// The group is placed at a fixed scene position, and both names are cleared, only on a
			// match, so the next pair starts fresh.
			obj_affected.transform.position = new Vector3(0f, -4.418167f, 0f);
			MASTER.inv_obj_1 = string.Empty;
			MASTER.inv_obj_2 = string.Empty;
		}
		else if (RuntimeServices.EqualityOperator(combined, "BatteriesFlashlight"))
		{
			((Objects_1)flashlight.GetComponent(typeof(Objects_1))).flashight_batteries = true;
			texto = "You put the " + ob1.ToString() + " in the " + ob2.ToString() + "\nThe flashlight is now functional..";

			IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(obj_affected.transform);
			while (enumerator2.MoveNext())
			{
				object current2 = enumerator2.Current;
				Transform transform2 = ((Transform)((current2 is Transform) ? current2 : RuntimeServices.Coerce(current2, typeof(Transform))));
				((Objects_1)transform2.GetComponent(typeof(Objects_1))).canbeTaken = false;
				((Objects_1)transform2.GetComponent(typeof(Objects_1))).grabbed = false;
				((Objects_1)transform2.GetComponent(typeof(Objects_1))).dropmenu = false;
				((Objects_1)transform2.GetComponent(typeof(Objects_1))).renderer.enabled = true;
				((Player_Inventory)invScript.GetComponent(typeof(Player_Inventory))).s1_ocupado[((Objects_1)transform2.GetComponent(typeof(Objects_1))).slotN] = false;
			}
			obj_affected.transform.position = new Vector3(-1f, -4.418167f, 0f);
			MASTER.inv_obj_1 = string.Empty;
			MASTER.inv_obj_2 = string.Empty;
		}
		else
		{
			// An unmatched pair only sets this text and leaves inv_obj_1 and inv_obj_2 unchanged.
			texto = "Hm... that doesn't work";
		}
	}
}
