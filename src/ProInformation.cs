/*
 * Opens a hint box for a menu button's name and hides it two seconds later. Update counts the time
 * down every frame while the box is shown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 采伐场景的提示框：按菜单按钮显示对应提示，2秒后自动关闭
/// </summary>
public class ProInformation : MonoBehaviour
{
    public static ProInformation instance;
    /// <summary>
    /// 提示窗，子物体 "Text" 上显示提示
    /// </summary>
    public GameObject clickTsBox;
    /// <summary>
    /// 提示窗是否显示
    /// </summary>
    bool isTsInformation = false;
    /// <summary>
    /// 提示窗弹出时间
    /// </summary>
    float tsInformationBoxTime = 2;

    void Start()
    {
        instance = this;
    }

    void Update()
    {
        TsInformationBoxYc();
    }

    /// <summary>
    /// 按菜单按钮的名字设置提示并打开提示窗
    /// </summary>
    /// <param name="name">菜单按钮</param>
    public void TsInformationBox(string name)
    {
        // Only "Main02" sets the text; any other name reopens the box with whatever text it had
        // before.
        switch (name)
        {
            case "Main02":
                clickTsBox.transform.FindChild("Text").GetComponent<Text>().text = "请选择油锯，点击树木进行采伐。";
                break;
            default:
                break;
        }
        clickTsBox.SetActive(true);
        isTsInformation = true;
    }

    /// <summary>
    /// 提示窗关闭
    /// </summary>
    void TsInformationBoxYc()
    {
        if (isTsInformation)
        {
            // Calling TsInformationBox again while the box is shown does not restart the
            // countdown, so the box still closes two seconds after the first call.
            tsInformationBoxTime -= Time.deltaTime;
            if (tsInformationBoxTime <= 0)
            {
                clickTsBox.SetActive(false);
                tsInformationBoxTime = 2;
                isTsInformation = false;
            }
        }
    }
}
