// Stand-ins for Unity's Standard Assets (the FPS controller's MouseLook and CharacterMotor), as
// shared/HOST.md gives them: the console's `turn` looks about, and w, a, s, d walk.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public virtual void Update()
	{
		Vector3 e = transform.localEulerAngles;
		transform.localEulerAngles = new Vector3(e.x + Input.GetAxis("Mouse Y"), e.y + Input.GetAxis("Mouse X"), e.z);
	}
}

public class CharacterMotor : MonoBehaviour
{
	public virtual void Update()
	{
		Vector3 f = transform.forward, r = transform.right;
		f = new Vector3(f.x, 0, f.z).normalized;
		r = new Vector3(r.x, 0, r.z).normalized;
		transform.position = transform.position + (f * Input.GetAxis("Vertical") + r * Input.GetAxis("Horizontal")) * (3 * Time.deltaTime);
	}
}
