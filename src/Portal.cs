/*
 * Counts PortalSwitchPosition objects and finds the one after a named portal, wrapping round, and
 * disables that one by message.
 */
using UnityEngine;

public class Portal : MonoBehaviour
{
	public static Portal instance;

	void Awake() {
		instance = this;
	}

	public int GetPortalsCount() {
		return FindObjectsOfType<PortalSwitchPosition>().Length;
	}

	public Vector3 GetTargetPortalPosition(string portalName) {
		PortalSwitchPosition[] portals = FindObjectsOfType<PortalSwitchPosition>();
		int index = System.Array.FindIndex(portals, p => p.name == portalName);
		// With 3 portals and the name at index 2, (2+1)%3 picks index 0; an unknown name gives -1,
		// which also picks index 0.
		PortalSwitchPosition target = portals[(index + 1) % portals.Length];
		target.SendMessage("DisablePortal");
		return target.transform.position;
	}
}
