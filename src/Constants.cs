/*
 * Holds shared tuning values, scene names and PlayerPrefs keys, read by other game classes as
 * static fields.
 */
using UnityEngine;

public class Constants
{
    /// <summary>
    /// The camera intro lasts this many seconds and starts this offset above the camera's follow
    /// position.
    /// </summary>
    public static float ANIMATION_DURATION = 4.0f;
    public static Vector3 ANIMATION_OFFSET = new Vector3(0, 3, 0); 
	public static int NUMBER_OF_TRACK_ON_SCREEN = 7;
	public static float TRACK_LENGTH = 20.0f;
	public static float SAVE_ZONE = 40.0f;
	public static float ORIGINAL_Y_POSITION_FOR_TRACK = -20f;
	public static float SPEED = 13f;
	public static float OFFSET_MOVE_ABOVE_CHIMNEY = 10f;
	public static float OFFSET_MAX_FOR_ABOVE_CHIMNEY = 6f;
    public static float OFFSET_MIN_FOR_ABOVE_CHIMNEY = 3f;
    public static float OFFSET_MAX_FOR_BELOW_CHIMNEY = 10f;
	public static float OFFSET_MIN_FOR_BELOW_CHIMNEY = 0f;
	public static float OFFSET_MAX_FOR_GEM = 10f;
	public static float OFFSET_MIN_FOR_GEM = -1f;
	public static float OFFSET_ABOVE_CHIMNEY_WHEN_PLAYER_PASSES = 40f;
    public static float OFFSET_BELOW_CHIMNEY_WHEN_PLAYER_PASSES = -1f;
    public static float MAX_HEIGHT = 35f;

    public static float SCORE_TO_NEXT_LIFE = 20f;
    public static float OFFSET_SCORE_TO_NEXT_LIFE = 20f;

    /// <summary>
    /// Both arrays are indexed by character number and hold THE_NUMBER_OF_CHARACTERS entries.
    /// Character 0 costs nothing and is the one unlocked on first run.
    /// </summary>
    public static float[] CHARACTER_SCORE_DIFFERENCE = {1f, 1.5f, 2f};
    public static int[] CHARACTER_PRICE = {0, 50, 200};

    public static int THE_NUMBER_OF_CHARACTERS = 3;
    public static int SCORE_1_STAR = 5;
    public static int SCORE_2_STARS = 50;
    public static int SCORE_3_STARS = 100;

    public enum SOUND_TYPE { FLAP, PICK_GEM, DIE, PASS, GAME_BACKGROUND, MENU_BACKGROUND, GRENADE, FROZEN }
    public enum EARN_OR_LOSE_TYPE { EARN_GEM, EARN_LIFE, LOSE_LIFE }

    /// <summary>
    /// These names are passed to SceneManager.LoadScene, so they must match scenes included in the
    /// build.
    /// </summary>
    public static string SCENE_NAME_CLASSIC_MODE = "ClassicMode";
    public static string SCENE_NAME_CRAZY_MODE = "CrazyMode";
    public static string SCENE_NAME_MENU = "Menu";

	// Key of information stored in database, 
    public static string DB_CLASSIC_MODE_HIGH_SCORE = "ClassicModeHighScore";
    public static string DB_CRAZY_MODE_HIGH_SCORE = "CrazyModeHighScore";
	public static string DB_TOTAL_GEM = "TotalGem";
	/// <summary>
	/// Used as a prefix with the character index appended, giving keys CharacterStatus0 to
	/// CharacterStatus2, where 1 means unlocked and 0 locked.
	/// </summary>
	public static string DB_CHARACTER_STATUS = "CharacterStatus";
}
