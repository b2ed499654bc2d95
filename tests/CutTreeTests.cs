/*
 * Tests for the felling scene. Each one builds its scene from a text script (go, add, set, send,
 * click, wait) and then checks which objects are active, which clips play, the cursor and the hint
 * text. Tour and Felling are script prefixes that later strings extend. Run starts a test from a
 * script and Then continues in the same scene, so each assertion sees the state left by the steps
 * before it. Exercise sets up CutTree_x separately.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The CutTree scene (felling).</summary>
public class CutTreeTests
{
    /// <summary>
    /// The scenes line lists CutTree first and MachineContrScene second, so loading the latter
    /// prints index 1, as the machine-menu test expects.
    /// </summary>
    const string Tour = @"
scenes CutTree MachineContrScene
add Tour PersionRoaming
set Tour PersionRoaming.FPSController00 FPSController00
set Tour PersionRoaming.FPSController01 FPSController01
set Tour PersionRoaming.manYouCamra TourCamera
";

    /// <summary>MenuControl with the scene parts it reaches: the tour, the hint box, the kept spawner,
    /// the chainsaw and tape (hitCutTree), the tree, its six branches and nine logs.</summary>
    static readonly string Felling = Tour + @"
add Infor SwitchSceneInfor
add Hint ProInformation
set Hint ProInformation.clickTsBox Hint/Box
add Hint/Box/Text Text
send Hint/Box SetActive false
add Cut hitCutTree
set Cut hitCutTree.YouJu YouJu
set Cut hitCutTree.treeCaiFa_Anim Tree
set Cut hitCutTree.McTools_Anim Tape
set Cut hitCutTree.btnMc UI/BtnMc
add Menu MenuControl
set Menu MenuControl.btnMain01 UI/Main01
set Menu MenuControl.btnMain02 UI/Main02
set Menu MenuControl.FPSController00 FPSController00
set Menu MenuControl.FPSController01 FPSController01
set Menu MenuControl.manYouCamra TourCamera
set Menu MenuControl.youJv_img UI/YouJvImg
set Menu MenuControl.mc_img UI/McImg
set Menu MenuControl.btnYouJv UI/BtnYouJv
set Menu MenuControl.btnMc UI/BtnMc
send UI/BtnMc SetActive false
send YouJu SetActive false
go Tree 0 3 0
add Tree BoxCollider
" + Lines("go quzhi{0} {0} 6 0\nadd quzhi{0} BoxCollider", 1, 6) + Lines("go muduan{0} {0} 9 0\nadd muduan{0} BoxCollider", 1, 9) + "wait 0.1\n";

    /// <summary>
    /// After 0.2 s neither player is active and the camera's z is 0.7071, the z part of a move of
    /// length 1 along the diagonal toward NewPos (2,0,2). Half a second later FPSController00 is
    /// on, the camera is off and back at the origin, and flag is false.
    /// </summary>
    [Fact]
    public void TourMovesTheCameraThenHandsOverToThePlayer()
    {
        Run(Tour + "set Tour PersionRoaming.NewPos 2,0,2\nadd FPSController00 CharacterController\nwait 0.2");
        Assert.False(Active("FPSController00") || Active("FPSController01"));
        Assert.Equal(0.7071f, Obj("TourCamera").transform.position.z, 3);
        Then("wait 0.5");
        Assert.True(Active("FPSController00") && !Active("TourCamera"));
        Assert.Equal(Vector3.zero, Obj("TourCamera").transform.position);
        Assert.False(Get<PersionRoaming>("Tour").flag);
    }

    /// <summary>
    /// Main02 swaps the tour camera for FPSController01 and shows only the saw button. It also
    /// opens the hint box with the expected word, and the box closes by itself within 2 s.
    /// </summary>
    [Fact]
    public void FellingMenuHandsOverToTheFellingPlayerAndShowsTheHint()
    {
        Run(Felling + "send Menu Main02");
        Assert.True(Active("FPSController01") && !Active("FPSController00") && !Active("TourCamera"));
        Assert.True(Active("UI/BtnYouJv") && !Active("UI/BtnMc"));
        Assert.True(Active("Hint/Box"));
        Assert.Contains("油锯", Text("Hint/Box/Text"));
        Then("wait 2");
        Assert.False(Active("Hint/Box"));
    }

    /// <summary>
    /// Main03 unfolds UI/Main02 to full height within 0.8 s and sets
    /// SwitchSceneInfor.instance.flag. After S11 and a Main03 the menu is still shown, and the
    /// following Main03 folds it to zero height. With YouJu active, S35 records reYaJi and loads
    /// scene 1.
    /// </summary>
    [Fact]
    public void MachineMenuUnfoldsAndFoldsAndItsButtonsLoadTheMachineScene()
    {
        Run(Felling);
        Assert.False(Active("UI/Main02") || Active("UI/BtnYouJv"));
        Then("send Menu Main03\nwait 0.8");
        Assert.Equal(1, Obj("UI/Main02").transform.localScale.y, 3);
        Assert.True(SwitchSceneInfor.instance.flag && Active("UI/Main02"));
        Then("send Menu S11\nsend Menu Main03\nwait 0.8");
        Assert.True(Active("UI/Main02"));
        Then("send Menu Main03\nwait 0.8");
        Assert.Equal(0, Obj("UI/Main02").transform.localScale.y, 3);
        var output = Then("send YouJu SetActive true\nsend Menu S35");
        Assert.Equal(PersonPos.reYaJi, SwitchSceneInfor.personPos);
        Assert.Contains("[scene] MachineContrScene (1)", output);
    }

    /// <summary>
    /// S38 picks the saw, so YouJvImg follows the mouse at (100, -1, 0) and the cursor hides.
    /// Felling gives the cursor back, so the saw is picked again for each of the six branches.
    /// After the measure (S39 and a tree click), a log click with the saw plays that log's clip.
    /// </summary>
    [Fact]
    public void ChainsawFellsDebranchesAndBucksAroundTheTapeMeasure()
    {
        Run(Felling + "send Menu Main02\nsend Menu S38\nwait 0.1");
        Assert.True(Active("UI/YouJvImg") && !Cursor.visible);
        Assert.Equal(new Vector3(100, -1, 0), Obj("UI/YouJvImg").transform.position - Input.mousePosition);
        Then("click Tree\nwait 0.1");
        Assert.True(Playing("Tree", "TreeCutDown") && Active("YouJu"));
        Assert.True(!Active("UI/YouJvImg") && Cursor.visible);
        Then("wait 1\n" + Lines("send Menu S38\nclick quzhi{0}\nwait 1", 1, 6));
        Assert.True(Active("UI/BtnMc") && Get<hitCutTree>("Cut").quZhiLateMcBtnState);
        Then("send Menu S39\nclick Tree\nwait 0.1");
        Assert.True(Playing("Tape", "MCTool"));
        Assert.True(!Active("UI/McImg") && Active("UI/BtnYouJv"));
        Then("wait 1\nsend Menu S38\nclick muduan3");
        Assert.True(Playing("Tree", "muduan3"));
    }

    /// <summary>
    /// Each out-of-order click leaves the tree idle: a branch or log before felling, a log before
    /// debranching, a branch already cut, and a log after the tape was picked without measuring. In
    /// a new run, a tree click fails after Main01 follows the saw pick.
    /// </summary>
    [Fact]
    public void ChainsawKeepsTheOrderFellDebranchMeasureBuck()
    {
        Run(Felling + "send Menu Main02\nsend Menu S38\nwait 0.1\nclick quzhi1\nclick muduan1");
        Assert.False(Get<Animation>("Tree").isPlaying);
        Then("click Tree\nwait 1\nsend Menu S38\nwait 0.1\nclick muduan1");
        Assert.False(Get<Animation>("Tree").isPlaying);
        Then(Lines("send Menu S38\nclick quzhi{0}\nwait 1", 1, 6) + "send Menu S38\nclick quzhi1");
        Assert.False(Get<Animation>("Tree").isPlaying);
        Then("send Menu S39\nsend Menu S38\nwait 0.1\nclick muduan1");
        Assert.False(Get<Animation>("Tree").isPlaying);
        Run(Felling + "send Menu Main02\nsend Menu S38\nwait 0.1\nsend Menu Main01\nwait 0.1\nclick Tree");
        Assert.False(Get<Animation>("Tree").isPlaying);
    }

    /// <summary>
    /// The stump array holds ShuZhuang0 and then ShuGen1..6. Tapes T0..5 pair with rulers B0..5.
    /// The last three steps pick the saw and fell the tree at once.
    /// </summary>
    static readonly string Exercise = @"
add Ex CutTree_x
add Ex/Tree Animation
set Ex CutTree_x.TreeModel Ex/Tree
go AS_ShuGen 0 3 0
add AS_ShuGen BoxCollider
" + Clickable("Stumps/ShuZhuang0", 0, 20) + Lines("go Stumps/ShuGen{0} {0} 6 0\nadd Stumps/ShuGen{0} BoxCollider\nadd Stumps/ShuGen{0} HighlightableObject", 1, 6)
        + Lines("go Strips/ZhiTiao{0} {0} 9 0\nadd Strips/ZhiTiao{0} BoxCollider\nadd Strips/ZhiTiao{0} HighlightableObject", 0, 5) + @"
set Ex CutTree_x.shuZhuangArray Stumps/ShuZhuang0," + Names("Stumps/ShuGen{0}", 1, 6) + @"
set Ex CutTree_x.ZhiTiaoArray " + Names("Strips/ZhiTiao{0}", 0, 5) + @"
set Ex CutTree_x.tuBiao UI/Cursor
set Ex CutTree_x.JvZiBtn UI/JvZiBtn
set Ex CutTree_x.JvZiImage UI/JvZiImage
set Ex CutTree_x.JuanChiBtn UI/JuanChiBtn
set Ex CutTree_x.JuanChiImage UI/JuanChiImage
set Ex CutTree_x.JuanChiModel Tape
add Tape Animation
" + Lines("add Tape/T{0} Animation", 0, 5) + @"
set Ex CutTree_x.JuanChiModel_0 " + Names("Tape/T{0}", 0, 5) + @"
set Ex CutTree_x.BiaoChi " + Names("Rulers/B{0}", 0, 5) + @"
set Ex CutTree_x.BiaoChi_ChangDu Rulers/Length
set Ex CutTree_x.BiaoChi_Zhijing Rulers/Diameter
send Rulers/Diameter SetActive false
send UI/JuanChiBtn SetActive false
wait 0.1
send Ex CuttingTreeBtn
send Ex JvZiClickBtn
click AS_ShuGen
";

    /// <summary>
    /// Cutting all six flashing branches swaps the saw button for the tape button. Measuring at
    /// AS_ShuGen uses T0 and B0, and each ShuGen click after that keeps only its own ruler shown.
    /// ShuGen6 plays ShuDuan_5, hides the tape and shows the diameter ruler.
    /// </summary>
    [Fact]
    public void FellingExerciseFellsSplitsAndMeasures()
    {
        Run(Exercise);
        Assert.True(Playing("Ex/Tree", "CutDown") && !Active("Stumps/ShuZhuang0"));
        Then("wait 2");
        Assert.True(Flashing("Strips/ZhiTiao0"));
        Then(Lines("click ZhiTiao{0}", 0, 5));
        Assert.True(Playing("Ex/Tree", "ShuZhi_5") && Active("UI/JuanChiBtn") && !Active("UI/JvZiBtn"));
        Assert.True(Flashing("Stumps/ShuGen1"));
        Then("send Ex JuanClcikChiBtn\nclick AS_ShuGen");
        Assert.True(Playing("Tape/T0", "CeLiang") && Active("Rulers/B0") && Active("UI/JvZiBtn"));
        Then("send Ex JvZiClickBtn\n" + Lines("click ShuGen{0}", 1, 5));
        Assert.True(Playing("Tape/T5", "CeLiang") && Active("Rulers/B5") && !Active("Rulers/B4"));
        Then("click ShuGen6");
        Assert.True(Playing("Ex/Tree", "ShuDuan_5") && !Active("Tape") && Active("Rulers/Diameter"));
    }

    /// <summary>
    /// A button-2 click drops the saw, so the next click on the branch does nothing until
    /// JvZiClickBtn picks the saw again.
    /// </summary>
    [Fact]
    public void FellingExerciseMiddleClickPausesUntilTheSawIsPickedAgain()
    {
        Run(Exercise + "wait 2\nclick ZhiTiao0 2\nclick ZhiTiao0");
        Assert.False(Playing("Ex/Tree", "ShuZhi_0"));
        Assert.True(Cursor.visible && !Active("UI/JvZiImage"));
        Then("send Ex JvZiClickBtn\nclick ZhiTiao0");
        Assert.True(Playing("Ex/Tree", "ShuZhi_0"));
    }

    /// <summary>
    /// TagLookPlayer copies the main camera's euler angles onto its own object.
    /// </summary>
    [Fact]
    public void LabelsFaceTheCamera()
    {
        Run("set \"Main Camera\" Transform.eulerAngles 10,30,0\nadd Label TagLookPlayer\nwait 0.1");
        Assert.Equal(new Vector3(10, 30, 0), Obj("Label").transform.eulerAngles);
    }
}
