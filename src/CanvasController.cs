using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// Responsible for showing UI stuffs and animations
public class CanvasController : MonoBehaviour
{
    [Header("Score, Gem, Life, Life Bar")]
    public Text txtScore;
    public Text txtGem;
    public Text txtLife;
    public Image imgLifeBar;

    [Header("Play And Pause")]
    public Button btnPlayAndPause;  // Controls in play state
    public Sprite spritePlay;       // Display this sprite when pressing btnPlayAndPause
    public Sprite spritePause;

    [Header("Dead menu")]
    public GameObject deadMenu;
    public Text txtDeadMenuScore;
    public GameObject mainBoard;
    public GameObject star1;    // Dead menu - Star 1
    public GameObject star2;
    public GameObject star3;
    public GameObject bestScore;
    Image imgBestScore;

    [Header("Gem and Life Animation")]
    public Text txtEarnGemAnimation;
    public Text txtEarnOrLoseLifeAnimation;

    [Header("Manual")]
    public GameObject manual;
    public Text txtsSecondCount;
    bool manualShown = true;

    // private variables
    Vector3 deadMenuTransformVector;
    Vector3 bestScoreTransformVector;
    bool earnGemAnimation, earnLifeAnimation, loseLifeAnimation;
    Vector3 originalEarnGemAnimationPosition, originalEarnOrLoseLifeAnimationPosition; // Save original position of Text object
    Vector3 moveEarnGemAnimationPosition, moveEarnOrLoseLifeAnimationPosition;         // Current position of Text object while animating
    bool deadMenuAnimation, bestScoreAnimation;

    void Start()
    {
        imgBestScore = bestScore.GetComponent<Image>();
        deadMenuTransformVector = new Vector3(0f, 0f, 0f);
        mainBoard.transform.localScale = deadMenuTransformVector;

        originalEarnGemAnimationPosition = txtEarnGemAnimation.rectTransform.anchoredPosition;
        originalEarnOrLoseLifeAnimationPosition = txtEarnOrLoseLifeAnimation.rectTransform.anchoredPosition;
        // Disable these two animation at first
        txtEarnGemAnimation.enabled = false;
        txtEarnOrLoseLifeAnimation.enabled = false;

        // Wait for animation to finish before disabling manual
        StartCoroutine(WaitToDisableManual(Constants.ANIMATION_DURATION, manual));
    }

    // Wait for manual animation to finish before disabling manual
    IEnumerator WaitToDisableManual(float seconds, GameObject obj)
    {
        yield return new WaitForSeconds(seconds);
        manualShown = false;
        obj.SetActive(false);
    }


    void Update()
    {
        // Second count animation for the start of the game scene
        if (manualShown)
        {
            // Counts down from 3 using whole seconds since the scene loaded: 3 at 0-0.99 s, 2, 1,
            // then "GO" once the value reaches 0.
            int i = 3 - (int)Time.timeSinceLevelLoad;
            // Past 4 s the value goes negative and would be shown as is, so this display relies on
            // the manual being hidden before then.
            if (i == 0)
            {
                txtsSecondCount.text = "GO";
            }
            else
            {
                txtsSecondCount.text = i + "";
            }
        }

        // Only move txtEarnGemAnimation
        if (earnGemAnimation)
        {
            // Lerp toward y + 30 at rate deltaTime * 4 moves the text up by 120 * deltaTime per
            // frame, e.g. about 2 units at 60 fps, so the rise speed is frame-rate independent.
            moveEarnGemAnimationPosition.y = Mathf.Lerp(moveEarnGemAnimationPosition.y, moveEarnGemAnimationPosition.y + 30f, Time.deltaTime * 4f);
            txtEarnGemAnimation.rectTransform.anchoredPosition = moveEarnGemAnimationPosition;
        }
        // Only move txtEarnOrLoseLifeAnimation
        if (earnLifeAnimation || loseLifeAnimation)
        {
            moveEarnOrLoseLifeAnimationPosition.y = Mathf.Lerp(moveEarnOrLoseLifeAnimationPosition.y, moveEarnOrLoseLifeAnimationPosition.y + 30f, Time.deltaTime * 4f);
            txtEarnOrLoseLifeAnimation.rectTransform.anchoredPosition = moveEarnOrLoseLifeAnimationPosition;
        }
    }

    // Animation of Earn or Lose values
    public void StartEarnOrLoseAnimation(Constants.EARN_OR_LOSE_TYPE type)
    {
        if (type == Constants.EARN_OR_LOSE_TYPE.EARN_GEM)
        {
            moveEarnGemAnimationPosition = originalEarnGemAnimationPosition;
            txtEarnGemAnimation.enabled = true;
            earnGemAnimation = true;
            // The coroutine clears earnGemAnimation and hides the text after 1 second.
            StartCoroutine(Wait(1f, earnGemAnimation, type));
        }
        else if (type == Constants.EARN_OR_LOSE_TYPE.EARN_LIFE)
        {
            moveEarnOrLoseLifeAnimationPosition = originalEarnOrLoseLifeAnimationPosition;
            txtEarnOrLoseLifeAnimation.enabled = true;
            txtEarnOrLoseLifeAnimation.text = "+1";
            earnLifeAnimation = true;
            // Earn-life and lose-life share one text and one start position, so a new call
            // restarts the rise from the original spot and overwrites the label.
            StartCoroutine(Wait(1f, earnLifeAnimation, type));
        }
        else if (type == Constants.EARN_OR_LOSE_TYPE.LOSE_LIFE)
        {
            moveEarnOrLoseLifeAnimationPosition = originalEarnOrLoseLifeAnimationPosition;
            txtEarnOrLoseLifeAnimation.enabled = true;
            txtEarnOrLoseLifeAnimation.text = "-1";
            loseLifeAnimation = true;
            StartCoroutine(Wait(1f, loseLifeAnimation, type));
        }
    }

