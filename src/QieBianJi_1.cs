/*
 * Drives the edge-cutting machine from its two switches. QieBianJiRun sets the Animator run bool,
 * enables every machineLianTiao in chainAnimArray, and moves the red flashing from the start
 * switch to the stop switch. QieBianJiClose reverses all three steps and calls QieBianJiStop to
 * disable the chains again. The methods share the field i as their loop counter.
 */
using UnityEngine;

public class QieBianJi_1 : MonoBehaviour
{
    public static QieBianJi_1 instance;

    int i;

    private bool qieBianJiRun_State = true;

    public Animator qieBianJi_Anim;
    public Animation qieBianJiSwitch_Anim;
    public Animation shaGuangJiSwitch_Close_Anim;


    public machineLianTiao[] chainAnimArray;

    public HighlightableObject kaiGuanGl;
    public HighlightableObject kaiGuanGl_Close;

    // Use this for initialization
    void Start()
    {
        //单例模式
        if (instance == null)
        {
            // Only the first instance to start is stored; later instances leave the static field
            // unchanged.
            instance = this;
        }
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
        for (i = 0; i < chainAnimArray.Length; i++)
        {
            // The chains stay disabled from startup until QieBianJiRun enables them.
            chainAnimArray[i].enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void QieBianJiRun()
    {
        if (qieBianJiRun_State == true)
        {
            //切边机开关展示
            qieBianJiSwitch_Anim.Play("XuanQieJi_KaiGuan");

            ChainAnimArrayPlay();

            // Both bools are set together, so the Animator never sees run and close true at the
            // same time.
            qieBianJi_Anim.SetBool("QieBianJi_Run",true);
            qieBianJi_Anim.SetBool("QieBianJi_Close",false);
            kaiGuanGl.FlashingOff() ;
            kaiGuanGl_Close.FlashingOn(Color.clear, Color.red, 0.8f);
        }
    }

    public void QieBianJiClose()
    {
        qieBianJi_Anim.SetBool("QieBianJi_Close", true);
        qieBianJi_Anim.SetBool("QieBianJi_Run", false);
        kaiGuanGl_Close.FlashingOff();
        shaGuangJiSwitch_Close_Anim.Play("XuanQieJi_KaiGuan");
        // This field is only ever set to true in the code shown, so the guard in QieBianJiRun
        // passes on each call.
        qieBianJiRun_State = true;
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
        QieBianJiStop();
    }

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
