/*
 * Sends crazy-mode best-score checks and updates to the crazy-mode entries in Global.database.
 */
using UnityEngine;

public class CrazyScoreController : ScoreController {

	#region Game mode specific references
	
	public override bool IsBestScore (int score) {
		return Global.database.IsCrazyModeBestScore (score);
	}

	public override void SetBestScore (int score) {
		Global.database.SetCrazyModeBestScore (score);
	}

	#endregion
}
