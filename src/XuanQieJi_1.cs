/*
 * Drives the rotary-cutting machine and its board animation. XuanQieJiRun plays the machine and
 * board clips, enables every machineLianTiao and NewLianLiao in the two lists, and swaps the
 * flashing to the stop switch. XuanQieJiClose stops both clips, disables the lists and swaps the
 * flashing back. Update also restarts the start-switch flashing on any frame where the "XuanQieJi"
 * clip is not playing.
 */
using System.Collections.Generic;
using UnityEngine;

public class XuanQieJi_1 : MonoBehaviour
{
    public static XuanQieJi_1 instance;

    public Animation xuanQieJi_Anim;
    public Animation muBan_Anim;
    //旋切机开关动画
    public Animation xuanQieSwitch_Anim;
    public Animation xuanQieSwitch_Close_Anim;


    //上料机动画
    [SerializeField]
    private List<machineLianTiao> LianTiao;
    //底部面板动画
    [SerializeField]
    private List<NewLianLiao> newLianLiao;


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
        // Both lists are disabled at startup, so the loaders and bottom panel stay still until
        // XuanQieJiRun.
        for (int i = 0; i < LianTiao.Count; i++)
        {
            LianTiao[i].enabled = false;
        }        
        //底部面板动画
        for (int i = 0; i < newLianLiao.Count; i++)
        {
            newLianLiao[i].enabled = false;
        }        
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame. Once the "XuanQieJi" clip stops, whether it finished or
        // XuanQieJiClose stopped it, the start switch flashes again. It also restarts the flashing
        // that XuanQieJiRun turned off if that clip is not playing afterwards.
        if (xuanQieJi_Anim.IsPlaying("XuanQieJi") == false)
        {
            kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
        }
    }

    public void XuanQieJiRun()
    {
        //旋切机开关展示
        xuanQieSwitch_Anim.Play("XuanQieJi_KaiGuan");

        ChainAnimArrayPlay();
        // The machine clip starts after the lists are enabled, so the check in Update sees it
        // playing from the next frame on.
        xuanQieJi_Anim.Play("XuanQieJi");
        muBan_Anim.Play("MuBan");
        kaiGuanGl.FlashingOff();
        kaiGuanGl_Close.FlashingOn(Color.clear, Color.red, 0.8f);

    }

    public void XuanQieJiClose()
    {
        //旋切机开关展示
        xuanQieSwitch_Close_Anim.Play("XuanQieJi_KaiGuan");
        // Stopping the clip lets Update restart the start-switch flashing; this method also sets
        // that flashing directly.
        xuanQieJi_Anim.Stop();
        ChainAnimArrayStop();
        muBan_Anim.Stop();
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
        kaiGuanGl_Close.FlashingOff();

    }
    /// <summary>
    /// 上料机动画循环播放
    /// </summary>
    public void ChainAnimArrayPlay()
    {
        for (int i = 0; i < LianTiao.Count; i++)
        {
            LianTiao[i].enabled = true;
        }
        //底部面板动画
        for (int i = 0; i < newLianLiao.Count; i++)
        {
            newLianLiao[i].enabled = true;
        }
    }
    public void ChainAnimArrayStop()
    {
        for (int i = 0; i < LianTiao.Count; i++)
        {
            LianTiao[i].enabled = false;
        }
        //底部面板动画
        for (int i = 0; i < newLianLiao.Count; i++)
        {
            newLianLiao[i].enabled = false;
        }
    }
}
