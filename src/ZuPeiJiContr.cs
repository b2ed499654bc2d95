/*
 * Runs the blank-assembly machine from a start switch and a close switch. A start call plays the
 * switch and ZuPeiJi animations, moves the red flash to the close switch and clears
 * zuPeiJiRun_State so further start clicks only show a message; the stop call halts the machine,
 * turns the chain components off, plays StartState and re-arms the start switch.
 */
using UnityEngine;

public class ZuPeiJiContr : MonoBehaviour
{
    public static ZuPeiJiContr instance;
    int i;
    public Animation zuPeiJi_Anim;
    public Animation zuPeiJiSwitch_Anim;
    public Animation zuPeiJiSwitch_Close_Anim;
    public machineLianTiao[] chainAnimArray;
    public HighlightableObject kaiGuanGl;
    public HighlightableObject kaiGuanGl_Close;
    bool zuPeiJiRun_State = true;
    // Use this for initialization
    void Start()
    {
        if (instance == null) //初始化静态变量
        {
            instance = this;
        }
        KaiGuanGl();
    }

    void Update()
    {
       
    }
    /// <summary>
    /// 组坯机开关被点击
    /// </summary>
    public void ZuPeiJiRun()
    {

        // ChainAnimArrayPlay is not called here, so the chains are enabled only if something else
        // calls it.
        if (zuPeiJiRun_State == true)
        {
            zuPeiJiSwitch_Anim.Play("XuanQieJi_KaiGuan");
            zuPeiJi_Anim.Play("ZuPeiJi");
            kaiGuanGl.FlashingOff();
            kaiGuanGl_Close.FlashingOn(Color.clear, Color.red, 0.8f);
            zuPeiJiRun_State = false;
        }
        else
        {
            machineUI.instance.TsInformationBoxXs("机器正在运行中。");
        }
    }
    /// <summary>
    /// 关闭组坯机
    /// </summary>
    public void ZuPeiJiMachineStop()
    {
        // Stopping first makes IsPlaying false, which ZuPeiJiStop needs before it disables the
        // chains.
        zuPeiJi_Anim.Stop();
        ZuPeiJiStop();
        kaiGuanGl_Close.FlashingOff();
        zuPeiJiSwitch_Close_Anim.Play("XuanQieJi_KaiGuan");
        // Played after Stop, so this clip is the one left running on the machine.
        zuPeiJi_Anim.Play("StartState");
        zuPeiJiRun_State = true;
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
    }
    /// <summary>
    /// 开关高光
    /// </summary>
    public void KaiGuanGl()
    {
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
        zuPeiJiRun_State = true;
    }
    /// <summary>
    /// 链条动画数组播放
    /// </summary>
    public void ChainAnimArrayPlay()
    {
        for (i = 0; i < chainAnimArray.Length; i++)
        {
            chainAnimArray[i].enabled = true;
        }
    }
    /// <summary>
    /// 关闭链条
    /// </summary>
    public void ZuPeiJiStop()
    {
        if (!zuPeiJi_Anim.IsPlaying("ZuPeiJi"))
        {
            for (i = 0; i < chainAnimArray.Length; i++)
            {
                chainAnimArray[i].enabled = false;
            }
        }
    }
}
