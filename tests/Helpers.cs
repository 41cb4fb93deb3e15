using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example host's scenes through the engine stand-in. Each test starts clean: the
/// stand-in reset (saved data cleared, time at 0, fixed random seed), the game's statics set, and
/// the menu loaded first, as the host does.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        Scenes.Register();
        PlayerController.currentCharacterIndex = 0;
        MenuSoundController.backgroundSoundStatus = true;
        Load(Constants.SCENE_NAME_MENU);
    }

    protected static void Load(string scene)
    {
        Engine.Load(scene);
        Engine.Frame();
    }

    protected static GameObject Find(string name) => Engine.Objects.First(g => g.name == name);
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
    protected static bool Shown(string name) => Find(name).activeInHierarchy && Find(name).GetComponent<Behaviour>()?.enabled != false;
    protected static GameObject Player => Global.playerController.gameObject;
    protected static bool Banner => Advertisement.bannerView.IsShown;
    protected static int Count(string sound) => Engine.Played.Count(s => s.StartsWith(sound + " "));
    protected static void Click(string handler) => Host.Click(handler);

    protected static void Touch(string tag, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            Host.Touch(tag);
        }
    }
}
