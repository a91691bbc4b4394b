using UnityEngine;

/// <summary>
/// The camera rig turns with the gravity; its child "Camera" tilts for CameraShift.
/// </summary>
public class GameCamera : MonoBehaviour
{
	public static GameCamera Instance { get; private set; }

	public bool inMapMode;

	void Awake()
	{
		Instance = this;
	}

	public void CameraShift(float angle, int time)
	{
		iTween.RotateTo(transform.FindChild("Camera").gameObject, iTween.Hash("x", angle,
		                                                                       "islocal", true,
		                                                                       "time", time));
	}

	public void SetRotation(Quaternion rotation)
	{
		transform.rotation = rotation;
	}
}
