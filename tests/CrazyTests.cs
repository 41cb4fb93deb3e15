/*
 * Exercises crazy mode, where grenades, clocks and moving chimneys appear. Each test starts in the
 * crazy scene and checks deaths, the time-slowing freeze and its frost, swinging chimneys,
 * separate best scores, and how the banner ad lives across scenes. Frost reads the camera's
 * FrostEffect amount. Effects yields the positions of all explosion-effect objects each time it is
 * enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CrazyTests : GameTest
{
    public CrazyTests()
    {
        Load(Constants.SCENE_NAME_CRAZY_MODE);
    }

    static float Frost => Find("camera").GetComponent<FrostEffect>().FrostAmount;
    static IEnumerable<Vector3> Effects => Engine.Objects.Where(g => g.name == "explosionEffect").Select(g => g.transform.position);

    [Fact]
    public void Grenade_ExplodesAndKills()
    {
        // A grenade puts an explosion effect one unit above the player, plays the grenade sound
        // and kills.
        Touch("Grenade");
        Assert.Contains(Player.transform.position + Vector3.up, Effects);
        Assert.Equal(1, Count("grenade"));
        Assert.True(Global.playerController.IsDead);
        Assert.True(Shown("deadMenu"));
        Assert.True(Banner);
    }

    [Fact]
    public void Clock_FreezesForSixSeconds_AndNotAgainWhileFrozen()
    {
        // Three explosion effects exist from the start. Touching a clock moves one of them above
        // the player instead of adding one, slows time to 0.52, sets frost to 0.43 and plays the
        // frozen sound.
        Assert.Equal(3, Effects.Count());
        Touch("Clock");
        Assert.Contains(Player.transform.position + Vector3.up, Effects);
        Assert.Equal(3, Effects.Count());
        Assert.Equal(0.52f, Time.timeScale);
        Assert.Equal(0.43f, Frost);
        Assert.Equal(1, Count("frozen"));

        Engine.Run(6);
        // A clock touched while still frozen moves an effect again but neither replays the sound
        // nor restarts the freeze.
        Touch("Clock");
        Assert.Contains(Player.transform.position + Vector3.up, Effects);
        Assert.Equal(1, Count("frozen"));
        // The slow-down ends between 11.4 and 11.6 s of Run after the first clock. This fits six
        // seconds of game time at scale 0.52, since 6 / 0.52 is about 11.54.
        Engine.Run(5.4f);
        Assert.Equal(0.52f, Time.timeScale);
        Engine.Run(0.2f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Frost);
    }

    [Fact]
    public void PauseWhileFrozen_ResumesSlowed()
    {
        Touch("Clock");
        Click("PlayOrPause");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("spritePlay", Global.canvasController.btnPlayAndPause.image.sprite.name);
        // Resuming from pause restores the frozen scale of 0.52, not 1.
        Click("PlayOrPause");
        Assert.Equal(0.52f, Time.timeScale);
    }

    [Fact]
    public void MovingChimneys_SwingAroundTheirHeightUntilPassed()
    {
        // Starting heights are taken before anything moves; each chimney's swing is its largest
        // distance from that height over 100 frames.
        TrackTemplate[] tracks = Engine.Objects.Select(g => g.GetComponent<TrackTemplate>()).Where(t => t != null).ToArray();
        float[] above = tracks.Select(t => t.aboveChimney.transform.position.y).ToArray();
        float[] below = tracks.Select(t => t.belowChimney.transform.position.y).ToArray();
        var aboveSwing = new float[tracks.Length];
        var belowSwing = new float[tracks.Length];
        Engine.Run(0.1f);
        for (int frame = 0; frame < 100; frame++)
        {
            Engine.Frame();
            for (int i = 0; i < tracks.Length; i++)
            {
                aboveSwing[i] = System.Math.Max(aboveSwing[i], System.Math.Abs(tracks[i].aboveChimney.transform.position.y - above[i]));
                belowSwing[i] = System.Math.Max(belowSwing[i], System.Math.Abs(tracks[i].belowChimney.transform.position.y - below[i]));
            }
        }
        // Upper chimneys swing by up to 3 and lower ones by up to 2, and some get close to those
        // limits. At least one track has both chimneys still.
        Assert.All(aboveSwing, s => Assert.InRange(s, 0, 3.01f));
        Assert.All(belowSwing, s => Assert.InRange(s, 0, 2.01f));
        Assert.Contains(aboveSwing, s => s > 2.9f);
        Assert.Contains(belowSwing, s => s > 1.9f);
        Assert.Contains(aboveSwing.Zip(belowSwing), s => s.First == 0 && s.Second == 0);

        // The first moving track is passed from 1 unit before it. Three seconds later its upper
        // chimney stands at about 40, as a passed track's does in classic mode.
        int moving = System.Array.FindIndex(aboveSwing, s => s > 0);
        Player.transform.position = new Vector3(0, 12, tracks[moving].transform.position.z - 1);
        Touch("Track");
        Engine.Run(3);
        Assert.Equal(40, tracks[moving].aboveChimney.transform.position.y, 1);
    }

    [Fact]
    public void CrazyBest_KeptApart_AndReplayRebornReloadCrazy()
    {
        Touch("Track");
        Touch("Chimney");
        // A crazy-mode score is stored as the crazy best and leaves the classic best at 0.
        Assert.Equal(1, Global.database.GetCrazyModeBestScore());
        Assert.Equal(0, Global.database.GetClassicModeBestScore());

        // Replay and a reborn with a granted life both stay in crazy mode; the reborn keeps the
        // score of 1 and spends the life.
        Click("Replay");
        Assert.Equal(Constants.SCENE_NAME_CRAZY_MODE, Engine.SceneName);
        Assert.False(Shown("deadMenu"));
        Touch("Track");
        Global.scoreController.CurrentLife = 1;
        Touch("Chimney");
        Click("Reborn");
        Assert.Equal(Constants.SCENE_NAME_CRAZY_MODE, Engine.SceneName);
        Assert.Equal("1", Text("txtScore"));
        Assert.Equal("0x", Text("txtLife"));
    }

    [Fact]
    public void Banner_RequestedHiddenShownOnDeathHiddenAfter()
    {
        // The menu creates a hidden banner, and a crazy-mode death shows that same instance.
        // Returning to the menu hides it and replaces it with a new hidden one.
        Load(Constants.SCENE_NAME_MENU);
        GoogleMobileAds.Api.BannerView menuBanner = Advertisement.bannerView;
        Assert.False(Banner);
        Click("OpenCrazyModeScene");
        Touch("Chimney");
        Assert.Same(menuBanner, Advertisement.bannerView);
        Assert.True(Banner);
        Click("OpenMenuScene");
        Assert.False(menuBanner.IsShown);
        Assert.NotSame(menuBanner, Advertisement.bannerView);
        Assert.False(Banner);
    }
}
