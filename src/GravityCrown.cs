/*
 * Recolours the crown's Renderer, which Boot adds, to one of four colours on request.
 */
using UnityEngine;

public class GravityCrown : MonoBehaviour
{
	public static GravityCrown Instance { get; private set; }

	void Awake()
	{
		Instance = this;
	}

	public void SetBlue()
	{
		GetComponent<Renderer>().material.color = Color.blue;
	}

	public void SetRed()
	{
		GetComponent<Renderer>().material.color = Color.red;
	}

	public void SetYellow()
	{
		GetComponent<Renderer>().material.color = Color.yellow;
	}

	public void SetPurple()
	{
		// Purple is shown as Color.magenta, which is full red plus full blue.
		GetComponent<Renderer>().material.color = Color.magenta;
	}
}
