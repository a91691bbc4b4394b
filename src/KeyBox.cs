using UnityEngine;

/// <summary>
/// The key box of a level with a key.
/// </summary>
public class KeyBox : MonoBehaviour
{
	public static KeyBox Instance { get; private set; }

	public bool grounded;
	public bool roachPushing;

	void Awake()
	{
		Instance = this;
	}
}
