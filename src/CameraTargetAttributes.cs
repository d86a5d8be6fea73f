/*
 * Holds public tuning values with defaults, editable in the inspector, and has no logic.
 */
using UnityEngine;
	
public class CameraTargetAttributes : MonoBehaviour 
{
	public float heightOffset;			
	public float distanceModifier = 1.0f;		
	public float velocityLookAhead = 0.15f;
	public Vector2 maxLookAhead = new Vector2(3.0f, 3.0f);
}
