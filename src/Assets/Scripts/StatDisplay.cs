/*
 * Fills a value column and an optional label column with fuel, food, zombie activity, distance to
 * the next landmark and miles travelled. In Endless mode it adds a score, built from player
 * distances, modifier percentages and time taken. The texts are refreshed only while a GPS
 * instance exists.
 */
using UnityEngine;

public class StatDisplay : MonoBehaviour
{
	public SpriteText numText;
	public SpriteText statText;
	
	#region DELETE
	private void OnDestroy()
	{
		numText = null;
		statText = null;
	}
	#endregion
	
	private void OnEnable()
	{
		// Refreshes on enable only once the first player exists.
		if (Stats.players[0] != null)
		{
			UpdateStatDisplay();
		}
	}
	
	public void UpdateStatDisplay()
	{
		if (GPS.Instance != null)
		{
			// Fuel and food are preceded by a Color value that differs when zero, with black
			// restored before the unit text.
			numText.Text = (Stats.Fuel == 0 ? (new Color(0.49411765f, 0.22352941f, 0.32156864f)) : Color.black) + Stats.Fuel.ToString() + Color.black + " cans\n" +
				 		   (Stats.Food == 0 ? (new Color(0.49411765f, 0.22352941f, 0.32156864f)) : Color.black) + Stats.Food.ToString() + Color.black + " oz\n" +
			 			   ZombieActivity() + "\n" +
				 		   GPS.Instance.DistanceToLandmark() + " miles\n" +
				 	       Stats.Distance + " miles";
			
			if (Stats.Endless)
			{
				numText.Text += "\n" + EndlessScore();
			}
				 
			if (statText != null)
			{
				statText.Text = "Fuel:\nFood:\nZombie Activity:\nNext Landmark:\nMiles Traveled:";
			
				if (Stats.Endless)
				{
					statText.Text += "\nEndless Score:";
				}
			}
		}
	}
	
	public string ZombieActivity() {
		// Bands by whole hour: 22 to 2 is Deadly, 3 to 6 and 18 to 21 are High, 7 to 9 and 15 to
		// 17 are Medium, and 10 to 14 is Low, e.g. hour 20 gives "High".
		if (Stats.Time <= 2 || Stats.Time >= 22)
		{
			return("Deadly");
		}
		if ((Stats.Time >= 3 && Stats.Time <= 6) || (Stats.Time >= 18 && Stats.Time <= 21))
		{
			return("High");
		}
		if ((Stats.Time >= 7 && Stats.Time <= 9) || (Stats.Time >= 15 && Stats.Time <= 17))
		{
			return("Medium");
		}
		
		return("Low");
	}
	
	public int EndlessScore()
	{
		int score = 0;
		// The base is 10% of each of the five players' distances, truncated per player, e.g. five
		// living players at 1234 miles give 123 * 5 = 615.
		score += (int)(GetEndlessPlayerDistance(0) * 0.10f);
		score += (int)(GetEndlessPlayerDistance(1) * 0.10f);
		score += (int)(GetEndlessPlayerDistance(2) * 0.10f);
		score += (int)(GetEndlessPlayerDistance(3) * 0.10f);
		score += (int)(GetEndlessPlayerDistance(4) * 0.10f);

		int plus = 0;
		int minus = 0;
		float plusMod = 0;
		float minusMod = 0;

		foreach (Modifier m in EndlessModifiers.Instance.List)
		{
			// "Baby On Board" is left out here and applied below only when Stats.Baby is set.
			if (m.bOn && m.name != "Baby On Board")
			{
				if (m.scoreMod > 0)
				{
					plusMod += m.scoreMod;
				}
				else
				{
					minusMod += m.scoreMod;
				}
			}
		}
		
		// Both bonuses are taken from the base before the baby bonus is added, e.g. base 615 with
		// +20 gives 123 and with -10 gives -61, since the cast truncates -61.5 toward zero.
		plus = (int)(score * (plusMod / 100.0f));
		minus = (int)(score * (minusMod / 100.0f));
		
		if (Stats.Baby)
		{
			float mod = EndlessModifiers.Instance.FindModifier("Baby On Board").scoreMod;
			score += (int)(score * (mod / 100.0f));
		}
		
		score += plus;
		score += minus;
		// Each unit of TimeTaken costs 5 points, and the result never goes below zero.
		score -= Stats.TimeTaken * 5;

		score = Mathf.Max(0, score);

		return(score);
	}
	
	public int GetEndlessPlayerDistance(int i)
	{
		// Living players count the current total distance, while dead players count the distance
		// recorded for them in EndlessDeaths.
		if (Stats.players[i].condition != eCondition.Dead)
		{
			return Stats.Distance;
		}
		else
		{
			return Stats.EndlessDeaths[i];
		}
	}
}
