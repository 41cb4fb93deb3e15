/*
 * Handles main-menu button actions: loading either game mode, cycling through characters, buying
 * the shown character and toggling background sound. The selected character is the static
 * PlayerController.currentCharacterIndex, which carries over into the game scene. Unlock state and
 * gem totals go through MenuGlobal.menuInfoController to the database. SwitchToCharacter is static
 * so MenuInfoController can also call it at menu start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuButtonController : MonoBehaviour {
	#region Opening game scenes 

	public void OpenClassicModeScene () {
		SwitchToProperCharacter ();

		SceneManager.LoadScene (Constants.SCENE_NAME_CLASSIC_MODE);
	}

	public void OpenCrazyModeScene () {
		SwitchToProperCharacter ();

		SceneManager.LoadScene (Constants.SCENE_NAME_CRAZY_MODE);
	}

	/// <summary>
	/// Browsing can leave a locked character selected, so a locked choice falls back to character 0
	/// before a scene loads.
	/// </summary>
	void SwitchToProperCharacter () {
		if (MenuGlobal.menuInfoController.IsCharacterUnlocked (PlayerController.currentCharacterIndex) == false) {
			Debug.Log ("Switch to character 0");
			PlayerController.currentCharacterIndex = 0;
		}
	}

	#endregion

	#region Switch characters

	public void SwitchToLeftCharacter () {
		PlayerController.currentCharacterIndex--;

		// Wraps around, for example with three characters 0 becomes -1 and then 2.
		if (PlayerController.currentCharacterIndex < 0) { // turn from the leftmost to the rightmost
			PlayerController.currentCharacterIndex = MenuGlobal.characters.Length - 1;
		}

		SwitchToCharacter (PlayerController.currentCharacterIndex);
	}

	public void SwitchToRightCharacter () {
		PlayerController.currentCharacterIndex++;

		// With three characters, index 3 wraps back to 0.
		if (PlayerController.currentCharacterIndex > MenuGlobal.characters.Length - 1) { // turn from the rightmost to the leftmost
			PlayerController.currentCharacterIndex = 0;
		}

		SwitchToCharacter (PlayerController.currentCharacterIndex);
	}

	/// <summary>
	/// Hides every character, sets the price label to FREE, UNLOCKED or the price, shows the speed
	/// label, reveals the chosen model and refreshes the gem count.
	/// </summary>
	public static void SwitchToCharacter (int index) {
		SetAllCharactersOff ();
		string speedInfo = "NEW LIFE SPEED x ";

		if (index == 0) { // free
			MenuGlobal.menuCanvasController.txtCharacterPrice.text = "FREE";
		} else if (MenuGlobal.menuInfoController.IsCharacterUnlocked (index) == true) { // bought
			MenuGlobal.menuCanvasController.txtCharacterPrice.text = "UNLOCKED";
		} else { // not yet bought
			MenuGlobal.menuCanvasController.txtCharacterPrice.text = Constants.CHARACTER_PRICE [index] + "";
		}

		// The displayed multiplier is index + 1, so index 2 reads "NEW LIFE SPEED x 3".
		MenuGlobal.menuCanvasController.txtCharacterInfo.text = speedInfo + (index + 1);

		MenuGlobal.characters [index].SetActive (true);

		MenuGlobal.menuInfoController.ShowTotalGem ();
	}

	/// <summary>
	/// Indices 0 to 2 are hard-coded, so the characters array needs at least three entries.
	/// </summary>
	static void SetAllCharactersOff () {
		MenuGlobal.characters [0].SetActive (false);
		MenuGlobal.characters [1].SetActive (false);
		MenuGlobal.characters [2].SetActive (false);
	}

	#endregion

	#region Buying new character
	
	public void BuyNewCharacter () {
		int newCharacterIndex = PlayerController.currentCharacterIndex;

		// a valid purchase
		if (MenuGlobal.menuInfoController.IsCharacterUnlocked (newCharacterIndex) == false &&  MenuGlobal.menuInfoController.GetTotalGem () >= Constants.CHARACTER_PRICE [newCharacterIndex]) {
			MenuGlobal.menuInfoController.UnlockCharacter (newCharacterIndex);
			// A negative amount deducts the price.
			MenuGlobal.menuInfoController.AdjustTotalGem (-Constants.CHARACTER_PRICE [newCharacterIndex]);

			// update the UI on the screen
			SwitchToCharacter (newCharacterIndex);
		}
	}

	#endregion

	#region Sound control

	/// <summary>
	/// The static status outlives scene loads. Sound is muted by setting the volume to 0 rather
	/// than stopping the source, so it keeps playing silently and can be restored instantly.
	/// </summary>
	public void TurnSoundOnOff () {
		if (MenuSoundController.backgroundSoundStatus == false) {
			MenuSoundController.backgroundSoundStatus = true;

			MenuGlobal.menuSoundController.GetAudioSource (Constants.SOUND_TYPE.MENU_BACKGROUND).volume = 1;

			MenuGlobal.menuCanvasController.btnSoundOnOff.image.sprite = MenuGlobal.menuCanvasController.spriteSoundOn;
		} else {
			MenuSoundController.backgroundSoundStatus = false;

			MenuGlobal.menuSoundController.GetAudioSource (Constants.SOUND_TYPE.MENU_BACKGROUND).volume = 0;

			MenuGlobal.menuCanvasController.btnSoundOnOff.image.sprite = MenuGlobal.menuCanvasController.spriteSoundOff;
		}
	}

	#endregion
}
