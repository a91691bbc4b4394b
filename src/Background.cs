/*
 * Lets callers tint the background's Renderer blue, red or yellow; it needs the Renderer that Boot
 * adds.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
	public static Background Instance { get; private set; }

	void Awake()
	{
		Instance = this;
	}

	public void Blue()
	{
		GetComponent<Renderer>().material.color = Color.blue;
	}

	public void Red()
	{
		GetComponent<Renderer>().material.color = Color.red;
	}

	public void Yellow()
	{
		GetComponent<Renderer>().material.color = Color.yellow;
	}
}
