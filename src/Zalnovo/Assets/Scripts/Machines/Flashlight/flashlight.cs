/*
 * Keeps fl_light switched on only while this component is enabled.
 */
using System;
using UnityEngine;

[Serializable]
public class flashlight : MonoBehaviour
{
	public Light fl_light;

	public virtual void OnEnable()
	{
		fl_light.enabled = true;
	}

	public virtual void OnDisable()
	{
		fl_light.enabled = false;
	}
}
