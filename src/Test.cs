/*
 * Turns the object 90 degrees about the y axis and passes that rotation to D.P. It then uses
 * reflection to create an instance of each of two nested classes and call each one's foo method,
 * which passes its own class name to D.P.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class Test : MonoBehaviour {
	

	public bool isSomeOne;
	public float power;

	void Start () {
		Quaternion quat = Quaternion.identity;
		quat.eulerAngles = new Vector3 (0, 90, 0);
		transform.rotation = quat;
		D.P (quat);

		List<Type> types = new List<Type>();
		types.Add(typeof(Class1));
		types.Add(typeof(Class2));

		object c1 = Activator.CreateInstance (types [0]);
		// GetMethods returns only public methods, so foo must stay public for First to find it.
		types [0].GetMethods().Where(x=>x.Name=="foo").First().Invoke(c1,null);

		object c2 = Activator.CreateInstance (types [1]);
		types [1].GetMethods().Where(x=>x.Name=="foo").First().Invoke(c2,null);
	}




	void Update () {
	}

	class Class1
	{
		public void foo(){
			D.P("Class1");
		}
	}
	class Class2
	{
		public void foo(){
			D.P("Class2");
		}
	}
}
