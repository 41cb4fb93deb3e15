using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


// Attached to CrazyModeManager
public class CrazyButtonController : ButtonController
{
    public override void OpenMenuScene()
    {
        base.OpenMenuScene();
    }

    // Only in CrazyModeManager PlayOrPause() and Rebirth() are rewritten
    public override void PlayOrPause()
    {
        if (!Global.playerController.IsDead)
        {
            if (!CrazyEffectController.isInFrozenMode)
            {
                base.PlayOrPause();
            }
            else // isInFrozenMode = true
            {
                if (Time.timeScale > 0)  // If game is in play state
                {
                    Time.timeScale = 0;                                                 // Let Game stop playing
                    Global.canvasController.btnPlayAndPause.image.sprite = Global.canvasController.spritePlay; // Show Play button - Player can click play btn when game is freezing
                }
                else if (Time.timeScale == 0) // Game stop playing
                {
                    // Resumes at the frozen mode's slowed time scale instead of 1, so unpausing
                    // keeps the freeze effect.
                    Time.timeScale = CrazyEffectController.currentTimeScale;                // Return playing response to normal while still showing frozen clips on arrow and chimneys
                    Global.canvasController.btnPlayAndPause.image.sprite = Global.canvasController.spritePause;  // Show Pause button
                }
            }
        }
    }

    public override void Replay()
    {
        // Gems are banked after the scene load is requested; LoadScene finishes later, so the
        // current controllers are still live here.
        SceneManager.LoadScene(Constants.SCENE_NAME_CRAZY_MODE); // Reload another level

        Advertisement.HideBanner();
        Global.scoreController.AdjustGem(Global.scoreController.CurrentGem);
    }

    public override void Reborn()
    {
        // Nothing happens without a life, but the banner is hidden either way; the life itself is
        // taken in ScoreController.Start after the reload.
        if (Global.scoreController.CurrentLife > 0)   // Need at least 1 live to reborn
        {
            Global.scoreController.SaveValuesForReborn();
            SceneManager.LoadScene(Constants.SCENE_NAME_CRAZY_MODE);
        }

        Advertisement.HideBanner();
    }
}
