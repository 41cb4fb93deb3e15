/*
 * Fills the menu at start with the gem total, both best scores and the current character. It also
 * wraps the database calls the menu buttons use. It relies on MenuGlobal's statics being set in
 * Awake first.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuInfoController : MonoBehaviour {
	void Awake() {
		
	}
	
	void Start () {
		ShowTotalGem ();
		ShowBestScore ();
		SwitchToCurrentCharacter ();
	}
	
	public void ShowTotalGem () {
		// A total of 25 shows as "25x".
		MenuGlobal.menuCanvasController.txtTotalGem.text = GetTotalGem () + "x";
	}

	void ShowBestScore () {
		string classicModeBestScorePrefix = "CLASSIC BEST: ";
		string crazyModeBestScorePrefix = "CRAZY BEST: ";
		MenuGlobal.menuCanvasController.txtClassicModeBestScore.text = classicModeBestScorePrefix + GetClassicModeBestScore ();
		MenuGlobal.menuCanvasController.txtCrazyModeBestScore.text = crazyModeBestScorePrefix + GetCrazyModeBestScore ();
	}

	void SwitchToCurrentCharacter () {
		// Reuses the button controller's static display logic, so the menu opens on the character
		// chosen last.
		MenuButtonController.SwitchToCharacter (PlayerController.currentCharacterIndex);
	}
	
	#region Database

	public int GetTotalGem () {
		return MenuGlobal.database.GetTotalGem ();
	}
	
	int GetClassicModeBestScore () {
		return MenuGlobal.database.GetClassicModeBestScore ();
	}
	
	int GetCrazyModeBestScore () {
		return MenuGlobal.database.GetCrazyModeBestScore ();
	}

	public bool IsCharacterUnlocked (int index) {
		return MenuGlobal.database.IsCharacterUnlocked (index);
	}

	public void UnlockCharacter (int index) {
		MenuGlobal.database.UnlockCharacter (index);
	}

	public void AdjustTotalGem (int amount) {
		MenuGlobal.database.AdjustTotalGem (amount);
	}

	#endregion
}
