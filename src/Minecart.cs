using UnityEngine;

/// <summary>
/// Turns a quarter turn about z with the gravity, in the same sense as GravityManager.Rotate.
/// </summary>
public class Minecart : MonoBehaviour
{
	public void RotateCW()
	{
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles + Vector3.forward * 90);
	}

	public void RotateCCW()
	{
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles + Vector3.forward * -90);
	}
}
