/*
 * Tests for the plywood-line scene. Each test starts from a Machine(...) prefix plus helper
 * strings (Peeler, Machine2, Press, ColdPress). These add a machine script, point its fields at
 * model, switch and belt objects, and wait a tenth of a second. The test then clicks switches and
 * targets or sends the scripts' messages. It checks the model clip, which switch or target
 * flashes, whether belt scrollers are enabled, and the text in UI/TsBox/Text. Later Then steps
 * continue in the same scene, so a test walks one machine through start, refusal and stop in
 * order.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;
using static Play;

/// <summary>The machine scene (plywood line).</summary>
public class MachineTests
{
    /// <summary>
    /// XuanQieJi_1 gets its model and board clips and both switch objects, which serve as clip and
    /// flash targets. It also gets two renderers for the belt scrollers that a run enables.
    /// </summary>
    const string Peeler = @"
add Peeler XuanQieJi_1
set Peeler XuanQieJi_1.xuanQieJi_Anim Peeler/Model
set Peeler XuanQieJi_1.muBan_Anim Peeler/MuBan
set Peeler XuanQieJi_1.xuanQieSwitch_Anim XuanQieJi_KaiGuan
set Peeler XuanQieJi_1.xuanQieSwitch_Close_Anim XuanQieJi_KaiGuan_Close
set Peeler XuanQieJi_1.kaiGuanGl XuanQieJi_KaiGuan
set Peeler XuanQieJi_1.kaiGuanGl_Close XuanQieJi_KaiGuan_Close
add Peeler/Chain MeshRenderer
add Peeler/Panel MeshRenderer
set Peeler XuanQieJi_1.LianTiao Peeler/Chain
set Peeler XuanQieJi_1.newLianLiao Peeler/Panel
wait 0.1
";

    /// <summary>A two-switch machine: NAME_Anim fields are the model clip and the two switch clips.</summary>
    static string Machine2(string type, string obj, string open, string close, string model, string openAnim, string closeAnim) =>
        Machine(open, close) + $@"
add {obj} {type}
set {obj} {type}.{model} {obj}/Model
set {obj} {type}.{openAnim} {open}
set {obj} {type}.{closeAnim} {close}
set {obj} {type}.kaiGuanGl {open}
set {obj} {type}.kaiGuanGl_Close {close}
";

    /// <summary>
    /// With the player left where the prefix puts it, a click on the open switch starts the
    /// peeler's model clip.
    /// </summary>
    [Fact]
    public void SwitchWithinReachRunsItsMachine()
    {
        Run(Machine("XuanQieJi_KaiGuan", "XuanQieJi_KaiGuan_Close") + Peeler + "click XuanQieJi_KaiGuan");
        Assert.True(Playing("Peeler/Model", "XuanQieJi"));
    }

    /// <summary>
    /// Neither clicking an object that is not a switch nor clicking the switch after moving
    /// FPSController to (0, 0, -10) starts the peeler. The distance case leaves its warning in the
    /// hint box, and the output holds no exception.
    /// </summary>
    [Fact]
    public void SwitchOutOfReachOrUnlistedOnlyWarns()
    {
        var output = Run(Machine("XuanQieJi_KaiGuan", "XuanQieJi_KaiGuan_Close") + Peeler + @"
go Panel/Other 0 2 0
add Panel/Other BoxCollider
click Other
go FPSController 0 0 -10
click XuanQieJi_KaiGuan");
        Assert.False(Playing("Peeler/Model", "XuanQieJi"));
        Assert.Equal("对不起，您离开关太远。", Text("UI/TsBox/Text"));
        Assert.DoesNotContain("Exception", output);
        // A hint sent through TsInformationBoxXs hides itself within 2 s.
        Run(Machine() + "send UI TsInformationBoxXs 提示\nwait 2");
        Assert.False(Active("UI/TsBox"));
    }

    /// <summary>
    /// Starting plays the MuBan board clip, enables both belt scrollers and moves the flash to the
    /// close switch. Closing stops the model and the chain belt and moves the flash back.
    /// </summary>
    [Fact]
    public void PeelerRunsAndClosesWithItsBelts()
    {
        Run(Machine("XuanQieJi_KaiGuan", "XuanQieJi_KaiGuan_Close") + Peeler + "click XuanQieJi_KaiGuan");
        Assert.True(Playing("Peeler/MuBan", "MuBan"));
        Assert.True(Get<machineLianTiao>("Peeler/Chain").enabled && Get<NewLianLiao>("Peeler/Panel").enabled);
        Assert.True(Flashing("XuanQieJi_KaiGuan_Close") && !Flashing("XuanQieJi_KaiGuan"));
        Then("click XuanQieJi_KaiGuan_Close");
        Assert.False(Get<Animation>("Peeler/Model").isPlaying || Get<machineLianTiao>("Peeler/Chain").enabled);
        Assert.True(Flashing("XuanQieJi_KaiGuan") && !Flashing("XuanQieJi_KaiGuan_Close"));
    }

    /// <summary>
    /// With only the open switch set up, that switch stops flashing during the run and flashes
    /// again after a second.
    /// </summary>
    [Fact]
    public void PeelerFlashesItsOpenSwitchAgainWhenTheRunEnds()
    {
        Run(Machine("XuanQieJi_KaiGuan") + Peeler + "click XuanQieJi_KaiGuan");
        Assert.False(Flashing("XuanQieJi_KaiGuan"));
        Then("wait 1");
        Assert.True(Flashing("XuanQieJi_KaiGuan"));
    }

    /// <summary>
    /// hongHanJi points at the Dryer object itself. The open and close clicks turn the model clip
    /// and the belt under Dryer on and off together.
    /// </summary>
    [Fact]
    public void DryerRunsItsBeltsUntilStopped()
    {
        Run(Machine2("HongGanJi_1", "Dryer", "HongGanJi_KaiGuan", "HongGanJi_KaiGuan_Close", "hongGanJi_Anim", "hongGanJiSwitch_Anim", "hongGanJiSwitch_Close_Anim") + @"
add Dryer/Belt MeshRenderer
add Dryer/Belt machineLianTiao
set Dryer HongGanJi_1.hongHanJi Dryer
wait 0.1
click HongGanJi_KaiGuan");
        Assert.True(Playing("Dryer/Model", "HongGanJi") && Get<machineLianTiao>("Dryer/Belt").enabled);
        Then("click HongGanJi_KaiGuan_Close");
        Assert.False(Playing("Dryer/Model", "HongGanJi") || Get<machineLianTiao>("Dryer/Belt").enabled);
    }

    /// <summary>
    /// ProtrudeMachine drives a belt nested under its model, and its open switch plays a clip named
    /// XuanQieJi_KaiGuan.
    /// </summary>
    [Fact]
    public void GlueSpreaderSwitchesRunAndStopProtrudeMachine()
    {
        Run(Machine2("ProtrudeMachine", "Glue", "TuJiaoJi_KaiGuan", "TuJiaoJi_KaiGuan_Close", "tuJiaoJi_Anim", "tuJiaoJiSwitch_Anim", "tuJiaoJiSwitch_Close_Anim") + @"
add Glue/Model/Belt MeshRenderer
add Glue/Model/Belt machineLianTiao
wait 0.1
click TuJiaoJi_KaiGuan");
        Assert.True(Playing("Glue/Model", "TuJiaoJi") && Get<machineLianTiao>("Glue/Model/Belt").enabled);
        Assert.True(Playing("TuJiaoJi_KaiGuan", "XuanQieJi_KaiGuan") && Flashing("TuJiaoJi_KaiGuan_Close"));
        Then("click TuJiaoJi_KaiGuan_Close");
        Assert.False(Playing("Glue/Model", "TuJiaoJi") || Get<machineLianTiao>("Glue/Model/Belt").enabled);
        Assert.True(Flashing("TuJiaoJi_KaiGuan"));
    }

    /// <summary>
    /// The flash moves to the close switch on start and back to the open switch on close.
    /// </summary>
    [Fact]
    public void LayUpRunsAndStops()
    {
        Run(Machine2("ZuPeiJi_1", "LayUp", "ZuPeiJi_KaiGuan", "ZuPeiJi_KaiGuan_Close", "zuPeiJi_Anim", "zuPeiJiSwitch_Anim", "zuPeiJiSwitch_Close_Anim") + "wait 0.1\nclick ZuPeiJi_KaiGuan");
        Assert.True(Playing("LayUp/Model", "ZuPeiJi") && Flashing("ZuPeiJi_KaiGuan_Close"));
        Then("click ZuPeiJi_KaiGuan_Close");
        Assert.False(Playing("LayUp/Model", "ZuPeiJi"));
        Assert.True(Flashing("ZuPeiJi_KaiGuan"));
    }

    /// <summary>A hot press with its eight targets BOX/Cube1..8 (in a row above the switches) and eight plates.</summary>
    static string Press(string type, string box, string switchName, string extra = "")
    {
        var s = Machine(switchName) + $"add Press {type}\n";
        // The targets lie in a row at height 10, from Cube1 at x 2 to Cube8 at x 16.
        for (int i = 1; i <= 8; i++) s += Clickable($"{box}/Cube{i}", i * 2, 10);
        // tsTuBanArray lists the clickable cubes and tuBanArray the plates they reveal, index for
        // index. extra goes in before the wait, so clock and panel fields are set along with the
        // others.
        return s + $@"set Press {type}.tsTuBanArray {Names(box + "/Cube{0}", 1, 8)}
set Press {type}.tuBanArray {Names("Plates/P{0}", 1, 8)}
set Press {type}.reYaJi_Anim Press/Model
set Press {type}.reYaJiSwitch_Anim {switchName}
set Press {type}.kaiGuan {switchName}
{extra}
wait 0.1
";
    }

    /// <summary>
    /// Returns one click line per cube from Cube1 to Cube{count}; the default of 8 covers every
    /// target that Press builds.
    /// </summary>
    static string LoadPlates(string box, int count = 8)
    {
        return Lines("click " + box + "/Cube{0}", 1, count);
    }

    /// <summary>
    /// Loading all eight shows Plates/P8, plays MuBan8 and flashes the switch. The switch then
    /// plays YaXia and stops flashing.
    /// </summary>
    [Fact]
    public void HotPressPressesAfterEightPlates()
    {
        Run(Press("PressMachineOne", "Box1Zu", "ReYaJi_1_1_KaiGuan") + LoadPlates("Box1Zu"));
        Assert.True(Active("Plates/P8") && Playing("Press/Model", "MuBan8") && Flashing("ReYaJi_1_1_KaiGuan"));
        Then("click ReYaJi_1_1_KaiGuan");
        Assert.True(Playing("Press/Model", "YaXia"));
        Assert.False(Flashing("ReYaJi_1_1_KaiGuan"));
    }

    /// <summary>
    /// Cube2 clicked before Cube1 is ignored, so only P1 shows, the switch does nothing and Cube2
    /// stays the flashing target. Once all are loaded, a second switch click a second after the
    /// first leaves YaXia not playing.
    /// </summary>
    [Fact]
    public void HotPressTakesPlatesInOrderAndPressesOnce()
    {
        Run(Press("PressMachineOne", "Box1Zu", "ReYaJi_1_1_KaiGuan") + "click Box1Zu/Cube2\nclick Box1Zu/Cube1\nclick ReYaJi_1_1_KaiGuan");
        Assert.True(Active("Plates/P1"));
        Assert.False(Active("Plates/P2") || Playing("Press/Model", "YaXia"));
        Assert.True(Flashing("Box1Zu/Cube2") && !Flashing("Box1Zu/Cube1"));
        Then(Lines("click Box1Zu/Cube{0}", 2, 8) + "click ReYaJi_1_1_KaiGuan\nwait 1\nclick ReYaJi_1_1_KaiGuan");
        Assert.False(Playing("Press/Model", "YaXia"));
    }

    /// <summary>
    /// Ten seconds after the press starts, ClockCam and Info show, StartClock is set and Info/Image
    /// takes the sprite reya. DiaoYongReYa1, sent to the model 15 s later, hides both and plays
    /// FanKai.
    /// </summary>
    [Fact]
    public void ClockPressOpensItsClockAndTheAnimationEventOpensIt()
    {
        Run(Press("PressMachineOneClock", "Box2Zu", "ReYaJi_1_2_KaiGuan", @"
set Press PressMachineOneClock.ClockCam ClockCam
add ClockCam/Clock Animator
set Press PressMachineOneClock.zhishidian Info
set Press PressMachineOneClock.zhishidian_Image Info/Image
set Press PressMachineOneClock.zhishidian_Sprite reya
send ClockCam SetActive false
send Info SetActive false
add Press/Model ClockContr") + LoadPlates("Box2Zu") + "click ReYaJi_1_2_KaiGuan\nwait 10");
        Assert.True(Active("ClockCam") && Active("Info") && Get<Animator>("ClockCam/Clock").GetBool("StartClock"));
        Assert.Equal("reya", Get<UnityEngine.UI.Image>("Info/Image").sprite.name);
        Then("wait 15\nsend Press/Model DiaoYongReYa1");
        Assert.False(Active("ClockCam") || Active("Info"));
        Assert.True(Playing("Press/Model", "FanKai"));
    }

    /// <summary>
    /// From the switch click, XiaYa plays at once. By 1 s Info shows and Cube1 is hidden, Info is
    /// gone by 10 s, and FanKai plays by 20 s. ResetMachine lets the eight cubes load and press
    /// again.
    /// </summary>
    [Fact]
    public void SecondHotPressShowsItsPanelThenOpens()
    {
        Run(Press("PressMachineTwo", "Box_2_2_1Zu", "ReYaJi_2_1_KaiGuan", @"
set Press PressMachineTwo.zhishidian Info
set Press PressMachineTwo.zhishidian_Image Info/Image
send Info SetActive false") + LoadPlates("Box_2_2_1Zu") + "click ReYaJi_2_1_KaiGuan");
        Assert.True(Playing("Press/Model", "XiaYa"));
        Then("wait 1");
        Assert.True(Active("Info"));
        Assert.False(Active("Box_2_2_1Zu/Cube1"));
        Then("wait 9");
        Assert.False(Active("Info"));
        Then("wait 10");
        Assert.True(Playing("Press/Model", "FanKai"));
        Then("send Press ResetMachine\n" + LoadPlates("Box_2_2_1Zu") + "click ReYaJi_2_1_KaiGuan");
        Assert.True(Active("Plates/P8") && Playing("Press/Model", "XiaYa"));
    }

    /// <summary>
    /// The belt scroller starts disabled and follows the open and close clicks.
    /// </summary>
    [Fact]
    public void SanderRunsAndCloses()
    {
        Run(Machine2("ShaGuangJi_1", "Sander", "ShaGuangJi_KaiGuan", "ShaGuangJi_KaiGuan_Close", "shaGuangJi_Anim", "shaGuangJiSwitch_Anim", "shaGuangJiSwitch_Close_Anim") + @"
add Sander/Belt MeshRenderer
add Sander/Belt machineLianTiao
set Sander ShaGuangJi_1.shaGuangJi_Obj Sander
wait 0.1");
        Assert.False(Get<machineLianTiao>("Sander/Belt").enabled);
        Then("click ShaGuangJi_KaiGuan");
        Assert.True(Playing("Sander/Model", "ShaGuangJi") && Get<machineLianTiao>("Sander/Belt").enabled);
        Then("click ShaGuangJi_KaiGuan_Close");
        Assert.False(Playing("Sander/Model", "ShaGuangJi") || Get<machineLianTiao>("Sander/Belt").enabled);
        Assert.True(Flashing("ShaGuangJi_KaiGuan"));
    }

    /// <summary>
    /// Four boards, LY_MuBan02..05, sit at x 0, 2, 4, 6 and height 10 with MeshColliders.
    /// muBanArray lists them in the order they must be clicked.
    /// </summary>
    static string ColdPress(string type, string parent, string switchName) =>
        Machine(switchName) + $@"
add Press {type}
set Press {type}.lengYaJi_Anim Press/Model
set Press {type}.lengYaJiSwitch_Anim {switchName}
set Press {type}.kaiGuanGl {switchName}
{Clickable(parent + "/LY_MuBan02", 0, 10, "MeshCollider")}{Clickable(parent + "/LY_MuBan03", 2, 10, "MeshCollider")}
{Clickable(parent + "/LY_MuBan04", 4, 10, "MeshCollider")}{Clickable(parent + "/LY_MuBan05", 6, 10, "MeshCollider")}
set Press {type}.muBanArray {Names(parent + "/LY_MuBan0{0}", 2, 5)}
wait 0.1
";

    /// <summary>
    /// Clicking LY_MuBan03 first loads nothing, so the switch is ignored. After 02..05 in order the
    /// press runs. After 15 s the model is back at StartState with LY_MuBan02 flashing, and the
    /// four boards are needed again.
    /// </summary>
    [Fact]
    public void ColdPressRunsAfterFourBoardsAndResets()
    {
        Run(ColdPress("LengYaJi_1", "Ani@LengYa_1", "LengYaJi_KaiGuan_1") + "click LY_MuBan03\nclick LengYaJi_KaiGuan_1");
        Assert.False(Playing("Press/Model", "LengYaJi"));
        Then(Lines("click LY_MuBan0{0}", 2, 5) + "click LengYaJi_KaiGuan_1");
        Assert.True(Playing("Press/Model", "LengYaJi"));
        Then("wait 15");
        Assert.True(Playing("Press/Model", "StartState") && Flashing("LY_MuBan02") && !Flashing("LengYaJi_KaiGuan_1"));
        Then("click LengYaJi_KaiGuan_1");
        Assert.False(Playing("Press/Model", "LengYaJi"));
        Then(Lines("click LY_MuBan0{0}", 2, 5) + "click LengYaJi_KaiGuan_1");
        Assert.True(Playing("Press/Model", "LengYaJi"));
    }

    /// <summary>
    /// LengYaJiContr ignores the switch until all four boards are clicked, and ResetLengYaJi clears
    /// that load.
    /// </summary>
    [Fact]
    public void OtherColdPressesFollowTheirOwnRules()
    {
        Run(ColdPress("LengYaJiContr", "Ani@LengYa", "LengYaJi_KaiGuan") + "click LengYaJi_KaiGuan");
        Assert.False(Playing("Press/Model", "LengYaJi"));
        Then(Lines("click LY_MuBan0{0}", 2, 5) + "click LengYaJi_KaiGuan");
        Assert.True(Playing("Press/Model", "LengYaJi"));
        Then("send Press ResetLengYaJi\nclick LengYaJi_KaiGuan");
        Assert.False(Playing("Press/Model", "LengYaJi"));

        // LengYaJi_2 needs no boards. Its switch alone shows Info by 6.5 s, and by 15 s the model
        // is at StartState with Info hidden.
        Run(Machine("LengYaJi_KaiGuan_2") + @"
add Press LengYaJi_2
set Press LengYaJi_2.lengYaJi_Anim Press/Model
set Press LengYaJi_2.lengYaJiSwitch_Anim LengYaJi_KaiGuan_2
set Press LengYaJi_2.kaiGuanGl LengYaJi_KaiGuan_2
set Press LengYaJi_2.zhishidian Info
set Press LengYaJi_2.zhishidian_Image Info/Image
set Press LengYaJi_2.zhishidian_Sprite lengya
send Info SetActive false
wait 0.1
click LengYaJi_KaiGuan_2
wait 6.5");
        Assert.True(Active("Info"));
        Then("wait 8.5");
        Assert.True(Playing("Press/Model", "StartState") && !Active("Info"));
    }

    /// <summary>
    /// QieBianJi_1 sets the Animator bools QieBianJi_Run and QieBianJi_Close, each clearing the
    /// other, and the belt follows Run. Its close switch field is named
    /// shaGuangJiSwitch_Close_Anim.
    /// </summary>
    [Fact]
    public void EdgeTrimmerSetsItsAnimatorFlags()
    {
        Run(Machine2("QieBianJi_1", "Trimmer", "QieBianJi_KaiGuan", "QieBianJi_KaiGuan_Close", "qieBianJi_Anim", "qieBianJiSwitch_Anim", "shaGuangJiSwitch_Close_Anim") + @"
add Trimmer/Belt MeshRenderer
set Trimmer QieBianJi_1.chainAnimArray Trimmer/Belt
wait 0.1
click QieBianJi_KaiGuan");
        var animator = Get<Animator>("Trimmer/Model");
        Assert.True(animator.GetBool("QieBianJi_Run") && !animator.GetBool("QieBianJi_Close") && Get<machineLianTiao>("Trimmer/Belt").enabled);
        Then("click QieBianJi_KaiGuan_Close");
        Assert.True(animator.GetBool("QieBianJi_Close") && !animator.GetBool("QieBianJi_Run") && !Get<machineLianTiao>("Trimmer/Belt").enabled);
    }

    /// <summary>
    /// The close switch name TieMianJii_KaiGuan_Close, with its doubled i, is used the same way in
    /// the setup and in the click.
    /// </summary>
    [Fact]
    public void VeneerPressRunsAndStops()
    {
        Run(Machine2("TieMianJi", "Veneer", "TieMianJi_KaiGuan", "TieMianJii_KaiGuan_Close", "tieMianJi_Anim", "tieMianJiSwitch_Anim", "tieMianJiSwitch_Close_Anim") + "wait 0.1\nclick TieMianJi_KaiGuan");
        Assert.True(Playing("Veneer/Model", "TieMianJi"));
        Then("click TieMianJii_KaiGuan_Close");
        Assert.False(Playing("Veneer/Model", "TieMianJi"));
    }

    /// <summary>
    /// BtnMain03_02 moves FPSController to (16, 0.35, -15) and folds the list to zero height. It
    /// puts honggan, the second name in ZhiShiDianImage, on the image and disables the controller.
    /// ZhiShiDianTsKuangClose enables it again and hides the panel.
    /// </summary>
    [Fact]
    public void ListEntryTeleportsAndFreezesThePlayerUntilThePanelCloses()
    {
        Run(Machine() + @"
set UI machineUI.fPSController FPSController
set UI machineUI.jiaGongLieBiao UI/List
set UI machineUI.zhiShiDian UI/Knowledge
set UI machineUI.ZhiShiDian UI/Knowledge/Image
set UI machineUI.ZhiShiDianImage xuanqie,honggan
set UI machineUI.zhiShiDian_Scrollbar UI/Knowledge/Scrollbar
set UI machineUI.personContr FPSController
send UI/Knowledge SetActive false
send UI BtnMain03_02
wait 1");
        Assert.Equal(new Vector3(16, 0.35f, -15), Obj("FPSController").transform.position);
        Assert.Equal(0, Obj("UI/List").transform.localScale.y, 3);
        Assert.Equal("honggan", Get<UnityEngine.UI.Image>("UI/Knowledge/Image").sprite.name);
        Assert.False(Get<RigidbodyFirstPersonController>("FPSController").enabled);
        Then("send UI ZhiShiDianTsKuangClose");
        Assert.True(Get<RigidbodyFirstPersonController>("FPSController").enabled);
        Assert.False(Active("UI/Knowledge"));
    }

    [Fact]
    public void WalkingIntoTheColdPressPlaysItOnceEveryFifteenSeconds()
    {
        // enter moves the player out to x 5 and back into the trigger at x 0, with a tenth of a
        // second after each move, so each use is a fresh entry.
        const string enter = "go RigidBodyFPSController 5 0 10\nwait 0.1\ngo RigidBodyFPSController 0 0 10\nwait 0.1\n";
        Run(@"
go Press/Trigger 0 0 10
add Press/Trigger BoxCollider
set Press/Trigger BoxCollider.isTrigger true
add Press/Trigger TriggerPerson
set Press/Trigger TriggerPerson.lengYaJi Press/Model
go RigidBodyFPSController 5 0 10
add RigidBodyFPSController CapsuleCollider
go Visitor 0.5 0 10
add Visitor CapsuleCollider
wait 0.1
");
        // Visitor stands inside the trigger from the start yet starts nothing.
        Assert.False(Get<Animation>("Press/Model").isPlaying);
        Then(enter);
        Assert.True(Playing("Press/Model", "LengYaJi"));
        // Re-entering about 2 s after the first entry does not replay the clip. An entry about
        // 15.6 s after the first does replay it, and 15.5 s later the clip has stopped.
        Then("wait 2\n" + enter);
        Assert.False(Playing("Press/Model", "LengYaJi"));
        Then("wait 13\n" + enter);
        Assert.True(Playing("Press/Model", "LengYaJi"));
        Then("wait 15.5");
        Assert.False(Playing("Press/Model", "LengYaJi"));
    }

    /// <summary>
    /// Each offset grows with Time.time along its own axis and sign. machineLianTiao moves on x at
    /// speed 2, so at t = 1.5 its offset is (3, 0). NewLianLiao moves on y, KaiHuaLiaoTiao and
    /// YouJv_LianTiaoScr on x, and JiaoUv on negative y.
    /// </summary>
    [Fact]
    public void BeltsScrollTheirTexturesWithTime()
    {
        Run(@"
add Belts/A machineLianTiao
add Belts/A MeshRenderer
set Belts/A machineLianTiao.speed 2
add Belts/B NewLianLiao
add Belts/B MeshRenderer
add Belts/C KaiHuaLiaoTiao
add Belts/C MeshRenderer
add Belts/D JiaoUv
add Belts/D MeshRenderer
add Belts/E YouJv_LianTiaoScr
add Belts/E MeshRenderer
wait 1");
        Vector2 Offset(string path) => Get<Renderer>(path).material.mainTextureOffset;
        float t = Time.time;
        Assert.Equal((2 * t, 0f), (Offset("Belts/A").x, Offset("Belts/A").y));
        Assert.Equal((0f, t), (Offset("Belts/B").x, Offset("Belts/B").y));
        Assert.Equal((t, 0f), (Offset("Belts/C").x, Offset("Belts/C").y));
        Assert.Equal((0f, -t), (Offset("Belts/D").x, Offset("Belts/D").y));
        Assert.Equal((t, 0f), (Offset("Belts/E").x, Offset("Belts/E").y));
    }

    /// <summary>
    /// The first log click mounts Loader/Log and hides that log. A second log click is refused with
    /// the hint and that log stays. The next run plays the model and enables the belts, and
    /// XuanQieJiStop disables both.
    /// </summary>
    [Fact]
    public void PeelerLoaderTakesOneLogPerRun()
    {
        Run(Machine() + @"
add Loader XuanQieJiContr
set Loader XuanQieJiContr.xuanQieJi_Anim Loader/Model
set Loader XuanQieJiContr.xuanQieSwitch_Anim Loader/Switch
set Loader XuanQieJiContr.kaiGuanGl Loader/Switch
add Loader/Chain0 MeshRenderer
add Loader/Chain1 MeshRenderer
set Loader XuanQieJiContr.chainAnimArray Loader/Chain0,Loader/Chain1
set Loader XuanQieJiContr.yuanMu Loader/Log
" + Clickable("Logs/XQJ_YuanMu1", 0, 10) + Clickable("Logs/XQJ_YuanMu2", 2, 10) + @"
set Loader XuanQieJiContr.yuanMuArray Logs/XQJ_YuanMu1,Logs/XQJ_YuanMu2
send Loader/Log SetActive false
wait 0.1
send Loader XuanQieJiRun
click XQJ_YuanMu1
click XQJ_YuanMu2");
        Assert.Equal("旋切机上已有圆木段，请勿在点击圆木段。", Text("UI/TsBox/Text"));
        Assert.True(Active("Loader/Log") && !Active("XQJ_YuanMu1") && Active("XQJ_YuanMu2") && Flashing("Loader/Switch"));
        Then("send Loader XuanQieJiRun");
        Assert.True(Playing("Loader/Model", "XuanQieJi") && Get<machineLianTiao>("Loader/Chain1").enabled);
        Then("wait 1\nsend Loader XuanQieJiStop");
        Assert.False(Get<machineLianTiao>("Loader/Chain0").enabled || Get<machineLianTiao>("Loader/Chain1").enabled);
    }

    /// <summary>
    /// Running with no board taken only sets the hint. TuJiao_MuBan02 clicked first stays in place
    /// and TuJiao_MuBan01 is taken, so the run plays TuJiaoJi with JiaoUv on.
    /// </summary>
    [Fact]
    public void GlueLoaderAndPressLoaderGateTheirSwitches()
    {
        Run(Machine() + @"
add Glue TuJiaoJiContr
set Glue TuJiaoJiContr.tuJiaoJi_Anim Glue/Model
set Glue TuJiaoJiContr.tuJiaoJiSwitch_Anim Glue/Switch
set Glue TuJiaoJiContr.kaiGuanGl Glue/Switch
add Glue/Chain MeshRenderer
add Glue/Glue MeshRenderer
set Glue TuJiaoJiContr.chainAnimArray Glue/Chain
set Glue TuJiaoJiContr.chainAnimJiaoUv Glue/Glue
set Glue TuJiaoJiContr.muBan Glue/Board
set Glue TuJiaoJiContr.muBan01 Glue/Board01
" + Clickable("Boards/TuJiao_MuBan01", 0, 10) + Clickable("Boards/TuJiao_MuBan02", 2, 10) + @"
set Glue TuJiaoJiContr.muBanBoxArray Boards/TuJiao_MuBan01,Boards/TuJiao_MuBan02
wait 0.1
send Glue TuJiaoJiRun");
        Assert.Equal("请先拾取红色闪烁的木板后再开机", Text("UI/TsBox/Text"));
        Then("click TuJiao_MuBan02\nclick TuJiao_MuBan01\nsend Glue TuJiaoJiRun");
        Assert.True(Playing("Glue/Model", "TuJiaoJi") && Get<JiaoUv>("Glue/Glue").enabled && Active("TuJiao_MuBan02"));

        // ReYaJiContr likewise refuses to run until trays RY_TuoPan_05..09 are clicked, which
        // shows plates up to P9.
        Run(Machine() + @"
add Press ReYaJiContr
set Press ReYaJiContr.reYaJi_Anim Press/Model
set Press ReYaJiContr.reYaJiSwitch_Anim Press/Switch
set Press ReYaJiContr.kaiGuan Press/Switch
set Press ReYaJiContr.fengShan_Anim Press/Fan
set Press ReYaJiContr.tuBanArray " + Names("Plates/P{0}", 5, 9) + @"
set Press ReYaJiContr.tsTuBanArray " + Names("Trays/RY_TuoPan_0{0}", 5, 9) + "\n"
            + Clickable("Trays/RY_TuoPan_05", 5, 10) + Clickable("Trays/RY_TuoPan_06", 6, 10) + Clickable("Trays/RY_TuoPan_07", 7, 10)
            + Clickable("Trays/RY_TuoPan_08", 8, 10) + Clickable("Trays/RY_TuoPan_09", 9, 10) + @"
wait 0.1
send Press ReYaJiRun");
        Assert.Equal("请加载木板后再操作，点击红色闪烁区域", Text("UI/TsBox/Text"));
        Then(Lines("click RY_TuoPan_0{0}", 5, 9) + "send Press ReYaJiRun");
        Assert.True(Playing("Press/Model", "ReYaJi") && Active("Plates/P9"));
    }

    [Fact]
    public void SingleControllersRunFromTheirButtons()
    {
        var scene = Machine();
        // Field names come from the clip name with its first letter lowered: HongGanJi gives
        // hongGanJi_Anim and hongGanJiSwitch_Anim.
        foreach (var (type, run, clip) in new[] { ("HongGanJiContr", "HongGanJiRun", "HongGanJi"), ("ZuPeiJiContr", "ZuPeiJiRun", "ZuPeiJi"), ("ShaGuangJiContr", "ShaGuangJiRun", "ShaGuangJi") })
            scene += $@"
add {type} {type}
set {type} {type}.{char.ToLower(clip[0]) + clip.Substring(1)}_Anim {type}/Model
set {type} {type}.kaiGuanGl {type}/Open
set {type} {type}.kaiGuanGl_Close {type}/Close
set {type} {type}.{char.ToLower(clip[0]) + clip.Substring(1)}Switch_Anim {type}/Open
set {type} {type}.chainAnimArray {type}/Belt
add {type}/Belt MeshRenderer
";
        // QieBianJiContr, whose close field is shaGuangJiSwitch_Close_Anim, and the close clips of
        // ZuPeiJiContr and ShaGuangJiContr are set outside the loop.
        Run(scene + @"
set ShaGuangJiContr ShaGuangJiContr.shaGuangJi_Obj ShaGuangJiContr
add QieBianJiContr QieBianJiContr
set QieBianJiContr QieBianJiContr.qieBianJi_Anim QieBianJiContr/Model
set QieBianJiContr QieBianJiContr.qieBianJiSwitch_Anim QieBianJiContr/Open
set QieBianJiContr QieBianJiContr.kaiGuanGl QieBianJiContr/Open
set QieBianJiContr QieBianJiContr.kaiGuanGl_Close QieBianJiContr/Close
set QieBianJiContr QieBianJiContr.chainAnimArray QieBianJiContr/Belt
set QieBianJiContr QieBianJiContr.shaGuangJiSwitch_Close_Anim QieBianJiContr/Close
set ZuPeiJiContr ZuPeiJiContr.zuPeiJiSwitch_Close_Anim ZuPeiJiContr/Close
set ShaGuangJiContr ShaGuangJiContr.shaGuangJiSwitch_Close_Anim ShaGuangJiContr/Close
add QieBianJiContr/Belt MeshRenderer
wait 0.1
send HongGanJiContr HongGanJiRun
send ZuPeiJiContr ZuPeiJiRun
send ShaGuangJiContr ShaGuangJiRun
send QieBianJiContr QieBianJiRun");
        // Each Run message plays its machine's clip; for QieBianJiContr it sets the Run bool and
        // its belt instead.
        Assert.True(Playing("HongGanJiContr/Model", "HongGanJi") && Playing("ZuPeiJiContr/Model", "ZuPeiJi") && Playing("ShaGuangJiContr/Model", "ShaGuangJi"));
        Assert.True(Get<Animator>("QieBianJiContr/Model").GetBool("QieBianJi_Run") && Get<machineLianTiao>("QieBianJiContr/Belt").enabled);
        Assert.True(Get<machineLianTiao>("HongGanJiContr/Belt").enabled && Flashing("ZuPeiJiContr/Close"));
        // Each controller's own stop message disables its belt.
        Then("send ZuPeiJiContr ZuPeiJiMachineStop\nsend ShaGuangJiContr ShaGuangJiClose\nsend QieBianJiContr QieBianJiClose");
        foreach (var type in new[] { "ZuPeiJiContr", "ShaGuangJiContr", "QieBianJiContr" })
            Assert.False(Get<machineLianTiao>(type + "/Belt").enabled, type);
    }

    /// <summary>
    /// HongGanJiStop sent right after the run leaves the dryer running, so a second run is refused
    /// and the belt stays on. A second later Stop works and the open switch flashes.
    /// HongGanJiMachineStop also ends a run. The close field is spelled hongGanJiSwitch_Colse_Anim.
    /// </summary>
    [Fact]
    public void SingleControllersRefuseASecondStartUntilStopped()
    {
        var scene = Machine() + @"
add Dryer HongGanJiContr
set Dryer HongGanJiContr.hongGanJi_Anim Dryer/Model
set Dryer HongGanJiContr.hongGanJiSwitch_Anim Dryer/Open
set Dryer HongGanJiContr.kaiGuanGl Dryer/Open
set Dryer HongGanJiContr.kaiGuanGl_Close Dryer/Close
set Dryer HongGanJiContr.chainAnimArray Dryer/Belt
set Dryer HongGanJiContr.hongGanJiSwitch_Colse_Anim Dryer/Close
add Dryer/Belt MeshRenderer
wait 0.1
send Dryer HongGanJiRun
send Dryer HongGanJiStop
send Dryer HongGanJiRun";
        Run(scene);
        Assert.Equal("烘干机已经在工作中", Text("UI/TsBox/Text"));
        Assert.True(Get<machineLianTiao>("Dryer/Belt").enabled);
        Then("wait 1\nsend Dryer HongGanJiStop");
        Assert.False(Get<machineLianTiao>("Dryer/Belt").enabled);
        Assert.True(Flashing("Dryer/Open"));
        Then("send Dryer HongGanJiRun\nsend Dryer HongGanJiMachineStop");
        Assert.False(Get<machineLianTiao>("Dryer/Belt").enabled);
        Then("send Dryer HongGanJiRun");
        Assert.True(Playing("Dryer/Model", "HongGanJi"));
    }
}
