/*
 * Spawns one copy of the prefab on wake, then destroys itself.
 */
using UnityEngine;

public class Create : MonoBehaviour {
	public GameObject prefab;
	
	void OnDestroy()
    {
        prefab = null;
    }
	
    void Awake () {
		Instantiate(prefab);
		Destroy(gameObject);
	}
}
