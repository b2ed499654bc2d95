/*
 * Builds a tree view from dash-separated paths. Each node is a RectTransform object with an
 * optional text row and a ChildObj holder, and it starts folded. A node is moved under its
 * parent's ChildObj when the parent was created earlier. Nodes are kept by path in a dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 树状图控制：按路径创建折叠节点，路径以 "-" 分级
/// </summary>
public class TreeViewMain : MonoBehaviour
{
    /// <summary>
    /// 已创建的节点，按路径查找
    /// </summary>
    Dictionary<string, FoldObject> folds = new Dictionary<string, FoldObject>();

    /// <summary>
    /// 创建路径的节点，放在父路径的节点下，没有父节点时放在树的根下；新节点是折叠的
    /// </summary>
    /// <param name="path">路径</param>
    /// <param name="parameters">节点行的参数</param>
    /// <param name="moduleName">节点行的模块</param>
    public FoldObject CreateObject(string path, object[] parameters, string moduleName)
    {
        int index = path.LastIndexOf("-", StringComparison.Ordinal);
        // The parent path is cut at the last dash: "A-B-C" gives "A-B". A path without a dash, or
        // with one only at its start, has no parent. A parent not created yet also leaves the node
        // at the tree root.
        FoldObject father = index > 0 ? GetExtantObject(path.Substring(0, index)) : null;

        //先放在树的根下，节点行在激活状态下唤醒并设置参数，再移到父节点下
        GameObject foldObj = new GameObject(path, typeof(RectTransform));
        foldObj.transform.SetParent(transform, false);
        FoldObject fold = foldObj.AddComponent<FoldObject>();

        //节点行
        if (moduleName == "Text")
        {
            GameObject row = new GameObject(path + "#Tree", typeof(RectTransform));
            row.transform.SetParent(foldObj.transform, false);
            row.AddComponent<Text>();
            TextScript textScript = row.AddComponent<TextScript>();
            textScript.NewTextColor = Color.blue;
            textScript.SelctedColor = Color.red;
            row.GetComponent<IModuleInterface>().Parameters = parameters;
        }

        //子节点
        GameObject childObj = new GameObject("ChildObj", typeof(RectTransform));
        childObj.transform.SetParent(foldObj.transform, false);
        fold.ChildObj = childObj.transform;
        // Folding deactivates ChildObj, so nodes moved in later stay hidden until this node is
        // unfolded.
        fold.FoldToggle(true);
        if (father != null)
        {
            foldObj.transform.SetParent(father.ChildObj);
        }

        // Creating the same path again overwrites the entry; the older node stays in the scene but
        // can no longer be found.
        folds[path] = fold;
        return fold;
    }

    /// <summary>
    /// 获得路径的节点，没有时返回null
    /// </summary>
    /// <param name="path">路径</param>
    public FoldObject GetExtantObject(string path)
    {
        FoldObject fold;
        folds.TryGetValue(path, out fold);
        return fold;
    }
}
