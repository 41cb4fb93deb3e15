/*
 * Stores high scores, the gem total and per-character unlock flags in PlayerPrefs. On Start it
 * writes default values when the classic-mode high score key is absent, since that key serves as
 * the marker of an initialized store.
 */
using UnityEngine;
using System;

public class Database : MonoBehaviour {
	void Start () {
        if (!IsDatabaseInitialized()) {
            InitializeDatabaseForTheFirstTime();
        }
	}

    /// <summary>
    /// Writes zero scores and gems and locks every character, then unlocks character 0 so a fresh
    /// store has one playable character.
    /// </summary>
    private void InitializeDatabaseForTheFirstTime() {
        Debug.Log("Init database");
        PlayerPrefs.SetInt(Constants.DB_CLASSIC_MODE_HIGH_SCORE, 0);
        PlayerPrefs.SetInt(Constants.DB_CRAZY_MODE_HIGH_SCORE, 0);
        PlayerPrefs.SetInt(Constants.DB_TOTAL_GEM, 0);
        for (int i = 0; i < Constants.THE_NUMBER_OF_CHARACTERS; i++) {
            PlayerPrefs.SetInt(Constants.DB_CHARACTER_STATUS + i.ToString(), 0);
        }
        PlayerPrefs.SetInt(Constants.DB_CHARACTER_STATUS + 0.ToString(), 1);
    }

    private Boolean IsDatabaseInitialized() {
        if (PlayerPrefs.HasKey(Constants.DB_CLASSIC_MODE_HIGH_SCORE)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// DeleteAll also removes the marker key, so the defaults are written again the next time a
    /// Database component runs Start.
    /// </summary>
    public void ResetDatabase() {
        Debug.Log("Reset DB");
        PlayerPrefs.DeleteAll();
    }

    public Boolean IsCharacterUnlocked(int index) {
        // A missing key reads as 0, so an index with no stored flag counts as locked.
        if (PlayerPrefs.GetInt(Constants.DB_CHARACTER_STATUS + index.ToString()) == 0) {
            return false;
        }

        return true;
    }

    public void UnlockCharacter(int index) {
        PlayerPrefs.SetInt(Constants.DB_CHARACTER_STATUS + index.ToString(), 1);
    }

    public int GetTotalGem() {
        return PlayerPrefs.GetInt(Constants.DB_TOTAL_GEM);
    }

    /// <summary>
    /// Negative values spend gems, and the sum is stored with no lower bound: a total of 30
    /// adjusted by -50 stores -20.
    /// </summary>
    public void AdjustTotalGem(int gems) {
        int totalGem = GetTotalGem();
        totalGem += gems;
        PlayerPrefs.SetInt(Constants.DB_TOTAL_GEM, totalGem);
    }

    public int GetClassicModeBestScore() {
        return PlayerPrefs.GetInt(Constants.DB_CLASSIC_MODE_HIGH_SCORE);
    }

    public void SetClassicModeBestScore(int score) {
        PlayerPrefs.SetInt(Constants.DB_CLASSIC_MODE_HIGH_SCORE, score);
    }

    public Boolean IsClassicModeBestScore(int score) {
        // The new score must be strictly greater, so tying the stored best returns false.
        if (GetClassicModeBestScore() < score) {
            return true;
        }

        return false;
    }

    public int GetCrazyModeBestScore () {
        return PlayerPrefs.GetInt(Constants.DB_CRAZY_MODE_HIGH_SCORE);
    }

    public void SetCrazyModeBestScore (int score) {
        PlayerPrefs.SetInt(Constants.DB_CRAZY_MODE_HIGH_SCORE, score);
    }

    public Boolean IsCrazyModeBestScore(int score) {
        if (GetCrazyModeBestScore() < score) {
            return true;
        }

        return false;
    }
}
