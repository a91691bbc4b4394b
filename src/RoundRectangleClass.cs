/*
 * Serializable plain data for a box collider's size and centre, with no behaviour.
 */
using UnityEngine;
using System;

[Serializable]
public class RoundRectangleClass
{
	public Vector3 boxColliderSize;
	public Vector3 boxColliderCenter;
}
