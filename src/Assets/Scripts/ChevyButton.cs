using UnityEngine;

public class ChevyButton : MonoBehaviour
{
	public int chevyID;
	public GameObject	frame;

	public GameObject	popup;
	public GameObject	sprite;
		
	void OnDestroy()
	{
		frame = null;

		popup = null;
		sprite = null;
	}

	public void CreatePopup()
	{
		//Creating the pretty window that tells the player about their new unlocked chevy
		GameObject go = (GameObject)Instantiate(popup);
		AchievementMenuPopup temp = go.GetComponent<AchievementMenuPopup>();
		
		temp.achievementName.Text = Achievements.Instance.List[chevyID].achievementName;
		temp.description.Text = Achievements.Instance.List[chevyID].description;
		if(!string.IsNullOrEmpty(Achievements.Instance.List[chevyID].author))
			temp.author.Text = "Written by " + Achievements.Instance.List[chevyID].author;
		
		if( AchievementManager.GetAchievementProgress( Achievements.Instance.List[chevyID].AchID ) > 0.99 )
			temp.frame.active = true;
		else
			temp.frame.active = false;
		
		//Recalculating the chevy's position
		Vector3 pos = new Vector3(go.GetComponent<AchievementMenuPopup>().sprPos.x,
													go.GetComponent<AchievementMenuPopup>().sprPos.y,
													-21);
		
		//Instantiating and animating the new chevy
		GameObject go1 = (GameObject)Instantiate (sprite,pos,Quaternion.identity);
		go1.GetComponent<PackedSprite>().PlayAnim(0);		
		go1.GetComponent<PackedSprite>().SetCurFrame(Achievements.Instance.List[chevyID].frame);
		
		go1.transform.parent = go.transform;
	}

	void OnEnable () 
	{
		//Make sure that when we hit back the frame isnt displayed
		frame.active = false;
	}
}