    // Disable gemAnimation or lifeAnimation after 1 second 
    IEnumerator Wait(float seconds, bool b, Constants.EARN_OR_LOSE_TYPE type)
    {
        yield return new WaitForSeconds(seconds);
        // b is only a copy of the caller's flag, so the field itself is cleared below.
        b = false;
        if (type == Constants.EARN_OR_LOSE_TYPE.EARN_GEM)
        {
            earnGemAnimation = false;
            txtEarnGemAnimation.enabled = false;
            // The position is reset while hidden so the next animation does not start from the
            // previous end point.
            txtEarnGemAnimation.rectTransform.anchoredPosition = originalEarnGemAnimationPosition;
        }
        else if (type == Constants.EARN_OR_LOSE_TYPE.EARN_LIFE || type == Constants.EARN_OR_LOSE_TYPE.LOSE_LIFE)
        {
            earnLifeAnimation = loseLifeAnimation = false;
            txtEarnOrLoseLifeAnimation.enabled = false;
            txtEarnOrLoseLifeAnimation.rectTransform.anchoredPosition = originalEarnOrLoseLifeAnimationPosition;
        }
    }


    void FixedUpdate()
    {
        // Dead menu animation
        if (deadMenuTransformVector.x < 1f && deadMenuAnimation)
        {
            // Each fixed step closes 2.5 * deltaTime of the remaining gap, e.g. 5% per step at the
            // default 0.02 s.
            deadMenuTransformVector = Vector3.Lerp(deadMenuTransformVector, Vector3.one, Time.deltaTime * 2.5f);
            mainBoard.transform.localScale = deadMenuTransformVector;
        }

        // Best score animation
        if (bestScoreAnimation)
        {
            bestScoreTransformVector = imgBestScore.rectTransform.anchoredPosition;
            // Only x is overwritten; y comes from the current anchored position, so the shake
            // stays on one horizontal line.
            bestScoreTransformVector.x = 3f * Mathf.Sin(Time.time * 40f); // x oscillates between -3 and 3 over time
            imgBestScore.rectTransform.anchoredPosition = bestScoreTransformVector;
        }
    }

    /// <summary>
    /// Reads the life-bar values from ScoreController, so that controller must have set
    /// ScoreToNextLife before this runs.
    /// </summary>
    public void InitializeValues(int score = 0, int gem = 0, int life = 0)
    {
        txtScore.text = score + "";
        txtGem.text = "x" + gem;
        txtLife.text = life + "x";
        // Begin Life bar progress
        float progress = Global.scoreController.CurrentScoreToNextLife / Global.scoreController.ScoreToNextLife;
        imgLifeBar.fillAmount = progress;
    }

    // Life bar progress
    public void IncreaseLifeBar(float score)
    {
        if (!Global.playerController.IsDead)
        {
            Global.scoreController.CurrentScoreToNextLife += score; // Increase currentScoreToNextLife
            float progress = Global.scoreController.CurrentScoreToNextLife / Global.scoreController.ScoreToNextLife;
            // Any overflow past the threshold is dropped, not carried over.
            if (progress < 1)  // Life bar's progress is still lower than 100% -> Continue increasing tho imgLifeBar
            {
                imgLifeBar.fillAmount = progress;
            }
            else // imgLifeBar already reaches its maximum -> Reset imgLifeBar to 0%
            {
                imgLifeBar.fillAmount = 0;
                // Life += 1
                Global.scoreController.IncreaseLife();
                // currentScoreToNextLife = 0
                Global.scoreController.CurrentScoreToNextLife = 0;
                // Increase new scoreToNextLife
                Global.scoreController.ScoreToNextLife += Constants.OFFSET_SCORE_TO_NEXT_LIFE;
            }
        }
    }

    // Call whenever playerController is dead
    public void ShowDeadMenu()
    {
        // Entire Canvas
        deadMenu.SetActive(true);
        // Score
        deadMenuAnimation = true;
        txtDeadMenuScore.text = Global.scoreController.CurrentScore + "";
        // Star - refer to score constants varibles
        int score = Global.scoreController.CurrentScore;
        // Below SCORE_1_STAR no branch matches and no star is turned on; the ranges assume the
        // three thresholds rise in order.
        if (score >= Constants.SCORE_1_STAR && score < Constants.SCORE_2_STARS)
        {
            star1.SetActive(true);
        }
        else if (score >= Constants.SCORE_2_STARS && score < Constants.SCORE_3_STARS)
        {
            star1.SetActive(true);
            star2.SetActive(true);
        }
        else if (score >= Constants.SCORE_3_STARS)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
        }
        // New best score
        if (Global.scoreController.IsBestScore(Global.scoreController.CurrentScore)) // If currentScore >= classicModeBestScore
        {
            bestScore.SetActive(true);
            bestScoreAnimation = true;
            Global.scoreController.SetBestScore(Global.scoreController.CurrentScore);
        }
    }
}
