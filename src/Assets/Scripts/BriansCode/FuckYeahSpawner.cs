/*
 * Pools maxZombies zombies, created inactive in Awake. It activates one per spawnDelay at a random
 * spot in the forward or reverse spawn collider, moving it from the queue to the active list, and
 * ZombieDead reverses that. The pool equals maxZombies, so the queue has an entry whenever fewer
 * than that are active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FuckSpawner : MonoBehaviour {
	
	private static FuckSpawner instance;
	
	public GameObject zombie;
	public Collider spawnArea;
	public Collider spawnAreaReverse;

	public bool bReverse;
	
	public int maxZombies;
	public List<FuckZombie> activeZombies;
	public List<FuckZombie> zombieQueue;
	
	public float spawnDelay;
	public float spawnTime;

	public static FuckSpawner Instance {
		get { return instance; }
	}

	// Use this for initialization
	private void Awake () {
		instance = this;
		
		spawnTime = spawnDelay;
		activeZombies = new List<FuckZombie>();
		zombieQueue = new List<FuckZombie>();
		
		for(int i = 0; i < maxZombies; i++) {
			FuckZombie fz = ((GameObject) GameObject.Instantiate(zombie)).GetComponent<FuckZombie>();
			fz.gameObject.SetActiveRecursively(false);
			zombieQueue.Add(fz);
		}
	}
	
	// Update is called once per frame
	private void Update () {
		Collider col = (!bReverse ? spawnArea : spawnAreaReverse);
		
		if(spawnTime > 0.0f) {
			spawnTime -= Time.deltaTime;
		}
		
		// The timer stays at or below zero while the cap is reached, so a freed slot is refilled
		// on the next frame.
		if(spawnTime <= 0.0f && activeZombies.Count < maxZombies) {
			spawnTime = spawnDelay;
			
			// The range is the collider's transform position plus or minus its bounds extents.
			float xPos = UnityEngine.Random.Range(col.transform.position.x - col.bounds.extents.x, col.transform.position.x + col.bounds.extents.x);
			float yPos = UnityEngine.Random.Range(col.transform.position.y - col.bounds.extents.y, col.transform.position.y + col.bounds.extents.y);
			
			FuckZombie fz = zombieQueue[0];
			zombieQueue.RemoveAt(0);
			
			fz.transform.position = new Vector3(xPos, yPos, 0.0f);
			fz.transform.rotation = Quaternion.identity;
			fz.gameObject.SetActiveRecursively(true);
			activeZombies.Add(fz);
		}
	}

	public void ZombieDead(FuckZombie zombie) {
		activeZombies.Remove(zombie);
		zombie.gameObject.SetActiveRecursively(false);
		zombieQueue.Add(zombie);
		
		
	}
}
