/*
 * Checks the planting controllers YuMiaoContr, which has eight holes, and YuMiaoContr_1, which has
 * four pits. A test presses a tool button (spade, sapling or fill) and then clicks a hole, and
 * each step works only after the step before it on that hole. The tests check animation clips,
 * what is shown or hidden, colliders, and where the tool image sits relative to the mouse.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The YuMiaoZaoLin scene (planting).</summary>
public class PlantingTests
{
    /// <summary>The eight holes: Holes/Hn/Cylindern to click, their soil layer, saplings, soil piles,
    /// fill marks and mounds.</summary>
    static readonly string EightHoles = Lines("go Holes/H{0}/Cylinder{0} {0} 5 0", 0, 7)
        + Lines("add Cylinder{0} CapsuleCollider\nadd Cylinder{0} MeshRenderer\nadd Cylinder{0} KenIndex\nadd Soil/S{0} Animation\ngo TopSoil/T{0}\ngo Trees/Z{0}", 0, 7) + @"
add Plant YuMiaoContr
set Plant YuMiaoContr.yuMiaoLateFengTu " + Names("Mounds/M{0}", 0, 7) + @"
set Plant YuMiaoContr.dXAnimContro Ground
set Plant YuMiaoContr.yuMiaoKeng " + Names("Holes/H{0}", 0, 7) + @"
set Plant YuMiaoContr.yuMiaoKengGl " + Names("Cylinder{0}", 0, 7) + @"
set Plant YuMiaoContr.diXiangShangCengFenTu TopSoil
set Plant YuMiaoContr.yuZhiTree Trees
set Plant YuMiaoContr.fillingSoilArray " + Names("Soil/S{0}", 0, 7) + @"
set Plant YuMiaoContr.tianTuArray " + Names("Fill/F{0}", 0, 7) + @"
set Plant YuMiaoContr.spadeImage UI/Spade
set Plant YuMiaoContr.sapLingImage UI/Sapling
set Plant YuMiaoContr.tianTuImage UI/TianTu
" + Lines("send Soil/S{0} SetActive false", 0, 7) + "wait 0.1\n";

    /// <summary>
    /// Goes through the full sequence on hole 2 of the eight-hole controller.
    /// </summary>
    [Fact]
    public void HoleIsDugPlantedAndFilledAndTheMiddleButtonDropsTheTool()
    {
        Run(EightHoles + "send Plant ClickSpadeBtn\nclick Cylinder2");
        // Digging hole index 2 plays Keng3_Up on Ground and waTu on its soil pile, and it hides
        // that hole's top soil.
        Assert.True(Playing("Ground", "Keng3_Up") && Playing("Soil/S2", "waTu") && !Active("TopSoil/T2") && !Active("Fill/F2"));
        Assert.False(Get<MeshRenderer>("Cylinder2").enabled || Flashing("Cylinder2"));
        // The spade image follows the mouse at an offset of 20,30.
        Assert.Equal(new Vector3(20, 30, 0), Obj("UI/Spade").transform.position - Input.mousePosition);
        Then("send Plant ClickChangeTree\nclick Cylinder2");
        // Planting shows the sapling and swaps the spade image for the sapling image.
        Assert.True(Active("Trees/Z2") && Active("UI/Sapling") && !Active("UI/Spade"));
        Then("send Plant ClickTianTuBtn\nclick Cylinder2");
        // Filling plays Keng3_Down and tianTu and disables the hole's collider, so the hole can no
        // longer be clicked.
        Assert.True(Playing("Ground", "Keng3_Down") && Playing("Soil/S2", "tianTu") && !Get<CapsuleCollider>("Cylinder2").enabled);
        Assert.False(Active("Mounds/M2"));
        // Mound M2 appears only after the 2 second wait.
        Then("wait 2");
        Assert.True(Active("Mounds/M2"));
        // A middle-button click on the ground drops the tool, which hides the fill image and shows
        // the cursor again.
        Then("click Ground 2");
        Assert.True(!Active("UI/TianTu") && Cursor.visible);
    }

    [Fact]
    public void EachStepNeedsItsToolAndThePreviousStep()
    {
        // Planting or filling an undug hole does nothing. Clicking an object that is not a hole
        // prints the not-found message.
        var output = Run(EightHoles + "send Plant ClickChangeTree\nclick Cylinder0\nsend Plant ClickTianTuBtn\nclick Cylinder0\ngo Rock 0 -5 0\nadd Rock BoxCollider\nclick Rock");
        Assert.False(Active("Trees/Z0") || Get<Animation>("Ground").isPlaying);
        Assert.Contains("Not Found Click GameObject Name", output);
        // Hole 0 is dug, clicked again, and the tool is dropped. Filling without a planted sapling
        // then plays nothing, but the hole stays marked as dug.
        Then("send Plant ClickSpadeBtn\nclick Cylinder0\nwait 1\nclick Cylinder0\nclick Ground 2\nsend Plant ClickTianTuBtn\nclick Cylinder0");
        Assert.False(Active("Trees/Z0") || Get<Animation>("Ground").isPlaying);
        Assert.True(Get<KenIndex>("Cylinder0").isWaKengLate);
    }

    [Fact]
    public void FourPitsAreDugPlantedAndFilled()
    {
        // In the four-pit controller the dig and fill clips play on Keng/K objects instead of on
        // Ground.
        Run(Lines("go Pits/Cube{0} {0} 5 0", 0, 3) + Lines("add Cube{0} BoxCollider\nadd Cube{0} MeshRenderer\nadd Cube{0} KenIndex\nadd Piles/P{0} Animation\ngo TopSoil/T{0}\ngo Trees/Z{0}", 0, 3) + @"
add Plant YuMiaoContr_1
set Plant YuMiaoContr_1.dXAnimContro Ground
set Plant YuMiaoContr_1.yuMiaoKeng " + Names("Pits/Cube{0}", 0, 3) + @"
set Plant YuMiaoContr_1.kengZu " + Names("Keng/K{0}", 0, 3) + @"
set Plant YuMiaoContr_1.yuMiaoKengGl " + Names("Cube{0}", 0, 3) + @"
set Plant YuMiaoContr_1.yuZhiTree Trees
set Plant YuMiaoContr_1.diXiangShangCengFenTu TopSoil
set Plant YuMiaoContr_1.tuDui " + Names("Piles/P{0}", 0, 3) + @"
set Plant YuMiaoContr_1.spadeImage UI/Spade
set Plant YuMiaoContr_1.sapLingImage UI/Sapling
set Plant YuMiaoContr_1.tianTuImage UI/TianTu
wait 0.1
send Plant ClickSpadeBtn
click Cube1");
        Assert.True(Playing("Keng/K1", "Keng_Up") && Playing("Piles/P1", "waTu") && !Active("TopSoil/T1"));
        Then("send Plant ClickChangeTree\nclick Cube1");
        // Unlike the eight-hole controller, planting here hides the sapling image and shows the
        // cursor straight away.
        Assert.True(Active("Trees/Z1") && !Active("UI/Sapling") && Cursor.visible);
        Then("send Plant ClickTianTuBtn\nclick Cube1");
        // Filling plays Keng_Down and tianTu and disables pit 1's collider.
        Assert.True(Playing("Keng/K1", "Keng_Down") && Playing("Piles/P1", "tianTu") && !Get<BoxCollider>("Cube1").enabled);
    }
}
