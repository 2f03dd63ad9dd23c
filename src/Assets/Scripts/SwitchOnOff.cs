/*
 * Shows a light switch's state from the Doors component on the same object: open gives mat2 with a
 * lit spotlight, closed gives mat1 with no light, and MASTER.LucesOFF forces the off look.
 */
using System;

[Serializable]
public class SwitchOnOff : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject elSwitch;
	public UnityEngine.Light elSpotLight;
	public UnityEngine.Material mat1;
	public UnityEngine.Material mat2;
	public virtual void Update()
	{
		if (!MASTER.LucesOFF)
		{
			if (((Doors)GetComponent("Doors")).open == true)
			{
				elSwitch.renderer.material = mat2;
				elSpotLight.enabled = true;
			}
			else if (((Doors)GetComponent("Doors")).open == false)
			{
				elSwitch.renderer.material = mat1;
				elSpotLight.enabled = false;
			}
		}
		else {
			elSwitch.renderer.material = mat1;
			elSpotLight.enabled = false;
		}
	}
}
