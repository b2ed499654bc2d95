/*
 * Toggles a second machine between running and stopped. Start flashes the start switch and
 * disables every machineLianTiao component on the direct children of the animated object.
 * TuJiaoJiRun plays the switch clip, enables those components, plays TuJiaoJi and moves the
 * flashing from the start switch to the stop switch. TuJiaoJiStop reverses this. No flag gates
 * either call, so each can run repeatedly.
 */
using UnityEngine;

public class ProtrudeMachine : MonoBehaviour
{
    public static ProtrudeMachine instance;
    int i;
    public Animation tuJiaoJi_Anim;
    public Animation tuJiaoJiSwitch_Anim;
    public Animation tuJiaoJiSwitch_Close_Anim;
    public HighlightableObject kaiGuanGl;
    public HighlightableObject kaiGuanGl_Close;
    int count = 1;


    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);

        // Only direct children are checked; components on deeper descendants are left as they are.
        for (int i = 0; i < tuJiaoJi_Anim.transform.childCount; i++)
        {
            if (tuJiaoJi_Anim.transform.GetChild(i).gameObject.GetComponent<machineLianTiao>() != null)
            {
                tuJiaoJi_Anim.transform.GetChild(i).gameObject.GetComponent<machineLianTiao>().enabled = false;
            }
        }
    }
    private void Update()
    {
    }


    /// <summary>
    /// Has no state check, so calling it while running replays the clips and keeps the components
    /// enabled.
    /// </summary>
    public void TuJiaoJiRun() //按键运行方法
    {
        tuJiaoJiSwitch_Anim.Play("XuanQieJi_KaiGuan");
        ChainAnimArrayPlay();
        tuJiaoJi_Anim.Play("TuJiaoJi");
        kaiGuanGl.FlashingOff();
        kaiGuanGl_Close.FlashingOn(Color.clear, Color.red, 0.8f);
    }

    void ChainAnimArrayPlay()
    {
        for (int i = 0; i < tuJiaoJi_Anim.transform.childCount; i++)
        {
            if (tuJiaoJi_Anim.transform.GetChild(i).gameObject.GetComponent<machineLianTiao>() != null)
            {
                tuJiaoJi_Anim.transform.GetChild(i).gameObject.GetComponent<machineLianTiao>().enabled = true;
            }
        }
    }

    public void TuJiaoJiStop()
    {
        tuJiaoJiSwitch_Close_Anim.Play("XuanQieJi_KaiGuan");
        kaiGuanGl_Close.FlashingOff();
        // Animation.Stop with no argument halts every clip on this component, leaving the model
        // posed where the clip stopped.
        tuJiaoJi_Anim.Stop();
        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);

        // Disabling the components here pairs with the enabling in ChainAnimArrayPlay.
        for (int i = 0; i < tuJiaoJi_Anim.transform.childCount; i++)
        {
            if (tuJiaoJi_Anim.transform.GetChild(i).gameObject.GetComponent<machineLianTiao>() != null)
            {
                tuJiaoJi_Anim.transform.GetChild(i).gameObject.GetComponent<machineLianTiao>().enabled = false;
            }
        }

    }
}
