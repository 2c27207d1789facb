using UnityEngine;

// The score screen of a finished game (GameOver.endScoring, EndTombstone.scoring): shows the score, enters it in the high scores,
// then clears the finished game's save and rolls the credits.
// An endless run scores as the road's stat display counts it; a story game by the miles each member still alive has come, less the hours taken.
public class EndScoring : MonoBehaviour
{
	public SpriteText scoreText;
	public StatDisplay statDisplay;
	
	void OnDestroy()
	{
		scoreText = null;
		statDisplay = null;
	}
	
	void OnEnable()
	{
		int score = 0;
		if (Stats.Endless)
		{
			score = statDisplay.EndlessScore();
			Stats.NewEndlessScore(Stats.players[0].playerName, score);
		}
		else
		{
			foreach (PartyMember p in Stats.players)
			{
				if (p.condition != eCondition.Dead)
					score += (int)(Stats.Distance * 0.1f);
			}
			score = Mathf.Max(0, score - Stats.TimeTaken * 5);
			Stats.NewHighScore(Stats.players[0].playerName, score);
		}
		scoreText.Text = "Score: " + score;
	}
	
	public void Done()
	{
		Stats.ClearSaveGame();
		GameManager.Transition("Credits");
	}
}
