using UnityEngine;

public class CheatsManager : MonoBehaviour
{
	public static CheatsManager Instance { get; private set; }

	public bool cheatsUsed;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Turns free play and super mode off and clears cheatsUsed.
	/// </summary>
	public void DisableCheats()
	{
		if(GravityManager.Instance.freePlayEnabled)
		{
			GravityManager.Instance.ToggleFreePlay();
		}
		Player.Instance.superMode = false;
		cheatsUsed = false;
	}
}
