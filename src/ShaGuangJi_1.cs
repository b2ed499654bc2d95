/*
 * Drives the sanding machine. ShaGuangJiRun plays the "ShaGuangJi" clip and turns on every
 * machineLianTiao found on the direct children of shaGuangJi_Obj. ShaGuangJiClose stops the clip
 * and then turns those components off through ShaGuanJiUVStop. The children are looked up each
 * time a method runs, so children added or removed in the scene are picked up.
 */
using UnityEngine;

public class ShaGuangJi_1 : MonoBehaviour
{
    public static ShaGuangJi_1 instance;

    private bool shaGuangJiRun_State=true;
    int i;

    [SerializeField]
    private GameObject shaGuangJi_Obj;
    //打磨机动画
    public Animation shaGuangJi_Anim;
    //打磨机开关电源
    public Animation shaGuangJiSwitch_Anim;

    public Animation shaGuangJiSwitch_Close_Anim;

    public machineLianTiao[] chainAnimArray;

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

        // Start also moves the flashing highlight to the start switch; ShaGuanJiUVStop sets the
        // same flashing for each child it disables.
        ShaGuanJiUVStop();
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
    }

    // Update is called once per frame
    void Update()
    {

    }
    //打磨机运行
    public void ShaGuangJiRun()
    {
        if (shaGuangJiRun_State == true)
        {
            //打磨机开关展示
            shaGuangJiSwitch_Anim.Play("XuanQieJi_KaiGuan");

            ChainAnimArrayPlay();

            shaGuangJi_Anim.Play("ShaGuangJi");
            kaiGuanGl.FlashingOff();
            kaiGuanGl_Close.FlashingOn(Color.clear, Color.red, 0.8f);
        }
    }
    //打磨机关闭
    public void ShaGuangJiClose()
    {
        // Stop must come before ShaGuanJiUVStop: that method does nothing while the clip is
        // playing, so calling it first would leave the children enabled.
        shaGuangJi_Anim.Stop();
        ShaGuanJiUVStop();
        kaiGuanGl_Close.FlashingOff();
        shaGuangJiSwitch_Close_Anim.Play("XuanQieJi_KaiGuan");
        shaGuangJiRun_State = true;
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
    }
    /// <summary>
    /// 脸条动画循环播放
    /// </summary>
    public void ChainAnimArrayPlay()
    {
        for (i = 0; i < shaGuangJi_Obj.transform.childCount; i++)
        {
            // Only direct children are checked, not deeper descendants. Children without a
            // machineLianTiao are skipped.
            if (shaGuangJi_Obj.transform.GetChild(i).GetComponent<machineLianTiao>() != null)
            {
                shaGuangJi_Obj.transform.GetChild(i).GetComponent<machineLianTiao>().enabled = true;
            }
        }
    }
    /// <summary>
    /// 砂光机过程停止时 脸条UV贴图也停止
    /// </summary>
    public void ShaGuanJiUVStop()
    {
        // When the clip is playing this does nothing; Start and ShaGuangJiClose call it with the
        // clip stopped.
        if (shaGuangJi_Anim.IsPlaying("ShaGuangJi") == false)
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
