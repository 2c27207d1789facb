/*
 * Awake registers the one instance and hides the screen at once; each time the screen is shown
 * again, OnEnable reloads the saved local high scores from Stats and writes the general and the
 * endless tables into their text rows.
 */
using UnityEngine;

// the high-score screen GameManager.OpenHighScores/CloseHighScores show and hide
public class HighScore : MonoBehaviour
{
	public static HighScore Instance;
	
	// rows of the web leaderboards (AchievementManager.GetScores)
	public string[] Names = new string[10];
	public int[] Scores = new int[10];
	public string[] EndlessNames = new string[10];
	public int[] EndlessScores = new int[10];
	public int GeneralPlayerPlace;
	public int EndlessPlayerPlace;
	
	public SpriteText[] nameTexts;
	public SpriteText[] scoreTexts;
	public SpriteText[] endlessNameTexts;
	public SpriteText[] endlessScoreTexts;
	
	void Awake()
	{
		Instance = this;
		// The whole screen starts off, so OnEnable first runs when the screen is opened and runs
		// again on every later opening.
		gameObject.SetActiveRecursively(false);
	}
	
	void OnEnable()
	{
		Stats.LoadHighScores();
		ShowScores(nameTexts, scoreTexts, Stats.HighNames, Stats.HighScores);
		ShowScores(endlessNameTexts, endlessScoreTexts, Stats.EndlessHighNames, Stats.EndlessHighScores);
	}
	
	private void ShowScores(SpriteText[] nameRows, SpriteText[] scoreRows, string[] names, int[] scores)
	{
		// Stops at the shorter of the row count and the score count; the score rows and the names
		// array must be at least as long.
		for (int i = 0; i < nameRows.Length && i < scores.Length; i++)
		{
			// A slot with a score of zero or less is shown blank, name and score both.
			nameRows[i].Text = (scores[i] > 0) ? names[i] : string.Empty;
			scoreRows[i].Text = (scores[i] > 0) ? scores[i].ToString() : string.Empty;
		}
	}
	
	public void Back()
	{
		GameManager.CloseHighScores();
	}
}
