/*
 * Picks one animation clip for all of a scrolling background's sprites, by distance travelled in
 * normal play or by a stored environment index in endless mode.
 */
using UnityEngine;

public class ApocoBackground : ScrollingBackground 
{
	public	bool	bBackground;
	
	public override void Start()
	{
		base.Start();
		CheckSetting();
	}
	
	public void CheckSetting()
	{
		if (!Stats.Endless)
		{
			// For example, a distance of 2000 falls between 1674 and 3118, giving "grass".
			if (Stats.Distance < 944)
			{ SetAnim("city 1"); }
			else if (Stats.Distance >= 944 && Stats.Distance < 1674)
			{ SetAnim("city 2"); }
			else if (Stats.Distance >= 1674 && Stats.Distance < 3118)
			{ SetAnim("grass"); }
			else if (Stats.Distance >= 3118 && Stats.Distance < 4580)
			{ SetAnim("desert"); }
			else if (Stats.Distance >= 4580)
			{ SetAnim("mountain"); }
		}
		else
		{
			int tempEnv;
			// The flag chooses which endless setting this layer follows; an index outside 0 to 4
			// leaves the clips unchanged.
			if(bBackground) { tempEnv = Stats.EndlessBackground; }
			else			{ tempEnv = Stats.EndlessEnvironment; }
			switch (tempEnv)
			{
			case 0:
				SetAnim("city 1");
				break;
			case 1:
				SetAnim("city 2");
				break;
			case 2:
				SetAnim("grass");
				break;
			case 3:
				SetAnim("desert");
				break;
			case 4:
				SetAnim("mountain");
				break;
			}
		}
	}
	
	public void SetAnim(string clip)
	{
		foreach(GameObject sprite in spritePrefabs)
		{
			sprite.GetComponent<PackedSprite>().PlayAnim(clip);
		}
	}
}
