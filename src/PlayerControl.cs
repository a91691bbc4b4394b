/*
 * Holds the reverse flag and the BALL collider that GameScene.Boot assigns.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
	public bool reverse;
	public Collider BALL;
}
