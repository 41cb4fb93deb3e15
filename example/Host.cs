// The example host: does the engine's part for the game's scripts. It loads the menu, then reads
// commands from standard input, one a line, and prints what the screen shows after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    const string Usage = "commands: wait S | tap [Y] | click NAME | touch Gem|Grenade|Clock|Track|Chimney | quit";

    public static void Main()
    {
        Scenes.Register();
        Engine.Load(Constants.SCENE_NAME_MENU);
        Engine.Frame();
        Console.WriteLine(Usage);
        Print(0);
        string line;
        // Input ends at the end of the stream or at a line that is "quit" once trimmed; either way
        // it stops without printing the state again.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line);
        }
    }

    static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.FirstOrDefault();
        float number = 0;
        // Parsed with the invariant culture so "0.5" reads the same on any machine; a number
        // counts only as the second of exactly two words, so "wait 1 2" is rejected.
        bool hasNumber = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        // Taken before the command runs, so Print lists only the sounds this command played.
        int played = Engine.Played.Count;
        if (verb == "wait" && hasNumber)
        {
            Engine.Run(number);
        }
        else if (verb == "tap" && (words.Length == 1 || hasNumber))
        {
            // With no Y the tap lands at half the screen height.
            Engine.Press(hasNumber ? number : Screen.height / 2f);
            Engine.Frame();
        }
        else if (verb == "click" && words.Length == 2)
        {
            Click(words[1]);
        }
        else if (verb == "touch" && words.Length == 2)
        {
            Touch(words[1]);
        }
        else
        {
            // Anything else, including a known verb with the wrong word count, prints the usage
            // and no state.
            Console.WriteLine(Usage);
            return;
        }
        Print(played);
    }

    static void Print(int played)
    {
        foreach (string sound in Engine.Played.Skip(played))
        {
            Console.WriteLine("sound: " + sound);
        }
        Console.WriteLine(State());
    }

    /// <summary>
    /// Calls the public handler with no arguments on the first live script that has it, as a UI
    /// Button's OnClick would, then runs one frame (two when it loads a scene).
    /// </summary>
    public static void Click(string handler)
    {
        foreach (MonoBehaviour script in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()))
        {
            // Type.EmptyTypes matches only a parameterless overload, as OnClick calls it; static
            // and non-public methods are not found.
            MethodInfo method = script.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
            if (method != null)
            {
                try
                {
                    method.Invoke(script, null);
                }
                catch (TargetInvocationException e)
                {
                    // Rethrows the handler's own exception with its stack trace, so callers see it
                    // rather than the reflection wrapper.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                // A scene loaded at the end of this frame starts in the next.
                bool loading = Engine.Loading;
                Engine.Frame();
                if (loading)
                {
                    Engine.Frame();
                }
                // Only the first matching script is invoked, even when others also have the
                // handler.
                return;
            }
        }
        Console.WriteLine("no handler " + handler + " in this scene");
    }

    /// <summary>
    /// Moves the player along z to the next live object with the tag ahead of it and delivers the
    /// contact the engine would, then runs one frame.
    /// </summary>
    public static void Touch(string tag)
    {
        GameObject player = Player();
        // Only objects strictly ahead along z count, nearest first; with no player in the scene
        // every touch reports nothing ahead.
        GameObject target = player == null ? null : Engine.Objects
            .Where(g => g.tag == tag && g.activeInHierarchy && g.transform.position.z > player.transform.position.z)
            .OrderBy(g => g.transform.position.z).FirstOrDefault();
        if (target == null)
        {
            Console.WriteLine("no " + tag + " ahead");
            return;
        }
        Vector3 position = player.transform.position;
        // Only z changes; the player's x and height stay as they were.
        position.z = target.transform.position.z;
        player.transform.position = position;
        // Chimneys are solid and get a collision; the other tags are triggers. A track gets enter
        // and then exit, so the player passes all the way through it.
        if (tag == "Chimney")
        {
            player.SendMessage("OnCollisionEnter", new Collision(target));
        }
        else
        {
            player.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
        }
        if (tag == "Track")
        {
            player.SendMessage("OnTriggerExit", target.GetComponent<Collider>());
        }
        Engine.Frame();
    }

    static GameObject Player() => Engine.Objects.FirstOrDefault(g => g.GetComponent<PlayerController>() != null);

    static string State()
    {
        var s = new System.Text.StringBuilder();
        s.AppendFormat(CultureInfo.InvariantCulture, "[{0}] time {1:F2} timeScale {2}", Engine.SceneName, Time.time, Time.timeScale);
        // Only enabled Text on active objects, so hidden menus and finished animations drop out of
        // the line.
        foreach (Text t in Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t != null && t.enabled))
        {
            s.Append(" | " + t.gameObject.name + "=" + t.text);
        }
        s.AppendLine();
        foreach (Image i in Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Image>()).Where(i => i != null))
        {
            s.Append(i.gameObject.name + (i.sprite != null ? " sprite " + i.sprite.name : " fill " + i.fillAmount.ToString("F2", CultureInfo.InvariantCulture)) + "; ");
        }
        foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy && g.name.StartsWith("crow")))
        {
            s.Append("model " + g.name + "; ");
        }
        foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy && g.name == "explosionEffect"))
        {
            s.Append("effect " + g.name + " " + g.transform.position + "; ");
        }
        s.AppendLine();
        GameObject player = Player();
        if (player != null)
        {
            // Reached only when a player exists; the game scene always builds an object named
            // camera, and First would throw without one.
            GameObject camera = Engine.Objects.First(g => g.name == "camera");
            // Only crazy mode adds a FrostEffect, so in classic the frost value prints empty.
            s.AppendLine("player " + player.transform.position + " velocity " + player.GetComponent<Rigidbody>().velocity
                + " model " + player.GetComponent<PlayerController>().characters.First(c => c.activeSelf).name
                + "; camera " + camera.transform.position + "; frost " + camera.GetComponent<FrostEffect>()?.FrostAmount);
            foreach (TrackTemplate track in Engine.Objects.Select(g => g.GetComponent<TrackTemplate>()).Where(t => t != null))
            {
                s.AppendFormat(CultureInfo.InvariantCulture, "track z {0:F0} y {1:F1} chimneys {2:F1}/{3:F1}; ", track.transform.position.z, track.transform.position.y,
                    track.aboveChimney.transform.position.y, track.belowChimney.transform.position.y);
            }
            s.AppendLine();
        }
        else
        {
            // The menu has no player, so its moving parts are shown instead: the skybox rotation
            // and the orbiting crow.
            s.AppendLine("skybox rotation " + RenderSettings.skybox.GetFloat("_Rotation") + "; orbiting crow " + Engine.Objects.First(g => g.name == "orbitingCrow").transform.position);
        }
        s.Append("banner " + (Advertisement.bannerView.IsShown ? "shown" : "hidden"));
        return s.ToString();
    }
}
