/*
 * Runs one machine from a pair of switches, using hongGanJiRun_State as the gate. HongGanJiRun
 * starts the switch clip, the chains and the HongGanJi clip, then moves the flashing highlight
 * from the open switch to the close switch. HongGanJiMachineStop stops the machine clip first and
 * then calls HongGanJiStop. HongGanJiStop acts only once HongGanJi is no longer playing. It
 * disables the chains and restores the open switch's flashing and the run gate.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 烘干机控制脚本
/// </summary>
public class HongGanJiContr : MonoBehaviour
{
    public static HongGanJiContr instance;
    private int i;
    private int count;
    public Animation hongGanJi_Anim;
    public Animation hongGanJiSwitch_Anim;
    public Animation hongGanJiSwitch_Colse_Anim;
    public machineLianTiao[] chainAnimArray;
    public HighlightableObject kaiGuanGl;
    public HighlightableObject kaiGuanGl_Close;
    /// <summary>
    /// True means HongGanJiRun may start the machine. HongGanJiRun clears it and only HongGanJiStop
    /// sets it again.
    /// </summary>
    private bool hongGanJiRun_State = true;

    void Start()
    {
        if (instance == null) instance = this;
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
    }
    void Update()
    {
    }

    /// <summary>
    /// 烘干机运行的接口
    /// </summary>
    public void HongGanJiRun()
    {
        if (hongGanJiRun_State)
        {
            hongGanJiSwitch_Anim.Play("XuanQieJi_KaiGuan");
            ChainAnimArrayPlay();
            kaiGuanGl.FlashingOff();
            kaiGuanGl_Close.FlashingOn(Color.clear, Color.red, 0.8f);
            hongGanJi_Anim.Play("HongGanJi");
            hongGanJiRun_State = false;
        }
        else if(hongGanJi_Anim.IsPlaying("HongGanJi"))
        {
            machineUI.instance.TsInformationBoxXs("烘干机已经在工作中");
        }
    }
    /// <summary>
    /// 关闭烘干机的接口
    /// </summary>
    public void HongGanJiMachineStop()
    {
        kaiGuanGl_Close.FlashingOff();
        hongGanJiSwitch_Colse_Anim.Play("XuanQieJi_KaiGuan");
        // Stopping the clip first makes the IsPlaying check in HongGanJiStop false, so the chains
        // really stop.
        hongGanJi_Anim.Stop();
        HongGanJiStop();
    }
    /// <summary>
    /// 链条动画的播放
    /// </summary>
    public void ChainAnimArrayPlay()
    {
        for (i = 0; i < chainAnimArray.Length; i++)
        {
            chainAnimArray[i].enabled = true;
        }
    }
    /// <summary>
    /// 停止链条的动画
    /// </summary>
    public void HongGanJiStop()
    {
        if (!hongGanJi_Anim.IsPlaying("HongGanJi"))
        {
            // The gate reset and the flash sit inside the loop, so they run once per chain. With
            // an empty chainAnimArray they never run and the gate stays closed.
            for (i = 0; i < chainAnimArray.Length; i++)
            {
                chainAnimArray[i].enabled = false;
                hongGanJiRun_State = true;
                kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
            }
        }
    }
}
