/*
 * A Unity UI text node that shows one of two names and forwards mouse events on its own GameObject
 * to callbacks, passing each a path cut from the object's name. Parameters go in and out as one
 * positional array (begin name, left-click, right-click, enter and exit callbacks, other name),
 * checked as a whole before any field is assigned. Awake caches the Text component that every
 * later member uses. Start subscribes the handlers, caches the parent RectTransform and the
 * starting text color, and derives the path, so SizeEvent and the handlers rely on Start having
 * run.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TextScript :MonoBehaviour, IModuleInterface {

    /// <summary>
    /// 节点的左击回调事件
    /// </summary>
    Action<string> oNodeLeftClick;
    /// <summary>
    /// 节点的右击回调事件
    /// </summary>
    Action<string> oNodeRightClick;
    /// <summary>
    /// 节点的鼠标进入回调事件
    /// </summary>
    Action<string> oNodeEnter;
    /// <summary>
    /// 节点的鼠标退出回调事件
    /// </summary>
    Action<string> oNodeExit;
    /// <summary>
    /// 获得的文本对象
    /// </summary>
    Text MyObj;
    /// <summary>
    /// 显示用的有效名字
    /// </summary>
    public string OtherName;
    /// <summary>
    /// 代码传来的名字
    /// </summary>
    public string BeginName;

    public event FoldObject.ParameterChangeDel ParameterChange;

    public int HeightAllowance
    {
        // The setter discards any value it is given.
        set { }
    }
    /// <summary>
    /// 设置/获得参数
    /// </summary>
    public object [] Parameters
    {
        // Returns six slots in the order SetVals reads them; callbacks that were never set come
        // back as null.
        get { return GetVals(); }
        set { SetVals(value); }
    }
    /// <summary>
    /// 期望宽度
    /// </summary>
    public int DesiredWidth
    {
        get
        {
            // The cast truncates, so a preferred width of 37.9 reports 37.
            return (int)MyObj.preferredWidth;
        }
    }
    /// <summary>
    /// 类似于start,在预加载阶段时获得文本对象
    /// </summary>
    void Awake()
    {
        MyObj = GetComponent<Text>();
    }

    public void SizeEvent(RectTransform Parent)
    {
        // Parent is ignored; the RectTransform resized is the one cached in Start, so before Start
        // this does nothing.
        if (_rectTransform)
        {
            _rectTransform.pivot = new Vector2(0, 1);
            // Width is the text's preferred width plus 2, e.g. 37.6 gives 39.6, and the size
            // delta's height is set to zero.
            _rectTransform.sizeDelta = new Vector2(MyObj.preferredWidth + 2, 0);
        }
    }

    /// <summary>
    /// 获得文本传输对象
    /// </summary>
    /// <returns>传输对象</returns>
    private object [] GetVals()
    {
        return new object[]{BeginName, oNodeLeftClick, oNodeRightClick, oNodeEnter, oNodeExit, OtherName };
    }

    public Transform[] ChildrenTransform
    {
        get { return new Transform[] { MyObj.transform }; }
    }
    /// <summary>
    /// 将文本对象的数据设置到文本元素中
    /// </summary>
    /// <param name="Vals">文本对象</param>
    private void SetVals(object [] Vals)
    {
        // Accepts 1 to 8 slots; an empty or longer array leaves everything unchanged, and slots 6
        // and 7 are never read.
        if (Vals.Length > 8 || Vals.Length == 0)
            return;
        // Checks run before any assignment, so one bad slot leaves every field as it was.
        bool bPass = true;

        for (int i = 0; i < Vals.Length; ++i)
        {
            switch (i)
            {
                case 0:

                    // Null fails this test because `is` is false for null, so both name slots need
                    // real strings, while the callback slots below accept null.
                    if (!(Vals[i] is string))
                    {
                        bPass = false;
                    }
                    break;
                case 1:

                    if (!(Vals[i] is Action<string>))
                    {
                        if (Vals[i] != null)
                            bPass = false;
                    }
                    break;
                case 2:

                    if (!(Vals[i] is Action<string>))
                    {
                        if (Vals[i] != null)
                            bPass = false;
                    }
                    break;
                case 3:

                    if (!(Vals[i] is Action<string>))
                    {
                        if (Vals[i] != null)
                            bPass = false;
                    }
                    break;
                case 4:

                    if (!(Vals[i] is Action<string>))
                    { 
                        if (Vals[i] != null)
                            bPass = false;
                    }
                    break;
                case 5:

                    if (!(Vals[i] is string))
                    {
                        bPass = false;
                    }
                    break;
                default:
                    break;
            }

        }
        // Only the slots present are applied, e.g. a two-slot array sets the begin name and
        // left-click callback and keeps the rest.
        if (bPass)
        {
            for (int i = 0; i < Vals.Length; ++i)
            {
                switch (i)
                {
                    case 0:
                        BeginName = (string)Vals[i];
                        MyObj.text = BeginName;
                        break;
                    case 1:

                        // A null slot keeps the previously stored callback rather than clearing
                        // it.
                        if(Vals[i] != null)
                        oNodeLeftClick = (Action<string>)Vals[i];
                        break;
                    case 2:

                        if (Vals[i] != null)
                            oNodeRightClick = (Action<string>)Vals[i];
                        break;
                    case 3:

                        if (Vals[i] != null)
                            oNodeEnter = (Action<string>)Vals[i];
                        break;
                    case 4:

                        if (Vals[i] != null)
                            oNodeExit = (Action<string>)Vals[i];
                        break;
                    case 5:

                        OtherName = (string)Vals[i];
                        break;
                    default:
                        break;
                }

            }
        }
    }

    bool isRightClick = false;
    /// <summary>
    /// 将本体的事件都转化为调用op事件接口
    /// </summary>
    void Start()
    {


        // Each handler receives the object the event came from and filters on it.
        EventTriggerListener.Get(gameObject).onLeftClick += LeftClick;
        EventTriggerListener.Get(gameObject).onRightClick += RightClick;
        EventTriggerListener.Get(gameObject).onEnter += Enter;
        EventTriggerListener.Get(gameObject).onExit += Exit;

        _rectTransform = transform.parent.GetComponent<RectTransform>();
        // Captured once, this is the color that Exit and CancelSelect restore.
        oldTextColor = MyObj.color;

        // The name must contain '#'; the path is everything before the last one, trimmed, e.g.
        // "Root/Leaf #3" gives "Root/Leaf".
        _path =name.Remove(name.LastIndexOf("#", StringComparison.Ordinal)).Trim();

    }


    private Color oldTextColor;
    public Color NewTextColor;
    public Color SelctedColor;
    private bool isShow;
    
    /// <summary>
    /// 鼠标进入时
    /// 若鼠标进入的对象是本身，则发生文本变色事件，
    /// 该节点是第一次进入时，调用op的节点进入接口
    /// </summary>
    private void Enter(GameObject ga)
    {
        if(ga == gameObject)
        {
            if(!isSelected)
            MyObj.color = NewTextColor;
            // isShow keeps repeated enter events from re-firing the callback until Exit clears it.
            if(!isShow)
            {
                if (oNodeEnter != null)
                    oNodeEnter(_path);
                isShow = true;
            }
        }
    }

    private bool isSelected;
    /// <summary>
    /// 鼠标退出时，
    /// 若鼠标进入的对象是本身，则发生文本恢复颜色事件，
    /// 调用op的节点退出接口
    /// </summary>
    private void Exit(GameObject ga)
    {
        if (ga == gameObject)
        {
            // Unlike Enter, the exit callback fires on every exit.
            isShow = false;
            // A selected node keeps its selected color when the mouse leaves.
            if (!isSelected)
                MyObj.color = oldTextColor;
            if (oNodeExit != null)
                oNodeExit(_path);
        }
    }

    private string _path = string.Empty;
    /// <summary>
    /// 鼠标左击时，
    /// 若鼠标进入的对象是本身
    /// 若op的节点左击接口注册了方法，则调用方法，然后选中文字
    /// </summary>
    private void LeftClick(GameObject ga)
    {
        if (ga == gameObject)
        {
            // The callback runs before Select, so it sees the node still unselected.
            if (oNodeLeftClick != null)
                oNodeLeftClick(_path);
            Select();
        }
    }
    /// <summary>
    /// 鼠标右击时，
    /// 若鼠标进入的对象是本身
    /// 调用op的节点右击接口
    /// </summary>
    private void RightClick(GameObject ga)
    {
        if (ga == gameObject)
        {
            if (oNodeRightClick != null)
                oNodeRightClick(_path);
        }
    }

    private RectTransform _rectTransform;

    /// <summary>
    /// 选中文字
    /// </summary>
    public void Select()
    {
        isSelected = true;
        // Overrides any hover color; CancelSelect restores the starting color even while the mouse
        // is over the node.
        MyObj.color = SelctedColor;
    }
    /// <summary>
    /// 取消选中文字
    /// </summary>
    public void CancelSelect()
    {
        isSelected = false;
        MyObj.color = oldTextColor;
    }

    /// <summary>
    /// 切换模块化
    /// </summary>
    /// <param name="value"></param>
    public void ModuleShowControl(bool value)
    {
        // ChildrenTransform builds a new array on each access and holds only this text's
        // transform, so this enables or disables this Text alone.
        for (int i = 0; i < ChildrenTransform.Length; ++i)
            ChildrenTransform[i].GetComponent<Text>().enabled = value;
    }
    /// <summary>
    /// 样式一下有两个名字 代码传来的名字 和有效名字 显示
    /// </summary>
    /// <param name="isCode"></param>
    public void ChangeName(bool isCode)
    {
        // SetVals always shows BeginName; only this method switches to OtherName.
        if (isCode)
        {
            MyObj.text = BeginName;
        }
        else
        {
            MyObj.text = OtherName;
        }
    }
}
