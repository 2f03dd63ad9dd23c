/*
 * Handles clicks on one puzzle piece, and movement_Type chooses the action. Types 0 and 4 animate
 * a 45-degree turn of moveBone and step pos_N. Type 1 toggles a small vertical slide and adds or
 * removes this piece's number in the linked Puzzle_Check's orden. Type 2 appends a digit to the
 * laptop display. Type 3 turns this column and two sibling columns together, then sets pos_N to 1
 * on any column whose angle lands in a window. Puzzle_Check reads pos_N and orden when the player
 * presses try.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Puzzle_move : MonoBehaviour
{
	public Transform moveBone;

	public int pos_Num;

	public int pos_N;

	public int movement_Type;

	public Puzzle_Check ob_orden;

	public int ob_orden_esto;

	/// <summary>
	/// t grows by deltaTime*4, so each slerp animation lasts about a quarter second.
	/// </summary>
	private int velocidad = 4;

	/// <summary>
	/// Set only during moveIt and moveItAll; while it is true, clicks are ignored.
	/// </summary>
	private bool rotation;

	private bool mover;

	private string strLength;

	public virtual void OnMouseDown()
	{
		if (!rotation)
		{
			if (movement_Type == 0)
			{
				StartCoroutine_Auto(moveIt(0, 45, 0));
			}
			if (movement_Type == 1)
			{
				StartCoroutine_Auto(moveIt2());
			}
			if (movement_Type == 2)
			{
				moveIt3();
			}
			if (movement_Type == 3)
			{
				StartCoroutine_Auto(moveItAll());
			}
			if (movement_Type == 4)
			{
				StartCoroutine_Auto(moveIt(-45, 0, 0));
			}
		}
	}

	public virtual IEnumerator moveIt(object xx, object yy, object zz)
	{
		rotation = true;
		// pos_N wraps after pos_Num; with pos_Num 7 it runs 0 to 7 and back to 0, giving eight
		// 45-degree stops.
		if (pos_N == pos_Num)
		{
			pos_N = 0;
		}
		else
		{
			pos_N = pos_N + 1;
		}
		Quaternion oldRotation = moveBone.rotation;
		// The bone is turned straight to its target to read the end rotation, and the loop then
		// animates from the old rotation.
		UnityRuntimeServices.Invoke(moveBone, "Rotate", new object[]
		{
			xx,
			yy,
			zz
		}, typeof(MonoBehaviour));
		Quaternion newRotation = moveBone.rotation;
		float t = 0f;
		while (t <= 1f)
		{
			moveBone.rotation = Quaternion.Slerp(oldRotation, newRotation, t);
			yield return null;
			t += Time.deltaTime * velocidad;
		}
		// The loop stops once t passes 1, so the exact target rotation is set here.
		rotation = false;
		moveBone.rotation = newRotation;
	}

	public virtual IEnumerator moveIt2()
	{
		mover = true;
		float cant = 0f;
		int pos = pos_N;
		// For a pos_N other than 0 or 1, cant stays 0: nothing moves and orden is unchanged.
		if (pos == 0)
		{
			cant = -0.014f;
			// order runs before pos_N changes, so at pos 0 it records this piece in orden, and at
			// pos 1 it removes it.
			order(5);
			pos_N = 1;
		}
		else if (pos == 1)
		{
			cant = 0.014f;
			order(5);
			pos_N = 0;
		}
		Vector3 oldPos = moveBone.position;
		Vector3 newPos = new Vector3(moveBone.position.x, moveBone.position.y + cant, moveBone.position.z);
		moveBone.position = Vector3.Lerp(oldPos, newPos, Time.deltaTime * velocidad);
		// After one frame the position snaps to newPos.
		yield return null;
		mover = false;
		moveBone.position = newPos;
	}

	public virtual void moveIt3()
	{
		mover = true;
		// The display holds up to four digits; a click when four are shown clears it instead.
		if (((TextMesh)GameObject.Find("Cube_002/laptop_number").transform.GetComponent(typeof(TextMesh))).text.Length < 4)
		{
			// The digit comes from the object's name, and any name not listed gives "0".
			string num = "0";
			string name = this.gameObject.name;
			if (name == "col_laptop_0")
			{
				num = "0";
			}
			else if (name == "col_laptop_1")
			{
				num = "1";
			}
			else if (name == "col_laptop_2")
			{
				num = "2";
			}
			else if (name == "col_laptop_3")
			{
				num = "3";
			}
			else if (name == "col_laptop_4")
			{
				num = "4";
			}
			else if (name == "col_laptop_5")
			{
				num = "5";
			}
			else if (name == "col_laptop_6")
			{
				num = "6";
			}
			else if (name == "col_laptop_7")
			{
				num = "7";
			}
			else if (name == "col_laptop_8")
			{
				num = "8";
			}
			else if (name == "col_laptop_9")
			{
				num = "9";
			}
			// pos_N is not changed here, so at pos_N 0 each press writes this piece's number into
			// the first empty slot of the four used by Laptop.
			order(4);
			GameObject laptopNumber = GameObject.Find("Cube_002/laptop_number");
			((TextMesh)laptopNumber.transform.GetComponent(typeof(TextMesh))).text = ((TextMesh)laptopNumber.transform.GetComponent(typeof(TextMesh))).text + num;
		}
		else
		{
			((TextMesh)GameObject.Find("Cube_002/laptop_number").transform.GetComponent(typeof(TextMesh))).text = string.Empty;
		}
		mover = false;
	}

	public virtual IEnumerator moveItAll()
	{
		rotation = true;
		Puzzle_move mover1 = null;
		Puzzle_move mover2 = null;
		Quaternion oldPos1 = Quaternion.identity;
		Quaternion oldPos2 = Quaternion.identity;
		Quaternion oldPos = moveBone.rotation;
		string name = gameObject.name;
		// Each column turns itself -45 degrees and the other two columns -90 and -135 degrees,
		// with the pairing set by which column was clicked.
		if (name == "cajonera_puzz_col1")
		{
			moveBone.Rotate(-45f, 0f, 0f);
			mover1 = (Puzzle_move)GameObject.Find("cajonera_puzz_col2").GetComponent(typeof(Puzzle_move));
			mover2 = (Puzzle_move)GameObject.Find("cajonera_puzz_col3").GetComponent(typeof(Puzzle_move));
			oldPos1 = mover1.moveBone.rotation;
			oldPos2 = mover2.moveBone.rotation;
			mover1.moveBone.Rotate(-90f, 0f, 0f);
			mover2.moveBone.Rotate(-135f, 0f, 0f);
		}
		else if (name == "cajonera_puzz_col2")
		{
			moveBone.Rotate(-45f, 0f, 0f);
			mover1 = (Puzzle_move)GameObject.Find("cajonera_puzz_col1").GetComponent(typeof(Puzzle_move));
			mover2 = (Puzzle_move)GameObject.Find("cajonera_puzz_col3").GetComponent(typeof(Puzzle_move));
			oldPos1 = mover1.moveBone.rotation;
			oldPos2 = mover2.moveBone.rotation;
			mover1.moveBone.Rotate(-135f, 0f, 0f);
			mover2.moveBone.Rotate(-90f, 0f, 0f);
		}
		else if (name == "cajonera_puzz_col3")
		{
			moveBone.Rotate(-45f, 0f, 0f);
			mover1 = (Puzzle_move)GameObject.Find("cajonera_puzz_col1").GetComponent(typeof(Puzzle_move));
			mover2 = (Puzzle_move)GameObject.Find("cajonera_puzz_col2").GetComponent(typeof(Puzzle_move));
			oldPos1 = mover1.moveBone.rotation;
			oldPos2 = mover2.moveBone.rotation;
			mover1.moveBone.Rotate(-90f, 0f, 0f);
			mover2.moveBone.Rotate(-135f, 0f, 0f);
		}
		Quaternion newPos = moveBone.rotation;
		Quaternion newPos1 = mover1.moveBone.rotation;
		Quaternion newPos2 = mover2.moveBone.rotation;
		float t = 0f;
		while (t <= 1f)
		{
			moveBone.rotation = Quaternion.Slerp(oldPos, newPos, t);
			mover1.moveBone.rotation = Quaternion.Slerp(oldPos1, newPos1, t);
			mover2.moveBone.rotation = Quaternion.Slerp(oldPos2, newPos2, t);
			yield return null;
			t += Time.deltaTime * velocidad;
		}
		rotation = false;
		moveBone.rotation = newPos;
		mover1.moveBone.rotation = newPos1;
		mover2.moveBone.rotation = newPos2;
		// True when the quaternion's y component times Rad2Deg lies in [28, 29); for example, y =
		// 0.49 gives 28.07. pos_N is set to 1 here but never reset.
		if (!(Mathf.Abs(moveBone.rotation.y * Mathf.Rad2Deg) < 28f) && !(Mathf.Abs(moveBone.rotation.y * Mathf.Rad2Deg) >= 29f))
		{
			pos_N = 1;
		}
		float angle1 = Mathf.Abs(mover1.moveBone.rotation.y * Mathf.Rad2Deg);
		if (angle1 >= 28f && angle1 < 29f)
		{
			mover1.pos_N = 1;
		}
		float angle2 = Mathf.Abs(mover2.moveBone.rotation.y * Mathf.Rad2Deg);
		if (angle2 >= 28f && angle2 < 29f)
		{
			mover2.pos_N = 1;
		}
	}

	/// <summary>
	/// cuantos is the number of orden slots to scan. At pos_N 0, this piece's number goes into the
	/// first empty slot; at pos_N 1, the first slot holding it is cleared. Setting the index to
	/// cuantos ends the scan after one change. For example, {1,2,0,0,0} with ob_orden_esto 3
	/// becomes {1,2,3,0,0}.
	/// </summary>
	public virtual void order(object cuantos)
	{
		if (pos_N == 0)
		{
			int num = 0;
			while (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", num, cuantos)))
			{
				if (((Puzzle_Check)ob_orden.GetComponent(typeof(Puzzle_Check))).orden[num] == 0)
				{
					((Puzzle_Check)ob_orden.GetComponent(typeof(Puzzle_Check))).orden[num] = ob_orden_esto;
					num = RuntimeServices.UnboxInt32(cuantos);
				}
				num++;
			}
		}
		else if (pos_N == 1)
		{
			int num2 = 0;
			while (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", num2, cuantos)))
			{
				if (((Puzzle_Check)ob_orden.GetComponent(typeof(Puzzle_Check))).orden[num2] == ob_orden_esto)
				{
					((Puzzle_Check)ob_orden.GetComponent(typeof(Puzzle_Check))).orden[num2] = 0;
					num2 = RuntimeServices.UnboxInt32(cuantos);
				}
				num2++;
			}
		}
	}
}
