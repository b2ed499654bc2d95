/*
 * Checks the tree menu and the bone-name map. TreeScene registers a TreeViewCotrol prefab, and
 * TreeViewManage builds rows from dash-separated paths, where each dash adds a level. Rows are
 * looked up as "path#Tree". The second tree test calls manage methods directly, or through Frame
 * when a call has to run inside a frame.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using VALRONIX.BIM;
using Xunit;
using static Play;

/// <summary>The tree menu and the bone names.</summary>
public class OtherTests
{
    /// <summary>
    /// A scene object holding RectTransform and TreeViewMain is registered as the prefab that
    /// TreeViewManage clones.
    /// </summary>
    const string TreeScene = @"
add Tree TreeViewManage
set Tree TreeViewManage.TreeScrollRect Tree/Scroll
set Tree TreeViewManage.TreeViewPlane Tree/Plane
add TreeViewCotrol RectTransform
add TreeViewCotrol TreeViewMain
prefab UIControl/TreeViewCotrol TreeViewCotrol
";

    [Fact]
    public void TreeMenuShowsItsRowsAndAClickUnfoldsAndSelects()
    {
        Run(TreeScene + @"
add Shu ShuTest
set Shu ShuTest.creatTree Tree
set Shu ShuTest.creatTreeRtf Tree/Plane
set Shu ShuTest.target Target
set Shu ShuTest.backBtn BackBtn
wait 0.1");
        string[] rows = { "a", "a-a", "a-b", "a-b-c", "a-a-c" };
        // Shown gives a row's text when the row is active and null when it is hidden, in the order
        // of rows.
        string[] Shown() => rows.Select(path => Active(path + "#Tree") ? Text(path + "#Tree") : null).ToArray();
        // At first only the top row a is visible. Its desired width is 56, and the scroll content
        // is the prefab clone.
        Assert.Equal(new[] { "一级菜单", null, null, null, null }, Shown());
        Assert.Equal(56, Get<TextScript>("a#Tree").DesiredWidth);
        Assert.Equal("TreeViewCotrol(Clone)", Get<UnityEngine.UI.ScrollRect>("Tree/Scroll").content.name);
        // Clicking a unfolds only its direct children a-a and a-b, and it colours a red.
        Then("send a#Tree OnPointerClick Left");
        Assert.Equal(new[] { "一级菜单", "二级菜单", "二级菜单", null, null }, Shown());
        Assert.Equal(Color.red, Get<UnityEngine.UI.Text>("a#Tree").color);
        // Leaving a resets its colour. Clicking a-b then shows a-b-c, but a-a-c stays hidden
        // because a-a was never unfolded.
        Then("send a#Tree OnPointerExit\nsend a-b#Tree OnPointerClick Left");
        Assert.NotEqual(Color.red, Get<UnityEngine.UI.Text>("a#Tree").color);
        Assert.Equal(new[] { "一级菜单", "二级菜单", "二级菜单", "三级菜单", null }, Shown());
        Then("send a-b#Tree OnPointerExit");
        Assert.NotEqual(Color.red, Get<UnityEngine.UI.Text>("a-b#Tree").color);
        // Three seconds after the back button is clicked, Target has moved to x -127.
        Then("send BackBtn OnPointerClick Left\nwait 3");
        Assert.Equal(new Vector3(-127, 0, 0), Obj("Target").transform.position);
    }

    [Fact]
    public void TreeFoldsNestOnDashesAndOpenFoldUnfoldsTheWholePath()
    {
        Run(TreeScene + "wait 0.1");
        var manage = Get<TreeViewManage>("Tree");
        var names = new Dictionary<string, string> { { "a", "A" }, { "a-b", "B" }, { "a-b-c", "C" } };
        // Each child row is placed under its parent's ChildObj, one level per dash.
        Frame(() => manage.CreateTreeView(names, false, null, null, null, null, path => names[path]));
        var main = Get<TreeViewMain>("TreeViewCotrol(Clone)");
        Assert.Same(main.GetExtantObject("a").ChildObj, main.GetExtantObject("a-b").transform.parent);
        Assert.Same(main.GetExtantObject("a-b").ChildObj, main.GetExtantObject("a-b-c").transform.parent);
        Assert.True(Active("a#Tree") && !Active("a-b#Tree"));
        Assert.Null(main.GetExtantObject("a-x"));
        // An unknown path is ignored, while a-b-c unfolds every row on its path.
        manage.OpenFold("a-x");
        manage.OpenFold("a-b-c");
        Assert.True(Active("a-b#Tree") && Active("a-b-c#Tree") && Active("a-b-c/ChildObj"));
        // Folding a hides all rows below it, including a-b-c.
        main.GetExtantObject("a").DataManager.FoldToggle(true);
        Assert.False(Active("a-b-c#Tree"));
        var scroll = Get<UnityEngine.UI.ScrollRect>("Tree/Scroll");
        // Clearing and rebuilding gives the scroll a new content object.
        Frame(() => { manage.Clear(); manage.CreateTreeView(names, false, null, null, null, null, path => names[path]); });
        var rebuilt = scroll.content;
        Assert.True(rebuilt && rebuilt != main.GetComponent<RectTransform>() && Active("a#Tree"));
        // After a build with the second argument true, a further clear and rebuild puts back the
        // same content object, and it is still active.
        Frame(() => manage.CreateTreeView(names, true, null, null, null, null, path => names[path]));
        Frame(() => { manage.Clear(); manage.CreateTreeView(names, false, null, null, null, null, path => names[path]); });
        Assert.True(scroll.content == rebuilt && rebuilt.gameObject.activeSelf);
    }

    [Fact]
    public void BoneNamesFillTheMapOnce()
    {
        // One fill adds 23 names, with keys reaching 23. Filling the same map again throws
        // ArgumentException.
        var map = new Dictionary<uint, string>();
        RalvaNo.SyritorToolkit.fillBoneNameMap(ref map);
        Assert.Equal(23, map.Count);
        Assert.Equal(("Head", "Spine1", "RightToeBase"), (map[3], map[18], map[23]));
        Assert.Throws<ArgumentException>(() => RalvaNo.SyritorToolkit.fillBoneNameMap(ref map));
    }
}
