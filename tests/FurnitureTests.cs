/*
 * Tests the furniture machine scripts. Switches builds a machine with its animator script and a
 * cross-linked open and close PointSwitch pair. The tests click those switches or send
 * animation-event messages straight to the scripts. They then check clips, flashing, Animator
 * triggers, belt scrollers and particle systems.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The JiaJuJiaGong scene (furniture).</summary>
public class FurnitureTests
{
    /// <summary>A machine with its animator script and its open and close switches.</summary>
    static string Switches(string machine, string script, int y) => $@"
add Furniture/{machine} {script}
add Furniture/{machine} Animator
" + Clickable($"Switches/{machine}_Open", 0, y) + Clickable($"Switches/{machine}_Close", 2, y) + $@"
add {machine}_Open PointSwitch
add {machine}_Close PointSwitch
set {machine}_Open PointSwitch.otherSwitch {machine}_Close
set {machine}_Close PointSwitch.otherSwitch {machine}_Open
add {machine}_Open Animation
add {machine}_Close Animation
";

    /// <summary>
    /// Each machine's switches sit at their own height (0, 3, 6). Open plays its clip and passes
    /// the flash to Close, and Close plays XuanQieClose and passes it back. The machine's Animator
    /// records the triggers Open and then Close.
    /// </summary>
    [Fact]
    public void SwitchesPlayTheirClipPassTheFlashAndTriggerTheMachine()
    {
        var machines = new[] { ("KaiDaLiao", "KaiDaLiaoAnim"), ("GuoJiaoJi", "GuoJiaoJiAnim"), ("FengBianJi", "FengBianJiAnim") };
        Run(string.Concat(machines.Select((m, i) => Switches(m.Item1, m.Item2, 3 * i))) + "wait 0.1");
        foreach (var (machine, _) in machines)
        {
            Assert.True(Flashing(machine + "_Open") && !Flashing(machine + "_Close"));
            Then("click " + machine + "_Open");
            Assert.True(Playing(machine + "_Open", "XuanQieJi_KaiGuan") && Flashing(machine + "_Close") && !Flashing(machine + "_Open"));
            Then("click " + machine + "_Close");
            Assert.True(Playing(machine + "_Close", "XuanQieClose") && Flashing(machine + "_Open"));
            Assert.Equal(new[] { "Open", "Close" }, Get<Animator>("Furniture/" + machine).triggers);
        }
    }

    /// <summary>
    /// After Open and 15 s the triggers read Open, Close, Open. Each further 15 s adds a Close and
    /// an Open, so the list reaches five entries.
    /// </summary>
    [Fact]
    public void HotPressRepeatsItsCycleEveryFifteenSeconds()
    {
        Run(Switches("ReYaJi", "ReYaJiAnim", 0) + "wait 0.1\nclick ReYaJi_Open\nwait 15");
        Assert.Equal(new[] { "Open", "Close", "Open" }, Get<Animator>("Furniture/ReYaJi").triggers);
        Then("wait 15");
        Assert.Equal(5, Get<Animator>("Furniture/ReYaJi").triggers.Count);
    }

    /// <summary>
    /// The event argument picks the stage. Drill event 1 hides the board and event 2 shows it. The
    /// opener's first belt runs at speed -3, the negated 3, and the track runs at 0.5. OpenLiZi_2
    /// plays Sparks3 but not Sparks1. MuBanSecondRound leaves B7 as the last board shown, and
    /// WorkEnd leaves B3.
    /// </summary>
    [Fact]
    public void AnimationEventsMoveBoardsBeltsAndSparks()
    {
        Run(@"
add Drill PaiZuanJiAnim
set Drill PaiZuanJiAnim.muban Drill/Board
add Opener KaiHuaJiAnim
add Opener/In MeshRenderer
add Opener/Track MeshRenderer
set Opener KaiHuaJiAnim.lianTiao_0 Opener/In
set Opener KaiHuaJiAnim.lianTiao_1 Opener/Track
set Opener KaiHuaJiAnim.liZi Opener/Sparks
set Opener/In KaiHuaLiaoTiao.speed 3
add Trimmer QieBianAnimEvent
set Trimmer QieBianAnimEvent.liZiArray " + Names("Trimmer/Sparks{0}", 0, 3) + @"
add Boards AnimContro
set Boards AnimContro.muBanArray " + Names("Boards/B{0}", 0, 19) + @"
wait 0.1
send Drill AnimEvent 1
send Opener LianTiaoOpen_1_1 1
send Opener LianTiaoOpen_2_0 1
send Opener LiZi 1
send Trimmer OpenLiZi_2
send Boards MuBanSecondRound");
        Assert.False(Active("Drill/Board"));
        Assert.True(Get<KaiHuaLiaoTiao>("Opener/In").enabled && Get<KaiHuaLiaoTiao>("Opener/In").speed == -3);
        Assert.Equal(0.5f, Get<KaiHuaLiaoTiao>("Opener/Track").speed);
        Assert.True(Get<ParticleSystem>("Opener/Sparks").isPlaying);
        Assert.True(Get<ParticleSystem>("Trimmer/Sparks3").isPlaying && !Get<ParticleSystem>("Trimmer/Sparks1").isPlaying);
        Assert.True(Active("Boards/B7") && !Active("Boards/B8"));
        Then("send Drill AnimEvent 2\nsend Opener LianTiaoOpen_1_1 2\nsend Opener LiZi 2\nsend Trimmer CloseLiZi_2\nsend Boards WorkEnd");
        Assert.True(Active("Drill/Board") && Active("Boards/B3") && !Active("Boards/B4"));
        Assert.False(Get<KaiHuaLiaoTiao>("Opener/In").enabled || Get<ParticleSystem>("Opener/Sparks").isPlaying || Get<ParticleSystem>("Trimmer/Sparks3").isPlaying);
    }
}
