/*
 * Two short wrappers that send text or any object to Debug.Log.
 */
using UnityEngine;

public class D
{
	public static void I(string text) {
		Debug.Log(text);
	}

	public static void P(object obj) {
		Debug.Log(obj);
	}
}
