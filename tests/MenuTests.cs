/*
 * Drives the player through Play's script commands and checks either the scene afterwards or what
 * the player printed. Each test starts a fresh host with Run, and Then continues that same run, so
 * objects and timers carry over between the two. The network test is different: it launches the
 * player as its own dotnet process, with http_proxy pointing at a local port, writes commands to
 * its standard input and reads its standard output.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Player;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Menus and scenes.</summary>
public class MenuTests
{
    /// <summary>
    /// The numbers printed after each scene name are positions in this list, so Start is 0, CutTree
    /// is 3, NewMachineContr is 4 and JiaJuJiaGong is 5.
    /// </summary>
    const string Scenes = "scenes Start YuMiaoZaoLin MachineContrScene CutTree NewMachineContr JiaJuJiaGong\n";

    [Fact]
    public void MenuButtonsLoadScenesAndExitQuitsFromStart()
    {
        // Hit01Exit is sent twice. The first is sent while JiaJuJiaGong is loaded and goes back to
        // Start (0). The second is sent from Start and prints [quit]. The MachineContrScene button
        // loads NewMachineContr (4), not the scene of that name.
        var output = Run(Scenes + @"
add Menu StartScene
send Menu SwitchScene CutTree
add Menu QieHuanScene
send Menu MachineContrScene
add Menu YuMianZaoLingUIContr
send Menu ClickJiaJuJiaGong
add Menu UIControl
send Menu Hit01Exit
add Menu UIControl
send Menu Hit01Exit
show Menu");
        // Carriage returns are stripped so the expected text holds whatever line endings the
        // output uses.
        Assert.Equal("[scene] CutTree (3)\n[scene] NewMachineContr (4)\n[scene] JiaJuJiaGong (5)\n[scene] Start (0)\n[quit]\n", output.Replace("\r", ""));
    }

    /// <summary>
    /// The 0.1 second wait lets both components start up before a test sends its first button
    /// press.
    /// </summary>
    const string Keeper = Scenes + @"
add Keeper SwitchSceneInfor
add Menu SwitchScene
wait 0.1
";

    [Fact]
    public void MachineButtonSpawnsThePlayerAtThatMachine()
    {
        // FPSController is created after the button is pressed, and the wait lets the kept spawner
        // move it to the HuJiaoJi spot.
        Run(Keeper + "send Menu SwithcMachineHuJiaoJi\ngo FPSController\nwait 0.1");
        Assert.Equal(new Vector3(14.5f, 0.88f, 17f), Obj("FPSController").transform.position);
    }

    [Fact]
    public void KeptSpawnerPlacesOnceAndACopyFromALaterSceneGoes()
    {
        // The player is moved to 1 1 1 after the first placement and stays there, so the spawner
        // places it only once.
        Run(Keeper + "send Menu SwithcMachineShaGuanJi\ngo FPSController\nwait 0.1\ngo FPSController 1 1 1\nwait 0.1");
        Assert.Equal(new Vector3(1, 1, 1), Obj("FPSController").transform.position);
        // A second SwitchSceneInfor on a new object makes its whole object go, while the static
        // instance stays on Keeper.
        Then("add Copy SwitchSceneInfor\nwait 0.1");
        Assert.Null(Obj("Copy"));
        Assert.True(Obj("Keeper").GetComponent<SwitchSceneInfor>() == SwitchSceneInfor.instance);
    }

    [Fact]
    public void IntroAndHelpPanelsOpenAndShowTheirTexts()
    {
        // Each field is pointed at an object by path. The first send opens the intro panel, and
        // Hit01MuDi fills the intro text.
        Run(@"
add UI UIControl
set UI UIControl.panelXiTongJieShao UI/Intro
set UI UIControl.panelHelp UI/Help
set UI UIControl.textXTJS UI/Intro/Text
set UI UIControl.textHelp UI/Help/Text
send UI HitOpenXTJS
send UI Hit01MuDi");
        Assert.True(Active("UI/Intro") && !Active("UI/Help"));
        Assert.StartsWith("按下鼠标右键", Text("UI/Intro/Text"));
        // Opening help closes the intro panel, and Hit05Version fills the help text.
        Then("send UI HitOpenHelp\nsend UI Hit05Version");
        Assert.True(Active("UI/Help") && !Active("UI/Intro"));
        Assert.StartsWith("桉树人工培育与加工利用综合虚拟仿真实验", Text("UI/Help/Text"));
        Then("send UI HitHelp");
        Assert.False(Active("UI/Help"));
    }

    [Fact]
    public void HoverTipShowsBesideTheButtonAndHidesAfterThreeSeconds()
    {
        // The button sits at 100,200, and the tip is expected at 255,100, which is 155 to the
        // right and 100 lower.
        Run(@"
go Menu/Butn03 100 200 0
add Menu/Butn03 btHelpInformation
set Menu/Butn03 btHelpInformation.btnInformation Tip
set Menu/Butn03 btHelpInformation.btnInformation_Text Tip/Text
wait 0.1
send Butn03 OnPointerEnter");
        Assert.StartsWith("桉树的板材加工步骤", Text("Tip/Text"));
        Assert.Equal(new Vector3(255, 100, 0), Obj("Tip").transform.position);
        // The tip is still shown at 2.9 seconds and hidden by 3.0 seconds after the pointer
        // entered.
        Then("wait 2.9");
        Assert.True(Active("Tip"));
        Then("wait 0.1");
        Assert.False(Active("Tip"));
        // Leaving the button hides the tip at once, without waiting for the timer.
        Then("send Butn03 OnPointerEnter\nsend Butn03 OnPointerExit");
        Assert.False(Active("Tip"));
    }

    [Fact]
    public void FoldOutListsOpenAndFold()
    {
        // The list starts folded with a y scale of 0. It reaches full scale within 0.8 seconds,
        // and a second press folds it back.
        Run(@"
add Menu QieHuanScene
set Menu QieHuanScene.JIaJuJiaoGongLieBiao List
set List Transform.localScale 1,0,1
send Menu JiaJuJiaoGongScene
wait 0.8");
        Assert.Equal(Vector3.one, Obj("List").transform.localScale);
        Then("send Menu JiaJuJiaoGongScene\nwait 0.8");
        Assert.Equal(new Vector3(1, 0, 1), Obj("List").transform.localScale);

        // With the list open, the button below it moves from y 300 to 47, down by 253, and it
        // returns when the list folds. The scale is compared to 3 decimal places.
        Run(Machine() + @"
set UI machineUI.jiaGongLieBiao UI/List
go UI/JiaJuBtn 0 300 0
wait 0.1
send UI BtnMain03
wait 1");
        Assert.Equal(1, Obj("UI/List").transform.localScale.y, 3);
        Assert.Equal(new Vector3(0, 47, 0), Obj("UI/JiaJuBtn").transform.position);
        Then("send UI BtnMain03\nwait 1");
        Assert.Equal(0, Obj("UI/List").transform.localScale.y, 3);
        Assert.Equal(new Vector3(0, 300, 0), Obj("UI/JiaJuBtn").transform.position);
    }

    [Fact]
    public void ExpiryNoticeShowsAndIsSaved()
    {
        // The notice turns the deactivated canvas back on, stores "flase" under "flag" and prints
        // text that contains the current year.
        var output = Run("add Notice PDTimes\nset Notice PDTimes.canvas Canvas\nsend Canvas SetActive false\nwait 0.1");
        Assert.True(Active("Canvas"));
        Assert.Equal("flase", PlayerPrefs.GetString("flag"));
        Assert.Contains(DateTime.Now.Year.ToString(), output);
    }

    /// <summary>Runs the player as its own process with http_proxy pointing at PORT.</summary>
    static string PlayTest2(int port)
    {
        // A separate process is needed so that the proxy variable is in its environment from
        // start-up.
        var start = new ProcessStartInfo("dotnet", typeof(Host).Assembly.Location)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            StandardOutputEncoding = System.Text.Encoding.UTF8,
        };
        start.Environment["http_proxy"] = "http://127.0.0.1:" + port;
        // Both spellings of no_proxy are removed so that loopback requests still go through the
        // proxy.
        start.Environment.Remove("no_proxy");
        start.Environment.Remove("NO_PROXY");
        using var player = Process.Start(start);
        player.StandardInput.Write("add Clock Test2\nwait 0.1\n");
        // Closing standard input ends the script, so ReadToEnd returns once the player exits.
        player.StandardInput.Close();
        var output = player.StandardOutput.ReadToEnd();
        player.WaitForExit();
        return output;
    }

    [Fact]
    public void NetworkTimeComesFromTheTimeServiceOrIsReportedMissing()
    {
        // Port 0 lets the time server pick a free port, and the port it returns is passed to the
        // player.
        var output = PlayTest2(TimeService.TimeServer.Start(0));
        var now = DateTime.Now;
        // The date is built from plain integers, so the expected form has no zero padding, for
        // example 2024年3月5日.
        Assert.Contains(now.Year + "年" + now.Month + "月" + now.Day + "日", output);

        // A free port is taken and then released, so nothing listens on it and the player's
        // request fails with the missing-data message.
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        Assert.Contains("获取不到数据", PlayTest2(port));
    }
}
