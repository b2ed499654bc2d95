/*
 * Switches a machine between running and stopped. Start makes the on-switch flash and disables the
 * chain scripts, HongGanJiRun plays the switch and machine animations, moves the flashing to the
 * off-switch and enables those scripts, and HongGanJiStop reverses each step.
 */
using UnityEngine;

public class HongGanJi_1 : MonoBehaviour {
    public static HongGanJi_1 instance;
    /// <summary>
    /// 红干机的动画组件
    /// </summary>
    public Animation hongGanJi_Anim;
	
	public Animation hongGanJiSwitch_Anim;
	public Animation hongGanJiSwitch_Close_Anim;
   
	public HighlightableObject kaiGuanGl;
	public HighlightableObject kaiGuanGl_Close;
	
	[SerializeField]
	GameObject hongHanJi;
	
    void Start () {
        // Only the first instance to start becomes the shared one.
        if (instance == null)
        {
            instance = this;
        }
		kaiGuanGl.FlashingOn(Color.clear,Color.red, 0.8f);
		kaiGuanGl_Close.FlashingOff();
		ChainAnimArrayPlay(false);
    }
	
    void Update () {
	
	}
	
	
    /// <summary>
    /// 红干机运行 动画播放
    /// </summary>
    public void HongGanJiRun()
    {
		hongGanJiSwitch_Anim.Play("XuanQieJi_KaiGuan");
		kaiGuanGl.FlashingOff();
		kaiGuanGl_Close.FlashingOn(Color.clear,Color.red, 0.8f);
        hongGanJi_Anim.Play("HongGanJi");
		ChainAnimArrayPlay(true);
    }
	/// <summary>
    /// 红干机停止运行
    /// </summary>
	public void HongGanJiStop()
	{
	    
		hongGanJiSwitch_Close_Anim.Play("XuanQieJi_KaiGuan");
		kaiGuanGl_Close.FlashingOff();
		kaiGuanGl.FlashingOn(Color.clear,Color.red, 0.8f);
		hongGanJi_Anim.Stop();
		ChainAnimArrayPlay(false);
		
	}
	
	/// <summary>
	/// Looks only at direct children of hongHanJi, setting the enabled flag of each machineLianTiao
	/// found and skipping children without one.
	/// </summary>
	public void ChainAnimArrayPlay(bool flag)
	{
		for(int i=0;i<hongHanJi.transform.childCount;i++)
		{
			if(hongHanJi.transform.GetChild(i).GetComponent<machineLianTiao>() != null)
			{
	            hongHanJi.transform.GetChild(i).GetComponent<machineLianTiao>().enabled = flag;
			}
		}
	}
}
