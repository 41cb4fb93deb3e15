/*
 * Holds menu UI references, assigned in the Inspector, which other menu scripts fill with text and
 * sprites through MenuGlobal.menuCanvasController.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuCanvasController : MonoBehaviour {
	[Header("Total gem")]
	public Text txtTotalGem;

	[Header("Switch Characters")]
	public Text txtCharacterPrice;
	public Text txtCharacterInfo;

	[Header("Best scores")]
	public Text txtClassicModeBestScore;
	public Text txtCrazyModeBestScore;

	[Header("Sound on/off")]
	public Button btnSoundOnOff;
	public Sprite spriteSoundOn;
	public Sprite spriteSoundOff;
}
