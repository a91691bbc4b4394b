using UnityEngine;

public class Info_BUTTON : MonoBehaviour
{
	public static Info_BUTTON Instance { get; private set; }

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Toggles the help panel (the child "Help"); the game is in the Info state while it shows.
	/// </summary>
	public void helpActive()
	{
		GameObject help = transform.FindChild("Help").gameObject;
		help.SetActive(!help.activeSelf);
		GameManager.Instance.GameState = help.activeSelf ? GameManager.State.Info : GameManager.State.Play;
	}
}
