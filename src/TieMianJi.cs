/*
 * Drives the veneering machine. TieMianJiRun plays the switch clip and the "TieMianJi" clip, then
 * moves the red flashing from the start switch to the stop switch. TieMianJiStop plays the
 * close-switch clip, stops the machine and moves the flashing back. The component keeps no run
 * state, so repeated calls simply replay the same steps.
 */
using UnityEngine;

public class TieMianJi : MonoBehaviour
{
    public static TieMianJi instance;
    //贴面机动画
    public Animation tieMianJi_Anim;
    //贴面机开关动画
    public Animation tieMianJiSwitch_Anim;
    //贴面机开关关动画
    public Animation tieMianJiSwitch_Close_Anim;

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
        // Only the start switch flashes at startup.
        kaiGuanGl_Close.FlashingOff();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 贴面机运行动画
    /// </summary>
    public void TieMianJiRun()
    {
        //贴面机开关展示
        tieMianJiSwitch_Anim.Play("XuanQieJi_KaiGuan");

        tieMianJi_Anim.Play("TieMianJi");
        kaiGuanGl.FlashingOff();
        kaiGuanGl_Close.FlashingOn(Color.clear, Color.red, 0.8f);
    }
    /// <summary>
    /// 贴面机关闭动画
    /// </summary>
    public void TieMianJiStop()
    {
        tieMianJiSwitch_Close_Anim.Play("XuanQieJi_KaiGuan");
        kaiGuanGl_Close.FlashingOff();
        // Stop() with no argument halts every clip on this Animation component, not only
        // "TieMianJi".
        tieMianJi_Anim.Stop();
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
    }
}
