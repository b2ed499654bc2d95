/*
 * Drives the assembly machine. ZuPeiJiRun plays the switch clip, moves the red flashing from the
 * start switch to the stop switch, and plays "ZuPeiJi". ZuPeiJiStop plays the close-switch clip,
 * moves the flashing back and stops the animation. The component keeps no run flag, so either
 * method can be called in any order.
 */
using UnityEngine;

public class ZuPeiJi_1 : MonoBehaviour
{
    public static ZuPeiJi_1 instance;

    //组配机运行动画
    public Animation zuPeiJi_Anim;
    //组配机开关动画
    public Animation zuPeiJiSwitch_Anim;
    //组配机开关关动画
    public Animation zuPeiJiSwitch_Close_Anim;

    public HighlightableObject kaiGuanGl;//开
    public HighlightableObject kaiGuanGl_Close;//关



    // Use this for initialization
    void Start()
    {
        //单例模式
        if (instance == null)
        {
            instance = this;
        }
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
        kaiGuanGl_Close.FlashingOff();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 组配机运行动画
    /// </summary>
    public void ZuPeiJiRun()
    {
        //组配机开关展示
        zuPeiJiSwitch_Anim.Play("XuanQieJi_KaiGuan");

        kaiGuanGl.FlashingOff();
        kaiGuanGl_Close.FlashingOn(Color.clear, Color.red, 0.8f);
        // The machine clip starts after the flashing swap, so the stop switch already flashes
        // while it plays.
        zuPeiJi_Anim.Play("ZuPeiJi");
    }
    /// <summary>
    /// 组配机关闭动画
    /// </summary>
    public void ZuPeiJiStop()
    {
        zuPeiJiSwitch_Close_Anim.Play("XuanQieJi_KaiGuan");
        kaiGuanGl_Close.FlashingOff();

        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
        // Stop() halts every clip on zuPeiJi_Anim, so the machine stays where it is rather than
        // returning to a start pose.
        zuPeiJi_Anim.Stop();
    }
}
