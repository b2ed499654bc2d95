using System.IO;
using System.Linq;
using System.Text;
using Player;
using UnityEngine;
using Xunit;

// The engine stand-in is one scene per process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs host scripts, as a user runs examples/Player, and reads the scene afterwards.</summary>
static class Play
{
    static Host host;
    static StringWriter output;

    /// <summary>Starts the player afresh on the script; returns what it printed.</summary>
    public static string Run(string script)
    {
        output = new StringWriter();
        host = new Host(output);
        return Then(script);
    }

    /// <summary>Goes on with more commands in the same run; returns what they printed.</summary>
    public static string Then(string script)
    {
        return Printed(() => host.Run(script));
    }

    /// <summary>Runs one frame in which the test makes a call that a script would make.</summary>
    public static string Frame(System.Action call) => Printed(() => StandIn.Engine.Frame(call));

    static string Printed(System.Action action)
    {
        int start = output.GetStringBuilder().Length;
        action();
        var printed = output.ToString().Substring(start);
        Assert.False(System.Text.RegularExpressions.Regex.IsMatch(printed, "Exception|error"), printed);
        return printed;
    }

    public static GameObject Obj(string path) => Host.Lookup(path);
    public static T Get<T>(string path) => Obj(path).GetComponent<T>();
    public static bool Playing(string path, string clip) => Get<Animation>(path).IsPlaying(clip);
    public static bool Flashing(string path) => Get<HighlightableObject>(path).flashing;
    public static bool Active(string path) => Obj(path).activeInHierarchy;
    public static string Text(string path) => Get<UnityEngine.UI.Text>(path).text;

    /// <summary>"A{0}" from 1 to 3 gives "A1,A2,A3".</summary>
    public static string Names(string format, int from, int to) =>
        string.Join(",", Enumerable.Range(from, to - from + 1).Select(i => string.Format(format, i)));

    /// <summary>One command a number: "click A{0}" from 1 to 2 gives "click A1\nclick A2\n".</summary>
    public static string Lines(string format, int from, int to) =>
        string.Concat(Enumerable.Range(from, to - from + 1).Select(i => string.Format(format, i) + "\n"));

    /// <summary>An object to click: at x y, with a collider and a highlight.</summary>
    public static string Clickable(string path, int x, int y, string collider = "BoxCollider") =>
        $"go {path} {x} {y} 0\nadd {path} {collider}\nadd {path} HighlightableObject\n";

    /// <summary>The machine scene's player, switch dispatch and notice box, with the named switches
    /// placed within reach of the player (under a panel, as colliders in that scene have parents).</summary>
    public static string Machine(params string[] switches)
    {
        var spots = new[] { "1 0 0", "-1 0 0", "0 1 0", "0 -1 0" };
        var s = new StringBuilder(@"
go FPSController 0 0 0
add Switches machineControllerScript
add Switches machineSwitch
set Switches machineSwitch.fpsPos FPSController
add UI machineUI
add UI/TsBox/Text Text
set UI machineUI.clickTsBox UI/TsBox
set UI machineUI.JiaJuJiaoGongBtn UI/JiaJuBtn
");
        for (int i = 0; i < switches.Length; i++)
            s.AppendLine("go Panel/" + switches[i] + " " + spots[i] + "\nadd Panel/" + switches[i] + " BoxCollider");
        if (switches.Length > 0) s.AppendLine("set Switches machineSwitch.switchName " + string.Join(",", switches));
        return s.ToString();
    }
}
