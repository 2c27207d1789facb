// The Restart scene (the debug menu's Restart): Restart destroys every object, the persistent core included, and goes on to Title.
using UnityEngine;

public static partial class Levels
{
	static partial void Restart()
	{
		Make.Camera();
		NeedCore();
		Make.Add<Restart>("Restart");
	}
}
