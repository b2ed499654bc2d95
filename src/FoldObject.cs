using UnityEngine;

/// <summary>
/// 树状图的折叠节点：节点行（路径#Tree）和存放子节点的 ChildObj
/// </summary>
public class FoldObject : MonoBehaviour
{
    /// <summary>
    /// 模块参数改变的委托
    /// </summary>
    public delegate void ParameterChangeDel(object[] parameters);

    /// <summary>
    /// 存放子节点的物体，父物体是本节点的 RectTransform
    /// </summary>
    public Transform ChildObj;

    /// <summary>
    /// 折叠数据管理（节点自身）
    /// </summary>
    public FoldObject DataManager
    {
        get { return this; }
    }

    /// <summary>
    /// 折叠（true：隐藏子节点）或展开（false：显示子节点）
    /// </summary>
    /// <param name="isFold"></param>
    public void FoldToggle(bool isFold)
    {
        ChildObj.gameObject.SetActive(!isFold);
    }
}
