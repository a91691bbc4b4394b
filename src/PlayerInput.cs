/*
 * Holds grounded and roll flags only; it has no methods.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour
{
	public bool grounded;
	public bool roll;
}
