// The Tombstone scene: the grave (Tombstone: its epitaph, the car part found by your own grave) and the way back to the road.
using UnityEngine;

public static partial class Levels
{
	static partial void Tombstone()
	{
		Make.Camera();
		NeedCore();
		global::Tombstone grave = Make.Add<global::Tombstone>("Tombstone");
		grave.epitaph = Make.Text("Epitaph", grave.gameObject);
		grave.message = Make.Text("Message", grave.gameObject);
		Make.Button("Leave", grave.gameObject, "Leave", grave, "Leave");
	}
}
