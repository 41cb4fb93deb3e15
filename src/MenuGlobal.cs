/*
 * Resolves the menu's controller components in Awake and publishes them, with the character
 * models, as static fields. Other menu scripts read them through the class name. This works
 * because Unity runs scene objects' Awake before any Start.
 */
using UnityEngine;

public class MenuGlobal : MonoBehaviour {
	[Header("Controllers")]
	public GameObject databaseManager;
	public GameObject canvasManager;
	public GameObject infoManager;
	public GameObject soundManager;

	[Header("Switch Characters")]
	public GameObject[] crows;

	public static Database database;
	public static MenuCanvasController menuCanvasController;
	public static MenuInfoController menuInfoController;
	public static MenuSoundController menuSoundController;
	public static GameObject[] characters;

	#region Awake

	void Awake () {
		database = databaseManager.GetComponent <Database> ();
		menuCanvasController = canvasManager.GetComponent <MenuCanvasController> ();

		// Shares the same array as crows, not a copy.
		characters = crows;
		menuInfoController = infoManager.GetComponent <MenuInfoController> ();
		menuSoundController = soundManager.GetComponent <MenuSoundController> ();

		// load an ad in advance
		Advertisement.RequestBanner();
	}

	#endregion
}
