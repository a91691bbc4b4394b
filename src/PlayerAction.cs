/*
 * Holds a single stuck flag and has no behaviour of its own.
 */
using UnityEngine;

public class PlayerAction : MonoBehaviour
{
	public bool stuck;
}
