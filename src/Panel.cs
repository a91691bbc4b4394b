/*
 * Tags a panel with the type that MenuManager.SetPanel matches to show or hide it.
 */
using UnityEngine;

public class Panel : MonoBehaviour
{
	public enum Type { HUD, Loading }
	public Type type;
}
