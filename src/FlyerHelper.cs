/*
 * On any trigger entry, gives GlobalManager.curTarget a tiny upward velocity change, but only when
 * it exists and has a Rigidbody.
 */
using UnityEngine;

public class FlyerHelper : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	
	void OnTriggerEnter(Collider other){
		if(GlobalManager.curTarget && GlobalManager.curTarget.GetComponent<Rigidbody>()){
			GlobalManager.curTarget.GetComponent<Rigidbody>().
			AddRelativeForce(new Vector3(0, 0.01f, 0), ForceMode.VelocityChange);
		}
    }
}
