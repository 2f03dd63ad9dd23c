using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class Projector_on_off : MonoBehaviour
{
	public Light spotlight;

	public Projector proj;

	public bool activate;

	public Projector_on_off()
	{
	}

	public virtual void OnMouseDown()
	{
		bool flag = true;
		activate = !activate;
		bool flag2 = activate;
		if (flag2 == flag)
		{
			proj.enabled = true;
			spotlight.enabled = true;
		}
		else if (!flag2)
		{
			proj.enabled = false;
			spotlight.enabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
