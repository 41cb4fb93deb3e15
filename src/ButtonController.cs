/*
 * Handles the in-game buttons. It pauses or resumes through Time.timeScale, or leaves the run by
 * loading the classic-mode or menu scene, hiding the banner ad and passing the current gem count
 * to the score controller.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonController : MonoBehaviour {
	public virtual void PlayOrPause()
	{
        if (!Global.playerController.IsDead){
            
            //pause game
            if (Time.timeScale > 0f){
                Time.timeScale = 0f;
				Global.canvasController.btnPlayAndPause.image.sprite = Global.canvasController.spritePlay;
            }
            //resume game
            else if (Time.timeScale == 0f){
                Time.timeScale = 1f;
				Global.canvasController.btnPlayAndPause.image.sprite = Global.canvasController.spritePause;
            }
        }
	}
    public virtual void Replay()
    {
        //Change scene to ClassicMode;
        SceneManager.LoadScene(Constants.SCENE_NAME_CLASSIC_MODE);
        Advertisement.HideBanner();
		Global.scoreController.AdjustGem(Global.scoreController.CurrentGem);
    }
    public virtual void Reborn()
    {
        // With no lives left nothing is reloaded, and only the banner is hidden.
        if (Global.scoreController.CurrentLife > 0)
        {
            Global.scoreController.SaveValuesForReborn();
			SceneManager.LoadScene(Constants.SCENE_NAME_CLASSIC_MODE);
        }
        Advertisement.HideBanner();
    }

    public virtual void OpenMenuScene(){
        SceneManager.LoadScene(Constants.SCENE_NAME_MENU);
        Advertisement.HideBanner();
		Global.scoreController.AdjustGem(Global.scoreController.CurrentGem);
    }
}
