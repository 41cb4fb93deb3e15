/*
 * Exercises classic mode end to end. Each test's constructor loads the classic scene on top of the
 * menu that GameTest loads. The test then drives it by advancing time with Engine.Run and
 * Engine.Frame, pressing the screen, firing tagged touches and clicking named handlers. It checks
 * texts, shown objects, played-sound counts, positions and saved scores. The three static
 * properties read live state on every access, so they reflect the current scene after each Load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ClassicTests : GameTest
{
    public ClassicTests()
    {
        Load(Constants.SCENE_NAME_CLASSIC_MODE);
    }

    static Vector3 Velocity => Player.GetComponent<Rigidbody>().velocity;
    /// <summary>
    /// Assertions on this sequence rely on Engine.Objects listing the tracks in ascending z, with
    /// the newest track last.
    /// </summary>
    static TrackTemplate[] Tracks => Engine.Objects.Select(g => g.GetComponent<TrackTemplate>()).Where(t => t != null).ToArray();
    static int Stars => new[] { "star1", "star2", "star3" }.Count(Shown);

    [Fact]
    public void Intro_CountsDownThenFliesOverStandingTracks()
    {
        Assert.Equal(18, Find("camera").transform.position.y, 2);
        // Run steps add up, so the countdown text is sampled at 0.5, 1.5, 2.5 and 3.5 seconds; at
        // the fourth sample it reads GO while the player is still held at zero velocity.
        string[] digits = new[] { 0.5f, 1, 1, 1 }.Select(s => { Engine.Run(s); return Text("txtsSecondCount"); }).ToArray();
        Assert.Equal(new[] { "3", "2", "1", "GO" }, digits);
        Assert.True(Shown("manual"));
        Assert.Equal(Vector3.zero, Velocity);

        // The extra 0.6 s brings the clock to 4.1 s, past the countdown: the hint hides, gravity
        // turns on and the forward speed becomes Constants.SPEED.
        Engine.Run(0.6f);
        Assert.False(Shown("manual"));
        Assert.True(Player.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(Constants.SPEED, Velocity.z);
        // Precision 0 rounds both sides to whole units, so the camera only has to sit about 3
        // above the player.
        Assert.Equal(Player.transform.position.y + 3, Find("camera").transform.position.y, 0);
        // Only the first of the three character models is active, matching the
        // currentCharacterIndex of 0 that GameTest sets.
        Assert.Equal(new[] { true, false, false }, Global.playerController.characters.Select(c => c.activeSelf));
        // Seven tracks start 20 apart from z 0, all level at y 0.
        Assert.Equal(new float[] { 0, 20, 40, 60, 80, 100, 120 }, Tracks.Select(t => t.transform.position.z));
        Assert.All(Tracks, t => Assert.Equal(0, t.transform.position.y));

        Transform gem = Find("gem").transform;
        Vector3 position = gem.position;
        Quaternion rotation = gem.rotation;
        // A single frame is enough to change both the gem's height and its rotation.
        Engine.Frame();
        Assert.NotEqual(position.y, gem.position.y);
        Assert.NotEqual(rotation, gem.rotation);
    }

    [Fact]
    public void Tracks_RiseAheadAndPassedOnesGo_WithChimneysAtRandomHeights()
    {
        // Before anything moves, each upper chimney sits between 28 and 31 and each lower one
        // between 0 and 10.
        Assert.All(Tracks, t => Assert.InRange(t.aboveChimney.transform.position.y, 28, 31));
        Assert.All(Tracks, t => Assert.InRange(t.belowChimney.transform.position.y, 0, 10));
        // During the countdown the player does not move. Placing it at z 41 drops only the track
        // at z 0 and adds one at z 140, 20 past the last.
        Player.transform.position = new Vector3(0, 12, 41);
        Engine.Run(0.1f);
        Assert.Equal(new float[] { 20, 40, 60, 80, 100, 120, 140 }, Tracks.Select(t => t.transform.position.z));
        TrackTemplate risen = Tracks.Last();
        // The new track starts about 19 below level and is still rising. Its upper chimney keeps
        // its 28 to 31 offset, so the chimneys move with it.
        Assert.InRange(risen.transform.position.y, -20, -18);
        Assert.False(risen.IsSpawnTrackGraduallyDone);
        Assert.InRange(risen.aboveChimney.transform.position.y - risen.transform.position.y, 28, 31);

        // Two more seconds bring the track to exactly y 0 with the rise flagged done, without
        // shifting it along z.
        Engine.Run(2);
        Assert.Equal(0, risen.transform.position.y);
        Assert.True(risen.IsSpawnTrackGraduallyDone);
        Assert.Equal(140, risen.transform.position.z);
    }

    [Fact]
    public void Tap_JumpsWithFlapExceptInTopEighth()
    {
        Engine.Run(4.1f);
        // With the countdown over, a press at 875 gives no flap and the player keeps falling,
        // while 874 jumps, so the cutoff lies between these two values.
        Engine.Press(875);
        Engine.Run(0.04f);
        Assert.Equal(0, Count("flap"));
        Assert.True(Velocity.y < 0);

        Engine.Press(874);
        Engine.Run(0.04f);
        Assert.Equal(1, Count("flap"));
        Assert.True(Velocity.y > 10);
    }

    [Fact]
    public void PassChimney_ScoresAndFillsLifeBar()
    {
        // One pass adds 1 to the score, plays the pass sound once and fills the life bar by 0.05,
        // one twentieth.
        Touch("Track");
        TrackTemplate passed = Tracks.First();
        Assert.Equal("1", Text("txtScore"));
        Assert.Equal(1, Count("pass"));
        Assert.Equal(0.05f, Global.canvasController.imgLifeBar.fillAmount);

        // Three seconds after it is passed, the track's chimneys have pulled apart to about 40
        // above and -1 below.
        Engine.Run(3);
        Assert.Equal(40, passed.aboveChimney.transform.position.y, 1);
        Assert.Equal(-1, passed.belowChimney.transform.position.y, 1);
    }

    [Fact]
    public void PickGem_CountsWithEffectSoundAndRisingText()
    {
        GameObject gem = Find("gem");
        // A gem hides itself, counts as x1 and fills the life bar as much as a pass does.
        Touch("Gem");
        Assert.False(gem.activeSelf);
        Assert.Equal("x1", Text("txtGem"));
        Assert.Equal(1, Count("pickGem"));
        Assert.Equal(0.05f, Global.canvasController.imgLifeBar.fillAmount);
        // The scene's single explosion effect is moved to one unit above the player rather than a
        // new one being made.
        Assert.Equal(Player.transform.position + Vector3.up, Find("explosionEffect").transform.position);
        Assert.Single(Engine.Objects, g => g.name == "explosionEffect");

        Assert.True(Shown("txtEarnGemAnimation"));
        // The earned-gem text climbs past y 20 within 0.5 s and is hidden by 1.1 s.
        Engine.Run(0.5f);
        Assert.True(Global.canvasController.txtEarnGemAnimation.rectTransform.anchoredPosition.y > 20);
        Engine.Run(0.6f);
        Assert.False(Shown("txtEarnGemAnimation"));
    }

    [Fact]
    public void FullLifeBar_AddsLifeAndNeedsTwentyMore()
    {
        // Nineteen passes give no life. The twentieth turns the full bar into one life, empties
        // the bar and shows +1.
        Touch("Track", 19);
        Assert.Equal("0x", Text("txtLife"));
        Touch("Track");
        Assert.Equal("1x", Text("txtLife"));
        Assert.Equal("+1", Text("txtEarnOrLoseLifeAnimation"));
        Assert.True(Shown("txtEarnOrLoseLifeAnimation"));
        Assert.Equal(0, Global.canvasController.imgLifeBar.fillAmount);
        // After the first life, ScoreToNextLife reads 40. Then 39 further passes give no second
        // life, and the fortieth does.
        Assert.Equal(40, Global.scoreController.ScoreToNextLife);

        Touch("Track", 39);
        Assert.Equal("1x", Text("txtLife"));
        Touch("Track");
        Assert.Equal("2x", Text("txtLife"));
    }

    [Fact]
    public void Death_ShowsDeadMenuStarsAndSavesBest()
    {
        // Five passes give a score of 5, the lowest score that earns one star.
        Touch("Track", 5);
        // Half speed is set before dying so that the later check shows death puts the time scale
        // back to 1.
        Time.timeScale = 0.5f;
        Touch("Chimney");
        Assert.True(Global.playerController.IsDead);
        Assert.Equal(1, Count("die"));
        Assert.True(Shown("deadMenu"));
        Assert.Equal("5", Text("txtDeadMenuScore"));
        Assert.Equal(1, Stars);
        Assert.True(Shown("bestScore"));
        // The score of 5 beats the stored best of 0, so it is saved and both the best-score badge
        // and the banner ad appear.
        Assert.Equal(5, Global.database.GetClassicModeBestScore());
        Assert.True(Banner);
        Assert.Equal(1, Time.timeScale);
        // Within two seconds the main board has scaled to about 1 and the badge has moved off x 0.
        Engine.Run(2);
        Assert.Equal(1, Find("mainBoard").transform.localScale.x, 1);
        Assert.NotEqual(0, Find("bestScore").GetComponent<UnityEngine.UI.Image>().rectTransform.anchoredPosition.x);

        // Reloading keeps saved data, so the best stays 5. After the countdown, a player at y 35.5
        // dies on the next frame with a score of 0, which is not above 5, so the badge stays
        // hidden.
        Load(Constants.SCENE_NAME_CLASSIC_MODE);
        Engine.Run(4.1f);
        Player.transform.position = new Vector3(0, 35.5f, 0);
        Engine.Frame();
        Assert.True(Global.playerController.IsDead);
        Assert.False(Shown("bestScore"));
    }

    [Fact]
    public void DeadMenu_StarsFollowScoreThresholds()
    {
        // Each pair is a score and the stars it earns: one from 5, two from 50 and three from 100.
        foreach (var (score, stars) in new[] { (4, 0), (5, 1), (49, 1), (50, 2), (99, 2), (100, 3) })
        {
            Load(Constants.SCENE_NAME_CLASSIC_MODE);
            // Each iteration reloads the scene, raises the score directly without touches and then
            // dies on a chimney.
            Enumerable.Range(0, score).ToList().ForEach(_ => Global.scoreController.IncreaseScore());
            Touch("Chimney");
            Assert.Equal(stars, Stars);
        }
    }

    [Fact]
    public void PauseAndResume_UnlessDead()
    {
        // Pausing sets the time scale to 0 and swaps in the play sprite; while paused, a second of
        // Run leaves Time.time unchanged.
        Click("PlayOrPause");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("spritePlay", Global.canvasController.btnPlayAndPause.image.sprite.name);
        float paused = Time.time;
        Engine.Run(1);
        Assert.Equal(paused, Time.time);

        Click("PlayOrPause");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("spritePause", Global.canvasController.btnPlayAndPause.image.sprite.name);

        // Once the player is dead, the pause button no longer changes the time scale, which death
        // left at 1.
        Touch("Chimney");
        Click("PlayOrPause");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Replay_ReloadsAndBanksGems()
    {
        // One gem, one pass and a death. Replay then reloads classic mode with a score of 0, no
        // dead menu and no banner, and adds the gem to the saved total.
        Touch("Gem");
        Touch("Track");
        Touch("Chimney");
        Click("Replay");
        Assert.Equal(Constants.SCENE_NAME_CLASSIC_MODE, Engine.SceneName);
        Assert.Equal("0", Text("txtScore"));
        Assert.False(Shown("deadMenu"));
        Assert.Equal(1, Global.database.GetTotalGem());
        Assert.False(Banner);
    }

    [Fact]
    public void Reborn_WithLife_KeepsRunLessOneLife()
    {
        // The gem plus 19 passes make the twenty fills needed for one life. Rebirth spends that
        // life but keeps the score of 19 and the gem, shows -1 and leaves ScoreToNextLife at 40.
        Touch("Gem");
        Touch("Track", 19);
        Touch("Chimney");
        Click("Reborn");
        Assert.False(Shown("deadMenu"));
        Assert.Equal("19", Text("txtScore"));
        Assert.Equal("x1", Text("txtGem"));
        Assert.Equal("0x", Text("txtLife"));
        Assert.Equal("-1", Text("txtEarnOrLoseLifeAnimation"));
        Assert.True(Shown("txtEarnOrLoseLifeAnimation"));
        Assert.Equal(40, Global.scoreController.ScoreToNextLife);
        Assert.False(Banner);
    }

    [Fact]
    public void Reborn_WithoutLifeStays_AndAfterScoreZeroStartsFresh()
    {
        // Reborn without a life keeps the dead menu up, yet the banner is hidden.
        Touch("Chimney");
        Click("Reborn");
        Assert.True(Shown("deadMenu"));
        Assert.False(Banner);

        Load(Constants.SCENE_NAME_CLASSIC_MODE);
        Touch("Gem");
        // The life is granted directly, so death comes at a score of 0. Rebirth then clears the
        // gem count and the life and leaves SavedScore at 0, unlike the score-19 case.
        Global.scoreController.CurrentLife = 1;
        Touch("Chimney");
        Click("Reborn");
        Assert.False(Shown("deadMenu"));
        Assert.Equal("x0", Text("txtGem"));
        Assert.Equal("0x", Text("txtLife"));
        Assert.Equal(0, Global.scoreController.SavedScore);
    }

    [Fact]
    public void Menu_ReturnsWithGemsBankedAndBestScore()
    {
        // Leaving for the menu after a death banks the gem and shows the new classic best of 1,
        // with the banner hidden.
        Touch("Gem");
        Touch("Track");
        Touch("Chimney");
        Click("OpenMenuScene");
        Assert.Equal(Constants.SCENE_NAME_MENU, Engine.SceneName);
        Assert.Equal("1x", Text("txtTotalGem"));
        Assert.Equal("CLASSIC BEST: 1", Text("txtClassicModeBestScore"));
        Assert.False(Banner);
    }

    [Fact]
    public void Camera_FollowsAndSwingsUntilDeath()
    {
        // The camera swings sideways over time: past x 2 at 12 s, near 0 at 20 s and below -2 at
        // 28 s. Throughout, it stays within 30 units behind the player.
        Engine.Run(12);
        Transform camera = Find("camera").transform;
        Assert.True(camera.position.x > 2);
        Assert.True(camera.position.z > Player.transform.position.z - 30);
        Engine.Run(8);
        Assert.InRange(camera.position.x, -0.5f, 0.5f);
        Engine.Run(8);
        Assert.True(camera.position.x < -2);

        // Setting IsDead directly, with no death sequence, makes the camera settle between -0.2
        // and 0 within 6 s.
        Global.playerController.IsDead = true;
        Engine.Run(6);
        Assert.InRange(camera.position.x, -0.2f, 0);
    }
}
