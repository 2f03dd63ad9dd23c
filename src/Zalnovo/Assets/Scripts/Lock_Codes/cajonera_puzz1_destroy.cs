/*
 * When this object is destroyed, turns on the colliders of two target objects and moves the three
 * bolas back to one fixed local position.
 */
using System;
using UnityEngine;

[Serializable]
public class cajonera_puzz1_destroy : MonoBehaviour
{
	public GameObject[] bolas;

	public GameObject activate;

	public GameObject activate_FinalEvent;

	public virtual void OnDestroy()
	{
		activate.collider.enabled = true;
		activate_FinalEvent.collider.enabled = true;
		// bolas needs at least three entries, and all three get the same offset.
		bolas[0].transform.localPosition = new Vector3(0f, -4.418167f, 0f);
		bolas[1].transform.localPosition = new Vector3(0f, -4.418167f, 0f);
		bolas[2].transform.localPosition = new Vector3(0f, -4.418167f, 0f);
	}
}
