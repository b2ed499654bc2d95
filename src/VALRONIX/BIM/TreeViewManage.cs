/*
 * Runs a ScrollRect that hosts up to two tree views, a main one and a search one, each a fresh
 * copy of the prefab at Resources path "UIControl/TreeViewCotrol" placed under TreeViewPlane.
 * currentTreeViewMain and TreeViewControlGameObject record which tree is shown, and each switch
 * re-points TreeScrollRect.content at it. Paths are hyphen-separated, such as "a-b-c", and node
 * objects are found by the path plus "#Tree". OpenFold walks from a path up through its ancestors,
 * MakeMiddle scrolls a node toward the view with iTween, and Clear destroys the shown tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace VALRONIX.BIM
{
    public class TreeViewManage : MonoBehaviour
    {

        //总滚动列表
        public ScrollRect TreeScrollRect;
        //添加VerticalLayoutGroup组件的物体
        public GameObject TreeViewPlane; 

        #region 树状图统筹
        GameObject treeViewGameObject;　//单位管线树状图整体
        GameObject searchTreeViewGameObject;
        /// <summary>
        /// Main tree component, kept while it is hidden during a search.
        /// </summary>
        TreeViewMain treeViewMain;　
        TreeViewMain searchTreeViewMain;
        /// <summary>
        /// Tree in which OpenFold and MakeMiddle look paths up.
        /// </summary>
        TreeViewMain currentTreeViewMain;

        /// <summary>
        /// Root of the tree now shown, and its RectTransform is what TreeScrollRect.content points
        /// at.
        /// </summary>
        public GameObject TreeViewControlGameObject { get; set; } //当前父物体

        /// <summary>
        /// 创建树状图
        /// </summary>
        /// <param name="nameDictionary"></param>
        /// <param name="isSearch">是否创建搜索窗口</param>
        public void CreateTreeView(Dictionary<string, string> nameDictionary, bool isSearch, Action<string> onLeft, Action<string> onRight, Action<string> onEnter, Action<string> onExit, Func<string, string> addFunction)
        {
            // The search tree is rebuilt on every search call and the old one is destroyed. The
            // main tree is built once, and again after Clear destroys it, so other non-search
            // calls just re-point the scroll content at the tree already shown.
            if (isSearch)
            {
                // Hides the main tree rather than destroying it, so SwapTree can show it again.
                if (treeViewMain != null)
                    treeViewMain.gameObject.SetActive(false);
                if (searchTreeViewMain != null)
                {
                    var tempObj = searchTreeViewGameObject;
                    searchTreeViewGameObject = null;
                    // Unity's overloaded bool test skips an object that is already destroyed.
                    if (tempObj)
                        GameObject.Destroy(tempObj);
                }
                //创建搜索界面的窗口
                CreateTree(nameDictionary, onLeft, onRight, onEnter, onExit, addFunction, out searchTreeViewGameObject, out searchTreeViewMain);

                currentTreeViewMain = searchTreeViewMain;
                TreeViewControlGameObject = searchTreeViewGameObject;
            }
            else if (this.treeViewMain == null)
            {
                //创建单位管线树状图的窗口
                CreateTree(nameDictionary, onLeft, onRight, onEnter, onExit, addFunction, out treeViewGameObject, out treeViewMain);

                currentTreeViewMain = treeViewMain;
                TreeViewControlGameObject = treeViewGameObject;
            }
            else if (TreeViewControlGameObject == null)
            {
                // After Clear of the search tree, the hidden main tree is shown again.
                treeViewMain.gameObject.SetActive(true);
                currentTreeViewMain = treeViewMain;
                TreeViewControlGameObject = treeViewGameObject;
            }

            TreeScrollRect.content = TreeViewControlGameObject.GetComponent<RectTransform>();
        }

        public void SwapTree(bool isSearchTrue)
        {
            // Expects both trees to have been built, and a null tree field throws here.
            if(isSearchTrue)
            {
                currentTreeViewMain = searchTreeViewMain;
                treeViewMain.gameObject.SetActive(false);
                searchTreeViewMain.gameObject.SetActive(true);
                TreeViewControlGameObject = searchTreeViewGameObject;
            }
            else
            {
                currentTreeViewMain = treeViewMain;
                treeViewMain.gameObject.SetActive(true);
                searchTreeViewMain.gameObject.SetActive(false);
                TreeViewControlGameObject = treeViewGameObject;
            }

            TreeScrollRect.content = TreeViewControlGameObject.GetComponent<RectTransform>();
        }

        // 加载某个树状图
        private void CreateTree(Dictionary<string, string> nameDictionary, Action<string> onLeft, Action<string> onRight, Action<string> onEnter, Action<string> onExit, Func<string, string> addFunction, out GameObject controlGameObject, out TreeViewMain treeView)
        {
            controlGameObject = Instantiate(Resources.Load("UIControl/TreeViewCotrol")) as GameObject;
            // worldPositionStays false keeps the prefab's local layout under TreeViewPlane instead
            // of its world position.
            controlGameObject.transform.SetParent(TreeViewPlane.transform, false);
            treeView = controlGameObject.GetComponent<TreeViewMain>();

            // Adds one node per key, in dictionary order. addFunction(name) gives the display text,
            // and the dictionary value is passed last.
            foreach (var name in nameDictionary.Keys)
            {
                treeView.CreateObject(name, new object[] { addFunction(name), onLeft, onRight, onEnter, onExit, nameDictionary[name] }, "Text");
            }
        }
        #endregion

        #region 打开某个路径下所有子Fold
        /// <summary>
        /// 打开路径下的所有Fold
        /// </summary>
        /// <param name="path"></param>
        public void OpenFold(string path)
        {
            // Does nothing while no main tree exists, even if a search tree is shown, since the
            // guard tests treeViewMain while the lookup uses currentTreeViewMain.
            if (treeViewMain != null)
            {
                FoldObject extantFold = currentTreeViewMain.GetExtantObject(path);
                if (extantFold == null)
                    return;
                // Each level gets FoldToggle(false), then its parent is handled: "a-b-c" goes to
                // "a-b" and then "a", stopping at an empty parent or at a path with no node.
                extantFold.DataManager.FoldToggle(false);
                string fatherName = GetFatherName(path);
                if (!string.IsNullOrEmpty(fatherName))
                {
                    OpenFold(fatherName);
                }
            }
        }
        #endregion

        #region 跳转到某个特定路径下的fold
        /// <summary>
        /// 跳转到路径下的Fold
        /// </summary>
        /// <param name="path"></param>
        public void MakeMiddle(string path)
        {
            if (treeViewMain != null)
            {
                FoldObject tempFoldObj = currentTreeViewMain.GetExtantObject(path);
                if (tempFoldObj != null)
                {
                    //展开文件夹的区域
                    RectTransform foldRtf = tempFoldObj.ChildObj.parent.GetComponent<RectTransform>();
                    //UI树状图整体区域
                    RectTransform treeViewControlRtf = TreeViewControlGameObject.GetComponent<RectTransform>();
                    //滚轮界面区域
                    RectTransform planeRtf = TreeViewPlane.GetComponent<RectTransform>();

                    //滚轮界面的一半的高
                    float planeHalfHeight = planeRtf.rect.height / 2;
                    //需要移动的距离
                    float moveHeight = foldRtf.position.y - (planeRtf.position.y - planeHalfHeight);

                    // moveHeight is the fold's y minus the plane's y less half its height, and the
                    // whole tree is shifted down by that amount.
                    Vector3 newPosition = treeViewControlRtf.position - new Vector3(0, moveHeight, 0);
                    // Moves only when the gap exceeds half the plane height. For example, plane y
                    // 300 and height 400 give a reference of 100, so a fold at y 450 gives 350 and
                    // slides the tree down 350 over 0.5 s, while a fold at 250 gives 150 and
                    // nothing moves.
                    if (Mathf.Abs(moveHeight) > planeHalfHeight)
                    {
                        Hashtable table = new Hashtable();
                        table.Add("easeType", iTween.EaseType.easeInOutSine);
                        table.Add("time", 0.5f);
                        table.Add("position", newPosition);
                        iTween.MoveTo(treeViewControlRtf.gameObject, table);
                    }
                }
            }
        }
        #endregion

        #region 一系列查找路径相关方法
        //得到某个路径的父类路径
        private string GetFatherName(string path)
        {
            // Cuts at the last hyphen: "a-b-c" gives "a-b", and "a" gives an empty string, which
            // ends OpenFold's recursion.
            if (path.Contains("-"))
            {
                return path.Substring(0, path.LastIndexOf("-", StringComparison.Ordinal));
            }
            return string.Empty;
        }

        //得到树状图某个路径下的所有文件夹
        public List<Transform> GetFoldsFromPath(string path)
        {
            List<Transform> transList = new List<Transform>();

            return transList;
        }

        //通过索引值获得路径名
        private string GetPaths(string[] paths, int index)
        {
            string currentPath = string.Empty;
            for (int i = 0; i < paths.Length; i++)
            {
                if (i > index)
                    break;
                if (i == index)
                {
                    currentPath += paths[i];
                    break;
                }
                currentPath += paths[i] + "-";
            }

            return currentPath;
        }

        #endregion

        #region 选中效果的切换
        /// <summary>
        /// 发送消息：
        /// 如果原来选中的temp不为空，则将上一个选中状态取消
        /// 再将现在选中的状态打开
        /// </summary>
        public static void SelectedNode(string lastSelectedName, string selectedName)
        {
            // An empty lastSelectedName skips the deselect step, and a null one throws on this
            // Equals call.
            if (!lastSelectedName.Equals(string.Empty))
            {
                GameObject lastTemp = GameObject.Find(lastSelectedName + "#Tree");
                if (lastTemp)
                {
                    // SendMessage calls the named method on every script of that object and, with
                    // default options, logs an error if none has it.
                    lastTemp.SendMessage("CancelSelect");
                }
            }

            // GameObject.Find returns only active objects, so a node inside a hidden tree is not
            // selected.
            GameObject temp = GameObject.Find(selectedName + "#Tree");
            if (temp)
            {
                temp.SendMessage("Select");
            }
        }
        #endregion

        /// <summary>
        /// 清除
        /// </summary>
        public void Clear()
        {
            // Destroys only the tree now shown. Like the search tree's, the main tree's field is
            // cleared before Destroy, so the next non-search call builds it again.
            var tempObj = TreeViewControlGameObject;
            TreeViewControlGameObject = null;
            if (tempObj == treeViewGameObject)
                treeViewMain = null;
            // Destroy takes effect at the end of the frame, while the fields above already read as
            // cleared.
            if (tempObj)
                GameObject.Destroy(tempObj);

        }
    }
}
