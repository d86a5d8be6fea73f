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

	public void SetLevelBounds() {
		Collider[] colliders = FindObjectsOfType<Collider>();
		boundsMin = boundsMax = colliders[0].transform.position;
		foreach (Collider c in colliders) {
			Vector3 p = c.transform.position;
			boundsMin = new Vector3(Mathf.Min(boundsMin.x, p.x), Mathf.Min(boundsMin.y, p.y), 0);
			boundsMax = new Vector3(Mathf.Max(boundsMax.x, p.x), Mathf.Max(boundsMax.y, p.y), 0);
		}
	}

	void LateUpdate() {
		if (!target) return;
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
