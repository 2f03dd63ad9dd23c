/*
 * Checks a puzzle's answer when the try button is pressed and shows the result. Puzzle_name
 * chooses the rule: some puzzles read pos_N from the Puzzle_move pieces in obj_involved, and
 * others compare orden, which Puzzle_move.order fills. correcto holds the state: 0 means
 * unchecked, 1 solved and 2 failed. Once correcto is nonzero, Update fades the message's alpha
 * every frame, and pressing try again makes it fully visible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Puzzle_Check : MonoBehaviour
{
	public string Puzzle_name;

	public GameObject objDestroy;

	public GameObject[] obj_involved;

	public GUISkin gskin;

	public int[] orden;

	public int correcto;

	/// <summary>
	/// GUI alpha for the result message; FadeOut lowers it and the try button resets it to 1.
	/// </summary>
	private float _alpha = 1f;

	public virtual void Update()
	{
		// Starts a new FadeOut on every frame while a result is showing, so the alpha keeps
		// shrinking.
		if (correcto > 0)
		{
			StartCoroutine_Auto(FadeOut());
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = gskin;
		if (GUI.Button(new Rect(110f, 0f, 100f, 50f), string.Empty, "puzzle_gui_try"))
		{
			Puzzle_Solution();
			_alpha = 1f;
		}
		// The alpha is applied after the try button is drawn, so the fade reaches only the result
		// controls drawn below.
		Color color = GUI.color;
		color.a = _alpha;
		GUI.color = color;
		switch (correcto)
		{
			case 1:
			{
				// objDestroy is removed once the puzzle is solved.
				UnityEngine.Object.Destroy(objDestroy);
				GUI.Button(new Rect(220f, 0f, 180f, 50f), "I solved it!", "puzzle_bg");
				break;
			}
			case 2:
			{
				GUI.Button(new Rect(220f, 0f, 180f, 50f), "That didn't work.", "puzzle_bg");
				break;
			}
			default:
			{
				break;
			}
		}
	}

	public virtual void Puzzle_Solution()
	{
		if (Puzzle_name == "Lock1")
		{
			// Lock1 is solved only when the five pieces sit at stops 0, 1, 3, 5 and 6.
			if (((Puzzle_move)obj_involved[0].gameObject.GetComponent(typeof(Puzzle_move))).pos_N == 0 && ((Puzzle_move)obj_involved[1].gameObject.GetComponent(typeof(Puzzle_move))).pos_N == 1 && ((Puzzle_move)obj_involved[2].gameObject.GetComponent(typeof(Puzzle_move))).pos_N == 3 && ((Puzzle_move)obj_involved[3].gameObject.GetComponent(typeof(Puzzle_move))).pos_N == 5 && ((Puzzle_move)obj_involved[4].gameObject.GetComponent(typeof(Puzzle_move))).pos_N == 6)
			{
				correcto = 1;
			}
			else
			{
				correcto = 2;
			}
		}
		else
		{
			if (Puzzle_name == "BasementDoor")
			{
				if (orden[0] == 1 && orden[1] == 2 && orden[2] == 3 && orden[3] == 4 && orden[4] == 5)
				{
					correcto = 1;
				}
				else
				{
					// On a wrong order, all five slots are cleared, so the sequence must be
					// entered again from the start.
					for (int index = 0; index < 5; index++)
					{
						orden[index] = 0;
					}
					correcto = 2;
				}
			}
			else if (Puzzle_name == "Laptop")
			{
				if (orden[0] == 1 && orden[1] == 2 && orden[2] == 3 && orden[3] == 4)
				{
					correcto = 1;
				}
				else
				{
					for (int index2 = 0; index2 < 4; index2++)
					{
						orden[index2] = 0;
					}
					correcto = 2;
				}
			}
			else if (Puzzle_name == "Cajonera_Puzz1")
			{
				if (((Puzzle_move)obj_involved[0].gameObject.GetComponent(typeof(Puzzle_move))).pos_N == 1 && ((Puzzle_move)obj_involved[1].gameObject.GetComponent(typeof(Puzzle_move))).pos_N == 1 && ((Puzzle_move)obj_involved[2].gameObject.GetComponent(typeof(Puzzle_move))).pos_N == 1)
				{
					correcto = 1;
				}
				else
				{
					correcto = 2;
				}
			}
			else if (Puzzle_name == "Hypercube")
			{
				if (((Puzzle_move)obj_involved[0].gameObject.GetComponent(typeof(Puzzle_move))).pos_N == 2 && ((Puzzle_move)obj_involved[1].gameObject.GetComponent(typeof(Puzzle_move))).pos_N == 2 && ((Puzzle_move)obj_involved[2].gameObject.GetComponent(typeof(Puzzle_move))).pos_N == 6)
				{
					correcto = 1;
				}
				else
				{
					correcto = 2;
				}
			}
		}
	}

	public virtual IEnumerator FadeOut()
	{
		// Each call moves alpha a fraction deltaTime/2 toward 0; with deltaTime 0.02, alpha 1
		// becomes 0.99.
		_alpha = Mathf.Lerp(_alpha, 0f, Time.deltaTime / 2);
		yield return new WaitForSeconds(Time.deltaTime / 2);
	}
}
