/*
 * Shows up to one job per button from Market.Jobs and pays out the reward of the last job taken.
 * OnEnable first grants any pending reward stored in Market.JobResource and Market.JobAmount, then
 * fills or hides the buttons. StartJob launches a combat chosen by the job's combat type and
 * difficulty. It then stores that job's payment as pending, removes the job and saves. So the
 * reward is granted the next time this panel is enabled, after the combat.
 */
using UnityEngine;
using System.Collections.Generic;
public class JobsPanel : MonoBehaviour 
{
	public GameObject					 menuPanel = null;
	public UIButton[]					 buttons = null;
	public GameObject					 noMore = null;
	public GameObject					 popUpPrefab;
	static Dictionary<string, int> w;
	
	private void OnDestroy()
	{		
		menuPanel = null;
		buttons = null;
		noMore = null;
		popUpPrefab = null;
	}
	
	void OnEnable()
	{
		if(Market.Jobs != null)
		{
			// eResource.Random marks "no pending reward"; it is reset below so enabling the panel
			// again cannot grant the same reward twice.
			if(Market.JobResource != eResource.Random)
			{
				Stats.GiveResource(Market.JobResource, Market.JobAmount);
				
				GameObject popUp = (GameObject)Instantiate(popUpPrefab);
				
				popUp.GetComponentInChildren<BTButton>().Text = "You earned " + Market.JobAmount + " " + 
					Stats.GetResourceString(Market.JobResource, Market.JobAmount) + ".";
				
				Market.JobResource = eResource.Random;
				Market.JobAmount = 0;
				// Saves so that clearing the pending reward persists along with the granted
				// resources.
				Market.Save();
			}
			
			// With an empty list only the first two buttons are hidden, so this assumes buttons
			// holds at least two entries.
			if(Market.Jobs.Count == 0)
			{
				noMore.active = true;
				buttons[0].gameObject.SetActiveRecursively(false);
				buttons[1].gameObject.SetActiveRecursively(false);
			}
			else
			{
				noMore.active = false;
				for(int x = 0; x < buttons.Length; x++)
				{
					// Hides buttons that have no job; with 1 job and 2 buttons, x = 1 > 0 hides
					// the second.
					if(x > Market.Jobs.Count - 1)
					{
						buttons[x].gameObject.SetActiveRecursively(false);
					}
					else
					{
						// Fallback label kept when difficulty is not 1, 2 or 3.
						string diff = "I AM ERROR";
						switch(Market.Jobs[x].difficulty)
						{
						case 1:
							diff = "Normal";
							break;
						case 2:
							diff = "Dangerous";
							break;
						case 3:
							diff = "Suicide";
							break;
						}
						
						buttons[x].Text = 	Market.Jobs[x].title
							+ "\n\n" + Market.Jobs[x].description
								+ "\n\nDifficulty:\n" + diff
									+ "\n\nPayment:\n" + Market.Jobs[x].amount 
										+ " " + Stats.GetResourceString(Market.Jobs[x].payment, Market.Jobs[x].amount);
					}
				}
			}
		}
	}
	
		
	
	public void Job1()
	{
		StartJob(0);		
	}
	
	public void Job2()
	{
		StartJob(1);		
	}
	
	public void StartJob(int i)
	{
		// A combat string matching none of the cases launches nothing, but the payment is still
		// recorded and the job removed below.
		switch(Market.Jobs[i].combat)
		{
		case "Travel":
			if(Market.Jobs[i].difficulty == 1)
			{
				Stats.LaunchCombat(Stats.CombatTemplate.TravelTemplate(0.0f, 
						0,
						12,
						30,
						0.2f,0.2f,	
						0.0f, 5f, 35f,								
						0.0f, 5f, 35f,
						3.0f,			
						Stats.LocationType.LOC_NoOverride,
						"TravelTemplate"));
			}
			else if(Market.Jobs[i].difficulty == 2)
			{
				Stats.LaunchCombat(Stats.CombatTemplate.MediumTravelTemplate());
			}
			else if(Market.Jobs[i].difficulty == 3)
			{
				Stats.LaunchCombat(Stats.CombatTemplate.HardTravelTemplate());
			}	
			break;
			
		case "Shootout":
			if(Market.Jobs[i].difficulty == 1)
			{
				Stats.LaunchCombat(Stats.CombatTemplate.ShootoutTemplate(0.0f, 
						0, 0, 4,
						0f,0f,			
						0f, 5f, 35f,								
						0f, 5f, 35f,
						1.0f,			
						Stats.LocationType.LOC_NoOverride,
						"ShootoutTemplate"));
			}
			else if(Market.Jobs[i].difficulty == 2)
			{
				Stats.LaunchCombat(Stats.CombatTemplate.MediumShootoutTemplate());
			}
			else if(Market.Jobs[i].difficulty == 3)
			{
				Stats.LaunchCombat(Stats.CombatTemplate.HardShootoutTemplate());
			}	
			break;
			
		case "Defense":
			if(Market.Jobs[i].difficulty == 1)
			{
				Stats.LaunchCombat(Stats.CombatTemplate.DefendTemplate(0.0f, 
						0, 0, 15,
						0.2f, 0.2f,			
						0.0f, 0f, 0f,								
						0.0f, 0f, 0f,
						1.0f,			
						Stats.LocationType.LOC_NoOverride,
						"DefendTemplate"));
			}
			else if(Market.Jobs[i].difficulty == 2)
			{
				Stats.LaunchCombat(Stats.CombatTemplate.MediumDefendTemplate());
			}
			else if(Market.Jobs[i].difficulty == 3)
			{
				Stats.LaunchCombat(Stats.CombatTemplate.HardDefendTemplate());
			}	
			break;
		}
		
		// Payment is recorded before removing the job, since RemoveAt shifts later jobs down and
		// index i would then point at a different job.
		Market.JobResource = Market.Jobs[i].payment;
		Market.JobAmount = Market.Jobs[i].amount;
		Market.Jobs.RemoveAt(i);
		Market.Save();
	}
}
