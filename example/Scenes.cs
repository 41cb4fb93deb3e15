// The example host's scenes, built in code in place of Unity's scene files: the objects the
// scripts expect, with every inspector field they read set. Art and sound are blank named
// placeholders; track sets are prefabs, so only their clones are live.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Both modes share one builder; the flag picks the Crazy subclasses and the extra fields
        // they read.
        Engine.Register(Constants.SCENE_NAME_MENU, BuildMenu);
        Engine.Register(Constants.SCENE_NAME_CLASSIC_MODE, () => BuildGame(false));
        Engine.Register(Constants.SCENE_NAME_CRAZY_MODE, () => BuildGame(true));
    }

    static void BuildMenu()
    {
        GameObject databaseManager = New("databaseManager");
        databaseManager.AddComponent<Database>();
        GameObject canvasManager = New("canvasManager");
        MenuCanvasController canvas = canvasManager.AddComponent<MenuCanvasController>();
        canvas.txtTotalGem = NewText("txtTotalGem");
        canvas.txtCharacterPrice = NewText("txtCharacterPrice");
        canvas.txtCharacterInfo = NewText("txtCharacterInfo");
        canvas.txtClassicModeBestScore = NewText("txtClassicModeBestScore");
        canvas.txtCrazyModeBestScore = NewText("txtCrazyModeBestScore");
        canvas.spriteSoundOn = new Sprite { name = "spriteSoundOn" };
        canvas.spriteSoundOff = new Sprite { name = "spriteSoundOff" };
        canvas.btnSoundOnOff = NewButton("btnSoundOnOff");
        GameObject infoManager = New("infoManager");
        infoManager.AddComponent<MenuInfoController>();
        GameObject soundManager = New("soundManager");
        soundManager.AddComponent<MenuSoundController>().clipBackground = new AudioClip { name = "menuBackground" };

        MenuGlobal global = New("menuGlobal").AddComponent<MenuGlobal>();
        global.databaseManager = databaseManager;
        global.canvasManager = canvasManager;
        global.infoManager = infoManager;
        global.soundManager = soundManager;
        // Named crow0 to crow2 so the host lists them by the "crow" prefix.
        global.crows = new[] { New("crow0"), New("crow1"), New("crow2") };

        New("menuButtons").AddComponent<MenuButtonController>();
        RenderSettings.skybox = new Material { name = "skybox" };
        New("skyboxRotator").AddComponent<SkyboxRotator>();
        New("orbitingCrow", null, 10, 5, 0).AddComponent<Orbit>();
    }

    static void BuildGame(bool crazy)
    {
        // Gravity starts off; the tests expect it on once the countdown ends.
        GameObject player = New("player", null, 0, 12, -15);
        player.AddComponent<Rigidbody>().useGravity = false;
        player.AddComponent<Collider>();
        // Either way the reference is a PlayerController, so the shared fields below are set once.
        PlayerController playerController = crazy ? player.AddComponent<CrazyPlayerController>() : player.AddComponent<PlayerController>();
        playerController.characters = new[] { New("character0", player), New("character1", player), New("character2", player) };

        // The host and the tests find the camera by the name "camera".
        GameObject mainCamera = New("camera", null, 0, 15, -25);
        mainCamera.AddComponent<CameraController>().player = player;

        GameObject effectManager = New("effectManager");
        EffectController effects = crazy ? effectManager.AddComponent<CrazyEffectController>() : effectManager.AddComponent<EffectController>();
        effects.player = player;
        effects.gemExplosionEffectPrefab = New("explosionEffect");
        // Marked as a prefab so only its clones, which the tests find under the same name, count
        // as live.
        Engine.MarkPrefab(effects.gemExplosionEffectPrefab);
        if (crazy)
        {
            // Only crazy mode has frost.
            mainCamera.AddComponent<FrostEffect>();
            ((CrazyEffectController)effects).mainCamera = mainCamera;
        }

        GameObject canvasManager = New("canvasManager");
        BuildCanvas(canvasManager.AddComponent<CanvasController>());

        GameObject scoreManager = New("scoreManager");
        scoreManager.AddComponent(crazy ? typeof(CrazyScoreController) : typeof(ScoreController));

        GameObject soundManager = New("soundManager");
        SoundController sound = crazy ? soundManager.AddComponent<CrazySoundController>() : soundManager.AddComponent<SoundController>();
        sound.clipFlap = new AudioClip { name = "flap" };
        sound.clipPickGem = new AudioClip { name = "pickGem" };
        sound.clipDie = new AudioClip { name = "die" };
        sound.clipPass = new AudioClip { name = "pass" };
        sound.clipBackground = new AudioClip { name = "gameBackground" };
        if (crazy)
        {
            ((CrazySoundController)sound).clipGrenade = new AudioClip { name = "grenade" };
            ((CrazySoundController)sound).clipFrozen = new AudioClip { name = "frozen" };
        }

        // The game scene needs its own database too: dying saves the best score and banks gems.
        GameObject databaseManager = New("databaseManager");
        databaseManager.AddComponent<Database>();

        Global global = New("global").AddComponent<Global>();
        global.playerManager = player;
        global.effectManager = effectManager;
        global.scoreManager = scoreManager;
        global.soundManager = soundManager;
        global.canvasManager = canvasManager;
        global.databaseManager = databaseManager;

        New("buttons").AddComponent(crazy ? typeof(CrazyButtonController) : typeof(ButtonController));

        GameObject trackManager = New("trackManager");
        trackManager.tag = "TrackManager";
        TrackController tracks = trackManager.AddComponent<TrackController>();
        tracks.player = player;
        // Crazy mode draws from three track sets, the last holding a clock and a gem; classic has
        // only a gem set.
        tracks.trackPrefabs = crazy
            ? new[] { NewTrack(true, "Gem"), NewTrack(true, "Grenade"), NewTrack(true, "Clock", "Gem") }
            : new[] { NewTrack(false, "Gem") };
    }

    static void BuildCanvas(CanvasController canvas)
    {
        canvas.txtScore = NewText("txtScore");
        canvas.txtGem = NewText("txtGem");
        canvas.txtLife = NewText("txtLife");
        canvas.imgLifeBar = New("imgLifeBar").AddComponent<Image>();
        canvas.spritePlay = new Sprite { name = "spritePlay" };
        canvas.spritePause = new Sprite { name = "spritePause" };
        canvas.btnPlayAndPause = NewButton("btnPlayAndPause");
        // Starts on the pause sprite because the game opens running; pausing swaps in spritePlay.
        canvas.btnPlayAndPause.image.sprite = canvas.spritePause;

        canvas.deadMenu = New("deadMenu");
        // Hidden until death; its children are inactive in the hierarchy along with it, whatever
        // their own state.
        canvas.deadMenu.SetActive(false);
        canvas.mainBoard = New("mainBoard", canvas.deadMenu);
        canvas.txtDeadMenuScore = NewText("txtDeadMenuScore", canvas.mainBoard);
        // The stars and the best-score badge start hidden; the dead menu shows only those earned.
        canvas.star1 = Hidden(New("star1", canvas.mainBoard));
        canvas.star2 = Hidden(New("star2", canvas.mainBoard));
        canvas.star3 = Hidden(New("star3", canvas.mainBoard));
        canvas.star1.AddComponent<Image>();
        canvas.star2.AddComponent<Image>();
        canvas.star3.AddComponent<Image>();
        canvas.bestScore = Hidden(New("bestScore", canvas.mainBoard));
        canvas.bestScore.AddComponent<Image>();

        // The only animated text given a starting value.
        canvas.txtEarnGemAnimation = NewText("txtEarnGemAnimation", null, "gem");
        canvas.txtEarnOrLoseLifeAnimation = NewText("txtEarnOrLoseLifeAnimation");
        canvas.manual = New("manual");
        canvas.txtsSecondCount = NewText("txtsSecondCount", canvas.manual);
    }

    /// <summary>
    /// A set of chimneys: the root is the trigger passed between them; the pickups stand before
    /// them along z.
    /// </summary>
    static GameObject NewTrack(bool crazy, params string[] pickupTags)
    {
        GameObject track = New("track");
        track.tag = "Track";
        track.AddComponent<Collider>();
        TrackTemplate template = crazy ? track.AddComponent<CrazyTrackTemplate>() : track.AddComponent<TrackTemplate>();
        // Above chimney at local height 25, below at 0, both at the track's own z.
        template.aboveChimney = NewChimney("aboveChimney", track, 25);
        template.belowChimney = NewChimney("belowChimney", track, 0);
        float z = -8;
        foreach (string tag in pickupTags)
        {
            // Pickups step 3 along z from -8, so the first stands at -5 and a second at -2, both
            // before the chimneys at 0. The name is the tag lowercased, "gem" for Gem.
            GameObject pickup = New(tag.ToLowerInvariant(), track, 0, 8, z += 3);
            pickup.tag = tag;
            pickup.AddComponent<Collider>();
            if (tag == "Gem")
            {
                pickup.AddComponent<GemController>();
                // Only a Gem becomes the treasure; Grenade and Clock are bare tagged colliders.
                template.treasure = pickup;
            }
        }
        // Marked once the set is complete; the tracks in play are its clones.
        Engine.MarkPrefab(track);
        return track;
    }

    static GameObject NewChimney(string name, GameObject track, float y)
    {
        GameObject chimney = New(name, track, 0, y, 0);
        chimney.tag = "Chimney";
        chimney.AddComponent<Collider>();
        return chimney;
    }

    static GameObject New(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        // A local position, so children are placed relative to their track; with no parent it is
        // the world position.
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    static Text NewText(string name, GameObject parent = null, string text = "")
    {
        Text t = New(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button NewButton(string name)
    {
        GameObject g = New(name);
        Button button = g.AddComponent<Button>();
        // The Image on the button's own object is also its image, so the canvas can swap the
        // sprite through the button.
        button.image = g.AddComponent<Image>();
        return button;
    }
}
