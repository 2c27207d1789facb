/*
 * Keeps itself alive across scene loads, registers as the shared instance, and instantiates each
 * info prefab as its child so those copies persist as well.
 */
using UnityEngine;

public class CoreStuff : MonoBehaviour 
{
	private static CoreStuff _instance;
    public static CoreStuff Instance { get { return _instance; } }
    
    public GameObject[] infoObjects;
    
    void OnDestroy()
    {
        _instance = null;
        infoObjects = null;
    }

    void Awake ()
    {
    	DontDestroyOnLoad(gameObject);
        _instance = this;       
        
        foreach(GameObject temp in infoObjects)
        {
            GameObject tempInstantiate = (GameObject)Instantiate(temp);
            tempInstantiate.transform.parent = gameObject.transform;
        } 
    }
}
