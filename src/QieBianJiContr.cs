/*
 * Runs a machine whose Animator uses two bools, QieBianJi_Run and QieBianJi_Close. QieBianJiRun
 * starts the switch clip and the chains, sets Run on and Close off, and moves the flashing
 * highlight to the close switch. QieBianJiClose reverses the bools, plays the close switch clip,
 * and restores the open switch's highlight and the run gate. It then disables the chains through
 * QieBianJiStop.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 切边机控制脚本
/// </summary>
public class QieBianJiContr : MonoBehaviour
{

    public static QieBianJiContr instance;
    private int i;
    public Animator qieBianJi_Anim;
    public Animation qieBianJiSwitch_Anim;
    public Animation shaGuangJiSwitch_Close_Anim;
    public machineLianTiao[] chainAnimArray;
    public HighlightableObject kaiGuanGl;
    public HighlightableObject kaiGuanGl_Close;
    /// <summary>
    /// Starts true, so the first QieBianJiRun call goes through. QieBianJiClose sets it true again.
    /// </summary>
    private bool qieBianJiRun_State = true;

    void Start()
    {
        if (instance == null) instance = this;
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
        // The chains are disabled at startup, so they move only after QieBianJiRun.
        for (i = 0; i < chainAnimArray.Length; i++)
        {
            chainAnimArray[i].enabled = false;
        }
    }

    void Update()
    {

    }

    /// <summary>
    /// 切边机运行的方法
    /// </summary>
    public void QieBianJiRun()
    {
        if (qieBianJiRun_State)
        {
            qieBianJiSwitch_Anim.Play("XuanQieJi_KaiGuan");
            ChainAnimArrayPlay();
            // Both bools are always written together with opposite values, so the Animator never
            // sees Run and Close both true.
            qieBianJi_Anim.SetBool("QieBianJi_Run", true);
            qieBianJi_Anim.SetBool("QieBianJi_Close", false);
            kaiGuanGl.FlashingOff();
            kaiGuanGl_Close.FlashingOn(Color.clear, Color.red, 0.8f);
        }
    }
    /// <summary>
    /// 关闭切边机的方法
    /// </summary>
    public void QieBianJiClose()
    {
        qieBianJi_Anim.SetBool("QieBianJi_Close", true);
        qieBianJi_Anim.SetBool("QieBianJi_Run", false);
        kaiGuanGl_Close.FlashingOff();
        // Plays the close switch's own Animation. The open switch's clip is played on
        // qieBianJiSwitch_Anim instead.
        shaGuangJiSwitch_Close_Anim.Play("XuanQieJi_KaiGuan");
        qieBianJiRun_State = true;
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
        QieBianJiStop();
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

    public void QieBianJiStop()
    {
        for (i = 0; i < chainAnimArray.Length; i++)
        {
            chainAnimArray[i].enabled = false;
        }
    }
}
