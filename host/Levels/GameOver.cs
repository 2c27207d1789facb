// The GameOver scene: GameOver, the leader's tombstone (EndTombstone: epitaph popup, three lines, done, next, tweet) and the score screen.
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Builds the scoring screen first so the tombstone can be handed it. Both end up inactive, so
	/// the scene starts with neither shown.
	/// </summary>
	static partial void GameOver()
	{
		Make.Camera();
		NeedCore();
		// The global:: qualifier is required because this method is itself named GameOver inside
		// Levels. The bare name would resolve to the method, not the component type.
		global::GameOver over = Make.Add<global::GameOver>("GameOver");

		GameObject scoringObj = Make.Obj("Scoring", over.gameObject);
		EndScoring scoring = scoringObj.AddComponent<EndScoring>();
		scoring.scoreText = Make.Text("Score", scoringObj);
		scoring.statDisplay = Make.Add<StatDisplay>("StatDisplay", scoringObj);
		Make.Button("Done", scoringObj, "Done", scoring, "Done");
		// The scoring screen is hidden here, before both over.endScoring and grave.scoring are
		// pointed at this same object.
		scoringObj.SetActive(false);
		over.endScoring = scoringObj;

		GameObject graveObj = Make.Obj("EndTombstone", over.gameObject);
		EndTombstone grave = graveObj.AddComponent<EndTombstone>();
		grave.start = Make.Obj("Grave", graveObj);
		grave.hereLies = Make.Text("HereLies", grave.start);
		grave.popup = Make.Obj("Popup", graveObj);
		Make.Text("Question", grave.popup, "Write an epitaph?");
		Make.Button("Write", grave.popup, "Write", grave, "WriteEpitaph");
		Make.Button("Skip", grave.popup, "Skip", grave, "SkipEpitaph");
		grave.popup.SetActive(false);
		// Each of the three epitaph lines is its own text field with its own enter handler:
		// Line1Enter, Line2Enter and Line3Enter.
		grave.field1 = Make.Button<UITextField>("Line1", graveObj, "", grave, "Line1Enter");
		grave.field2 = Make.Button<UITextField>("Line2", graveObj, "", grave, "Line2Enter");
		grave.field3 = Make.Button<UITextField>("Line3", graveObj, "", grave, "Line3Enter");
		grave.epitaph = Make.Text("Epitaph", graveObj);
		grave.doneButton = Make.Button("Done", graveObj, "Done", grave, "EnterEpitaph").gameObject;
		grave.nextButton = Make.Obj("NextButtons", graveObj);
		Make.Button("Next", grave.nextButton, "Next", grave, "Next");
		Make.Button("Tweet", grave.nextButton, "Tweet", grave, "Tweet");
		// Together with the popup hidden above and graveObj hidden below, this leaves only Grave
		// and Done active, and both sit inside an inactive parent.
		foreach (GameObject go in new[] { grave.field1.gameObject, grave.field2.gameObject, grave.field3.gameObject, grave.epitaph.gameObject, grave.nextButton })
			go.SetActive(false);
		grave.scoring = scoringObj;
		grave.gameOverSound = new AudioClip();
		graveObj.SetActive(false);
		over.endTombstone = graveObj;
	}
}
