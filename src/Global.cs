/*
 * Looks up one controller component on each manager GameObject assigned in the Inspector and
 * stores it in a static field, so any script can reach it as Global.scoreController and the like.
 * Unity runs Awake before Start, so Start methods elsewhere can already use these references.
 */
using UnityEngine;

// Global stores all managers and shares them with this class in GameScene
public class Global : MonoBehaviour
{

    // Managers
    public GameObject playerManager;
    public GameObject effectManager;
    public GameObject scoreManager;
    public GameObject soundManager;
    public GameObject canvasManager;
    public GameObject databaseManager;

    // All controllers
    public static PlayerController playerController;
    /// <summary>
    /// Static, so a Global that runs Awake again in a later scene replaces every reference.
    /// </summary>
    public static EffectController effectController;
    public static ScoreController scoreController;
    public static SoundController soundController;
    public static CanvasController canvasController;
    public static Database database;


    // Called when GameScene loads - Share components
    protected virtual void Awake()
    {
        // GetComponent returns null when the manager lacks that component, and the failure only
        // shows later at the first use.
        playerController = playerManager.GetComponent<PlayerController>();
        effectController = effectManager.GetComponent<EffectController>();
        scoreController = scoreManager.GetComponent<ScoreController>();
        soundController = soundManager.GetComponent<SoundController>();
        canvasController = canvasManager.GetComponent<CanvasController>();
        database = databaseManager.GetComponent<Database>();
    }

}
