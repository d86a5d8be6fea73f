/*
 * Plain data class, not a component, holding a direction flag and two positions.
 */
using UnityEngine;

public class EffectColliderParameters {

	public bool isVerticalDirection;
	public Vector3 sourcePos;
	public Vector3 targetPos;
	
}
