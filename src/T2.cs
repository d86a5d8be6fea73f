/*
 * Creates one instance of each of two nested classes by reflection and calls the method named foo
 * on each, which writes that class's name to the console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class T2 : MonoBehaviour {
	



	void Start () {


		List<Type> types = new List<Type>();
		types.Add(typeof(Class1));
		types.Add(typeof(Class2));

		object c1 = Activator.CreateInstance (types [0]);
		// GetMethods lists only public methods, so foo must stay public or First throws.
		types [0].GetMethods().Where(x=>x.Name=="foo").First().Invoke(c1,null);

		object c2 = Activator.CreateInstance (types [1]);
		types [1].GetMethods().Where(x=>x.Name=="foo").First().Invoke(c2,null);
	}


	class Class1
	{
		public void foo(){
			Console.WriteLine("Class1");
		}
	}
	class Class2
	{
		public void foo(){
			Console.WriteLine("Class2");
		}
	}

}
