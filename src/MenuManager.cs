using UnityEngine;
using System.Collections.Generic;

public class MenuManager : MonoBehaviour
{
	public static MenuManager Instance { get; private set; }

	public List<Panel> panels = new List<Panel>();

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Shows the panels of the given type and hides all the others.
	/// </summary>
	public void SetPanel(Panel.Type type)
	{
		foreach (Panel panel in panels)
		{
			panel.gameObject.SetActive(panel.type == type);
		}
	}
}
