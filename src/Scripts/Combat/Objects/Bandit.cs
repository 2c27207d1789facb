using UnityEngine;

// A bandit of the shootout: it keeps in cover, then stands up to aim and fires at the player. It can only be shot while it aims.
public class Bandit : MonoBehaviour
{
	public PlayerObject player;
	public bool bAiming;
	public GameObject projectile;
	public float coverTime = 2.0f;	// in cover for this up to twice this
	public float aimTime = 2.0f;	// aiming this long before the shot
	
	private Vector3 aim;
	private float nextMove;
	private bool bDead;
	
	void OnDestroy()
	{
		player = null;
		projectile = null;
	}
	
	void Start()
	{
		nextMove = Time.time + Random.Range(coverTime, coverTime * 2);
	}
	
	public void SetAim(Vector3 target)
	{
		aim = target;
	}
	
	public void Kill()
	{
		bDead = true;
		bAiming = false;
		GetComponent<Collider>().enabled = false;
		GetComponent<PackedSprite>().PlayAnim("Dead");
		SkullInfo.Instance.Increment(eSkull.Kill_Bandits);
		player.EnemyKilled();
	}
	
	void Update()
	{
		if(bDead || Time.time < nextMove)
			return;
		
		if(bAiming)
		{
			Fire();
			bAiming = false;
			GetComponent<PackedSprite>().DoAnim("Cover");
			nextMove = Time.time + Random.Range(coverTime, coverTime * 2);
		}
		else
		{
			bAiming = true;
			GetComponent<PackedSprite>().DoAnim("Aim");
			nextMove = Time.time + aimTime;
		}
	}
	
	void Fire()
	{
		GameObject proj = (GameObject)Instantiate(projectile, transform.position, Quaternion.identity);
		proj.transform.parent = transform.parent;
		Vector2 dir = new Vector2(aim.x - transform.position.x, aim.y - transform.position.y);
		dir.Normalize();
		proj.GetComponent<EnemyProjectile>().SetDirection(dir);
		proj.GetComponent<EnemyProjectile>().player = player;
	}
}
