/*
 * Destroys every scene object except its own, and in the scene named "Restart" moves on to
 * "Title".
 */
using UnityEngine;

public class Restart : MonoBehaviour {

	// Use this for initialization
	void Start () {
		foreach(GameObject go in FindSceneObjectsOfType(typeof(GameObject)) )
		{
			if(go != this.gameObject) { Destroy(go); }
		}
		
		if(Application.loadedLevelName == "Restart") { GameManager.Transition("Title"); }
	}
}
