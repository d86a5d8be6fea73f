/*
 * Caches the Controller2D component at Start; FireEffect plays the attached Animation's "attack"
 * clip.
 */
using UnityEngine;

public class Effect : MonoBehaviour
{
	public GameObject effectPrefab;
	public Transform effectTransform;
	private Controller2D controller;
	
	void Start ()
	{
		controller = GetComponent("Controller2D") as Controller2D;
	}
	
	void FireEffect ()
	{
		GetComponent<Animation>().Play("attack");
	}
	

}
