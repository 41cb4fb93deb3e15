/*
 * Exercises the menu scene and its Database: saved defaults and reset, and the shown gems, bests
 * and character. It also covers switching and buying characters, the sound switch and its effect
 * on the next game's music, and starting a mode with a locked character. The last checks cover the
 * decorations and the best-score rules. Tests write PlayerPrefs directly and reload the menu when
 * it must show new values; Saved reads an int back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    static int Saved(string key) => PlayerPrefs.GetInt(key);

    [Fact]
    public void FirstRun_WritesDefaults_AndResetClearsAll()
    {
        // A first run stores 0 for both bests and the gem total and 1 for character 0. It writes
        // explicit 0 entries for the locked characters.
        Assert.Equal(new[] { 0, 0, 0, 1, 0, 0 }, new[] { Constants.DB_CLASSIC_MODE_HIGH_SCORE, Constants.DB_CRAZY_MODE_HIGH_SCORE, Constants.DB_TOTAL_GEM,
            "CharacterStatus0", "CharacterStatus1", "CharacterStatus2" }.Select(Saved));
        Assert.True(PlayerPrefs.HasKey("CharacterStatus2"));

        // Reset deletes the keys rather than zeroing them.
        Click("ResetDatabase");
        Assert.False(PlayerPrefs.HasKey(Constants.DB_CLASSIC_MODE_HIGH_SCORE));
        Assert.False(PlayerPrefs.HasKey("CharacterStatus0"));
    }

    [Fact]
    public void Menu_ShowsGemsScoresCharacterMusicAndHiddenBanner()
    {
        PlayerPrefs.SetInt(Constants.DB_TOTAL_GEM, 25);
        PlayerPrefs.SetInt(Constants.DB_CLASSIC_MODE_HIGH_SCORE, 7);
        PlayerPrefs.SetInt(Constants.DB_CRAZY_MODE_HIGH_SCORE, 9);
        // The prefs are set after GameTest has already loaded the menu, so the menu is loaded
        // again to show them.
        Load(Constants.SCENE_NAME_MENU);

        Assert.Equal("25x", Text("txtTotalGem"));
        Assert.Equal("CLASSIC BEST: 7", Text("txtClassicModeBestScore"));
        Assert.Equal("CRAZY BEST: 9", Text("txtCrazyModeBestScore"));
        Assert.Equal("FREE", Text("txtCharacterPrice"));
        Assert.Equal("NEW LIFE SPEED x 1", Text("txtCharacterInfo"));
        Assert.Equal(new[] { true, false, false }, MenuGlobal.characters.Select(c => c.activeSelf));
        // Played entries pair a sound name with a volume, so the menu music starts at volume 1.
        Assert.Equal("menuBackground 1", Engine.Played.Last());
        Assert.NotNull(Advertisement.bannerView);
        Assert.False(Banner);
    }

    [Fact]
    public void SwitchCharacter_WrapsBothWaysAndLabelsPrice()
    {
        // Left from character 0 wraps to 2, priced 200 with speed x 3; right from 2 wraps back to
        // 0.
        Click("SwitchToLeftCharacter");
        Assert.Equal(2, PlayerController.currentCharacterIndex);
        Assert.Equal("200", Text("txtCharacterPrice"));
        Assert.Equal("NEW LIFE SPEED x 3", Text("txtCharacterInfo"));
        Assert.True(MenuGlobal.characters[2].activeSelf && !MenuGlobal.characters[0].activeSelf);

        Click("SwitchToRightCharacter");
        Assert.Equal("FREE", Text("txtCharacterPrice"));
        // An unlocked character shows UNLOCKED instead of its price. Two more rights go from 1 to
        // 2 and back to 0.
        MenuGlobal.database.UnlockCharacter(1);
        Click("SwitchToRightCharacter");
        Assert.Equal("UNLOCKED", Text("txtCharacterPrice"));
        Click("SwitchToRightCharacter");
        Click("SwitchToRightCharacter");
        Assert.Equal(0, PlayerController.currentCharacterIndex);
    }

    [Fact]
    public void BuyCharacter_UnlocksAndTakesPrice()
    {
        // Character 1 costs 50, so 60 gems leave 10, which are saved and shown.
        PlayerPrefs.SetInt(Constants.DB_TOTAL_GEM, 60);
        Click("SwitchToRightCharacter");
        Click("BuyNewCharacter");

        Assert.True(MenuGlobal.database.IsCharacterUnlocked(1));
        Assert.Equal(10, Saved(Constants.DB_TOTAL_GEM));
        Assert.Equal("UNLOCKED", Text("txtCharacterPrice"));
        Assert.Equal("10x", Text("txtTotalGem"));
    }

    [Fact]
    public void BuyCharacter_WithTooFewGemsOrAlreadyUnlocked_ChangesNothing()
    {
        // 199 gems are one short of character 2's price of 200. Left from 2 then reaches the
        // already unlocked character 1, and buying it leaves the gems unchanged.
        PlayerPrefs.SetInt(Constants.DB_TOTAL_GEM, 199);
        Click("SwitchToLeftCharacter");
        Click("BuyNewCharacter");
        Assert.False(MenuGlobal.database.IsCharacterUnlocked(2));
        Assert.Equal("200", Text("txtCharacterPrice"));

        MenuGlobal.database.UnlockCharacter(1);
        Click("SwitchToLeftCharacter");
        Click("BuyNewCharacter");
        Assert.Equal(199, Saved(Constants.DB_TOTAL_GEM));
    }

    [Fact]
    public void SoundOnOff_MutesMenuMusicAndTheNextGame()
    {
        AudioSource music = MenuGlobal.menuSoundController.GetAudioSource(Constants.SOUND_TYPE.MENU_BACKGROUND);
        // Sound off mutes the menu music at once, and the next game's background starts at volume
        // 0.
        Click("TurnSoundOnOff");
        Assert.Equal(0, music.volume);
        Assert.Equal("spriteSoundOff", MenuGlobal.menuCanvasController.btnSoundOnOff.image.sprite.name);
        Click("OpenClassicModeScene");
        Assert.Equal("gameBackground 0", Engine.Played.Last());

        Click("OpenMenuScene");
        // Reloading the menu gives a new audio source, so it is fetched again. Sound on restores
        // volume 1 and sets the game music to 0.6.
        music = MenuGlobal.menuSoundController.GetAudioSource(Constants.SOUND_TYPE.MENU_BACKGROUND);
        Click("TurnSoundOnOff");
        Assert.Equal(1, music.volume);
        Assert.Equal("spriteSoundOn", MenuGlobal.menuCanvasController.btnSoundOnOff.image.sprite.name);
        Click("OpenClassicModeScene");
        Assert.Equal("gameBackground 0.6", Engine.Played.Last());
    }

    [Fact]
    public void OpenMode_FallsBackToFreeCharacterWhenLocked()
    {
        // Character 1 is still locked, so classic mode starts with character 0 and the index is
        // reset to 0.
        Click("SwitchToRightCharacter");
        Click("OpenClassicModeScene");
        Assert.Equal(Constants.SCENE_NAME_CLASSIC_MODE, Engine.SceneName);
        Assert.Equal(0, PlayerController.currentCharacterIndex);
        Assert.True(Find("character0").activeSelf);

        Click("OpenMenuScene");
        // An unlocked character 2 is kept when crazy mode starts.
        MenuGlobal.database.UnlockCharacter(2);
        Click("SwitchToLeftCharacter");
        Click("OpenCrazyModeScene");
        Assert.Equal(Constants.SCENE_NAME_CRAZY_MODE, Engine.SceneName);
        Assert.True(Find("character2").activeSelf && !Find("character0").activeSelf);
    }

    [Fact]
    public void Decorations_SkyboxRotationTogglesAndOrbitCircles()
    {
        Vector3 orbitStart = Find("orbitingCrow").transform.position;
        // With rotation on, the skybox angle tracks Time.time, which started at 0. Turning
        // rotation off freezes the angle.
        Click("ToggleSkyboxRotation");
        Engine.Run(1);
        Assert.Equal(Time.time, RenderSettings.skybox.GetFloat("_Rotation"), 3);

        Click("ToggleSkyboxRotation");
        float stopped = RenderSettings.skybox.GetFloat("_Rotation");
        Engine.Run(1);
        Assert.Equal(stopped, RenderSettings.skybox.GetFloat("_Rotation"));
        // The crow moves along a circle around the origin, keeping its distance from it.
        Vector3 orbit = Find("orbitingCrow").transform.position;
        Assert.NotEqual(orbitStart, orbit);
        Assert.Equal(Vector3.Distance(orbitStart, Vector3.zero), Vector3.Distance(orbit, Vector3.zero), 3);
    }

    [Fact]
    public void Database_KeepsSavedData_AndCountsOnlyStrictlyGreaterBestPerMode()
    {
        Database database = MenuGlobal.database;
        // Gem changes add up and, like the best score, survive a menu reload.
        database.AdjustTotalGem(30);
        database.AdjustTotalGem(-5);
        database.SetClassicModeBestScore(5);
        Load(Constants.SCENE_NAME_MENU);
        Assert.Equal(25, database.GetTotalGem());

        // A best score counts only when strictly greater than the stored one, and each mode
        // compares with its own entry.
        Assert.False(database.IsClassicModeBestScore(5));
        Assert.True(database.IsClassicModeBestScore(6));
        Assert.True(database.IsCrazyModeBestScore(1));
        database.SetCrazyModeBestScore(9);
        Assert.False(database.IsCrazyModeBestScore(9));
        Assert.Equal(5, database.GetClassicModeBestScore());
    }
}
