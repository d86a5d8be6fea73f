// The start: builds one level as its scene would hold it, then plays about 4 s at 50 frames a
// second, touching the right pad and then the jump pad.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Application.LoadLevel("Level_1_1");
		Level.Build();
		for (int frame = 1; frame <= 200; frame++) {
			Input.touches = frame <= 100 ? Level.TouchOn(Level.rightPad) : frame <= 110 ? Level.TouchOn(Level.jumpPad) : new Touch[0];
			Engine.Frame(0.02f);
			if (frame % 25 == 0)
				Console.WriteLine("{0:F1} s  robot {1} at {2}  camera at {3}", frame * 0.02f, GlobalManager.curTarget.name,
					GlobalManager.curTarget.position, Level.mainCamera.transform.position);
		}
	}
}
