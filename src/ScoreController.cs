using UnityEngine;
using UnityEngine.UI;

// A variant for ClassicModeDatabase
public class ScoreController : MonoBehaviour
{

    int currentScore, currentGem, currentLife;
    float scoreToNextLife, currentScoreToNextLife; // Life bar
    // Reborn - Rebirth - save info
    static int savedScore = 0, savedGem = 0, savedLife = 0;
    static float savedScoreToNextLife = 0, savedCurrentScoreToNextLife = 0;

    // Get default values in Classic Mode
    void Start()
    {
        // Values are restored, one life is charged, then the saved values are cleared so a later
        // plain reload starts fresh.
        if (Global.playerController.IsReborn())
        {
            SetSavedValues();
            ReduceLife();
            Global.canvasController.StartEarnOrLoseAnimation(Constants.EARN_OR_LOSE_TYPE.LOSE_LIFE);
            ResetSavedValues();
        }
        else // Neither rebirth nor fresh set - Default
        {
            scoreToNextLife = Constants.SCORE_TO_NEXT_LIFE;
        }
        // Runs on both paths, so the life bar reads ScoreToNextLife only after it has been
        // restored or set.
        Global.canvasController.InitializeValues(currentScore, currentGem, currentLife);
    }

    // Call whenever an object of type track (chimneys) is passed by player
    public void IncreaseScore()
    {
        if (!Global.playerController.IsDead)
        {
            currentScore++;
            Global.canvasController.txtScore.text = currentScore + "";
            // Each score point fills the life bar by a per-character amount, indexed by the static
            // character index.
            Global.canvasController.IncreaseLifeBar(Constants.CHARACTER_SCORE_DIFFERENCE[PlayerController.currentCharacterIndex]);
        }
    }

    // Call whenever player touch any gem
    public void IncreaseGem()
    {
        if (!Global.playerController.IsDead)
        {
            currentGem++;
            Global.canvasController.txtGem.text = "x" + currentGem;
            // Gems also fill the life bar, by the same per-character amount as passing a track.
            Global.canvasController.IncreaseLifeBar(Constants.CHARACTER_SCORE_DIFFERENCE[PlayerController.currentCharacterIndex]);
            Global.canvasController.StartEarnOrLoseAnimation(Constants.EARN_OR_LOSE_TYPE.EARN_GEM);
        }

    }

    // Call whenever the life bar is full
    public void IncreaseLife()
    {
        if (!Global.playerController.IsDead)
        {
            currentLife++;
            Global.canvasController.txtLife.text = currentLife + "x";
            Global.canvasController.StartEarnOrLoseAnimation(Constants.EARN_OR_LOSE_TYPE.EARN_LIFE);
        }
    }

    // Call whenever called Revive
    void ReduceLife()
    {
        // There is no lower bound here; callers only rebirth when CurrentLife > 0.
        currentLife--;
        Global.canvasController.txtLife.text = currentLife + "x";
    }

    // Allow player to save info when Revived
    public void SaveValuesForReborn()
    {
        savedScore = currentScore;
        savedGem = currentGem;
        savedLife = currentLife;
        savedScoreToNextLife = scoreToNextLife;
        savedCurrentScoreToNextLife = currentScoreToNextLife;
    }

    // Set current values to savedValues
    void SetSavedValues()
    {
        currentScore = savedScore;
        currentGem = savedGem;
        currentLife = savedLife;
        scoreToNextLife = savedScoreToNextLife;
        currentScoreToNextLife = savedCurrentScoreToNextLife;
    }

    // Set back to zero
    void ResetSavedValues()
    {
        savedScore = savedLife = savedGem = 0;
        savedScoreToNextLife = savedCurrentScoreToNextLife = 0;
    }

    // Get bestScore from database
    public int GetBestScore()
    {
        return Global.database.GetClassicModeBestScore();
    }

    // Update record in database (Live)
    public virtual void SetBestScore(int score)
    {
        Global.database.SetClassicModeBestScore(score);
    }

    // Compare best_score and current_score from database
    public virtual bool IsBestScore(int score)
    {
        return Global.database.IsClassicModeBestScore(score);
    }

    // Gem and only gem is saved into total gem - gem left over
    public void AdjustGem(int gems)
    {
        Global.database.AdjustTotalGem(gems);
    }


    public int CurrentScore
    {
        get
        {
            return currentScore;
        }
    }

    public int CurrentLife
    {
        get
        {
            return currentLife;
        }

        set
        {
            currentLife = value;
        }
    }

    public float ScoreToNextLife
    {
        get
        {
            return scoreToNextLife;
        }

        set
        {
            scoreToNextLife = value;
        }
    }

    public float CurrentScoreToNextLife
    {
        get
        {
            return currentScoreToNextLife;
        }

        set
        {
            currentScoreToNextLife = value;
        }
    }

    // Only display savedScore
    public int SavedScore
    {
        get
        {
            return savedScore;
        }
    }

    public int CurrentGem
    {
        get
        {
            return currentGem;
        }
    }
}
