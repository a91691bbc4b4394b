using UnityEngine;

public class HealthIcon : MonoBehaviour
{
	public static HealthIcon Instance { get; private set; }

	private Texture fullHealthTexture;

	void Awake()
	{
		Instance = this;
		fullHealthTexture = GetComponent<Renderer>().material.mainTexture;
	}

	/// <summary>
	/// Puts the full-health texture it started with back on the icon.
	/// </summary>
	public void Reset()
	{
		GetComponent<Renderer>().material.SetTexture("_MainTex", fullHealthTexture);
	}
}
