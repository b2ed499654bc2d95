/*
 * Runs the sanding machine from its two switches: a start call plays the switch and machine
 * animations, enables every machineLianTiao found on the direct children of shaGuangJi_Obj and
 * moves the red flash to the close switch; a close call stops the machine animation, turns those
 * components off again and returns the flash to the start switch.
 */
using UnityEngine;

public class ShaGuangJiContr : MonoBehaviour
{
    public static ShaGuangJiContr instance;
    int i;
    [SerializeField] GameObject shaGuangJi_Obj;
    public Animation shaGuangJi_Anim;
    public Animation shaGuangJiSwitch_Anim;
    public Animation shaGuangJiSwitch_Close_Anim;
    public machineLianTiao[] chainAnimArray;
    public HighlightableObject kaiGuanGl;
    public HighlightableObject kaiGuanGl_Close;
    bool shaGuangJiRun_State = true;
    // Use this for initialization
    void Start()
    {
        if (instance == null) //初始化静态变量
        {
            instance = this;
        }
        // Called before the first flash so the chains start idle; the machine clip is not playing
        // yet, so the guard in ShaGuanJiUVStop passes.
        ShaGuanJiUVStop();
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 砂光机开关被点击
    /// </summary>
    public void ShaGuangJiRun()
    {

        if (shaGuangJiRun_State == true)
        {
            shaGuangJiSwitch_Anim.Play("XuanQieJi_KaiGuan");
            ChainAnimArrayPlay();
            shaGuangJi_Anim.Play("ShaGuangJi");
            kaiGuanGl.FlashingOff();
            kaiGuanGl_Close.FlashingOn(Color.clear, Color.red, 0.8f);
        }
    }
    /// <summary>
    /// 关闭砂光机
    /// </summary>
    public void ShaGuangJiClose()
    {
        // Stopping first is needed: ShaGuanJiUVStop only disables the chains while the ShaGuangJi
        // clip is not playing.
        shaGuangJi_Anim.Stop();
        ShaGuanJiUVStop();
        kaiGuanGl_Close.FlashingOff();
        shaGuangJiSwitch_Close_Anim.Play("XuanQieJi_KaiGuan");
        shaGuangJiRun_State = true;
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
    }
    /// <summary>
    /// 链条动画数组播放
    /// </summary>
    public void ChainAnimArrayPlay()
    {
        // Only direct children are scanned, so a machineLianTiao on a grandchild is left
        // untouched; children without one are skipped.
        for (i = 0; i < shaGuangJi_Obj.transform.childCount; i++)
        {
            if (shaGuangJi_Obj.transform.GetChild(i).GetComponent<machineLianTiao>() != null)
            {
                shaGuangJi_Obj.transform.GetChild(i).GetComponent<machineLianTiao>().enabled = true;
            }
        }
    }
    /// <summary>
    /// 关闭链条
    /// </summary>
    public void ShaGuanJiUVStop()
    {
        if (!shaGuangJi_Anim.IsPlaying("ShaGuangJi"))
        {
            for (i = 0; i < shaGuangJi_Obj.transform.childCount; i++)
            {
                if (shaGuangJi_Obj.transform.GetChild(i).GetComponent<machineLianTiao>() != null)
                {
                    shaGuangJi_Obj.transform.GetChild(i).GetComponent<machineLianTiao>().enabled = false;
                    kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
                }
            }
        }
    }
}
