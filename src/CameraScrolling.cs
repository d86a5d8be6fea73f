/*
 * Moves its object in LateUpdate to the target's position, raised by the target's
 * CameraTargetAttributes height offset, pushed ahead along its Controller2D velocity, and then
 * clamped to bounds. SetLevelBounds must run before following: until then both bounds are zero, so
 * every goal clamps to x 0, y 0.
 */
using UnityEngine;

public class CameraScrolling : MonoBehaviour
{
	public static CameraScrolling instance;

	Transform target;
	Vector3 boundsMin;
	Vector3 boundsMax;

	void Awake() {
		instance = this;
	}

	public void SetTarget(Transform t) {
		target = t;
	}

	public Transform GetTarget() {
		return target;
	}

	/// <summary>
	/// The bounds span collider positions, not collider extents: with only Level's floor and walls,
	/// x runs from -10 to 30 and y from -0.5 to 5.
	/// </summary>
	public void SetLevelBounds() {
		int gui = LayerMask.NameToLayer("gui");
		boundsMin = new Vector3(float.MaxValue, float.MaxValue, 0);
		boundsMax = new Vector3(float.MinValue, float.MinValue, 0);
		foreach (Collider c in FindObjectsOfType<Collider>()) {
			if (c.gameObject.layer == gui) continue;
			Vector3 p = c.transform.position;
			boundsMin = new Vector3(Mathf.Min(boundsMin.x, p.x), Mathf.Min(boundsMin.y, p.y), 0);
			boundsMax = new Vector3(Mathf.Max(boundsMax.x, p.x), Mathf.Max(boundsMax.y, p.y), 0);
		}
	}

	void LateUpdate() {
		if (!target || Time.timeScale == 0) return;
		Vector3 goal = target.position;
		CameraTargetAttributes attributes = target.GetComponent<CameraTargetAttributes>();
		Controller2D controller = target.GetComponent<Controller2D>();
		if (attributes) {
			goal.y += attributes.heightOffset;
			if (controller) {
				Vector3 lookAhead = controller.GetVelocity() * attributes.velocityLookAhead;
				goal.x += Mathf.Clamp(lookAhead.x, -attributes.maxLookAhead.x, attributes.maxLookAhead.x);
				goal.y += Mathf.Clamp(lookAhead.y, -attributes.maxLookAhead.y, attributes.maxLookAhead.y);
			}
		}
		transform.position = new Vector3(Mathf.Clamp(goal.x, boundsMin.x, boundsMax.x), Mathf.Clamp(goal.y, boundsMin.y, boundsMax.y), transform.position.z);
	}
}
