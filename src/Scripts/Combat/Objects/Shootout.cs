/*
 * Spawns bandits at random spawn points that hold no Bandit yet, gives each the player and aims it
 * at the player position object.
 */
using UnityEngine;

public class Shootout : MonoBehaviour
{
	public GameObject playerPos;
	public GameObject banditObject;
	public GameObject[] banditPos;
	
	public GameObject[] bandits;
	
	void OnDestroy()
	{
		playerPos = null;
		banditObject = null;
		banditPos = null;
		bandits = null;
	}
	
	public void Init(int numBandits, PlayerObject player)
	{
		bandits = new GameObject[numBandits];
		for(int j = 0; j < numBandits; j++)
		{
			bool done = false;
			int i = 0;
			while(!done)
			{
				i = Random.Range(0, banditPos.Length);
				
				if(banditPos[i].GetComponentInChildren<Bandit>() == null)
				{
					done = true;
				}
			}
			
			bandits[j] = (GameObject)Instantiate(banditObject, banditPos[i].transform.position, Quaternion.identity);
			// Parenting the bandit under its spawn point lets later passes of the search loop see
			// it there and skip that spot.
			bandits[j].transform.parent = banditPos[i].transform;
			bandits[j].GetComponent<Bandit>().player = player;
			bandits[j].GetComponent<Bandit>().SetAim(playerPos.transform.position);
		}
	}
}
