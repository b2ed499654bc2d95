/*
 * Runs a hot-press loading sequence: the player clicks highlighted trays one at a time, and each
 * click shows the next board and plays its animation. Update raycasts every frame. After five
 * boards, ReYaJiRun is unlocked; it plays the switch and press animations and stops the fan after
 * ten seconds. ResetMachine puts the counters, boards and colliders back to the first-tray state.
 */
using UnityEngine;
using DG.Tweening;

public class ReYaJiContr : MonoBehaviour 
{
	public static ReYaJiContr instance;
	int i=0;
	/// <summary>
	/// Number of loaded boards, which also picks the next board and the next TuBan clip.
	/// </summary>
	int j=0;
	public Animation reYaJi_Anim;
	public Animation reYaJiSwitch_Anim;
	/// <summary>
	/// Index of the next tray to enable. It starts at 1 because ResetMachine already enables tray
	/// 0.
	/// </summary>
	private int count=1;
	bool reYaJiRun_State;
	public GameObject[] tsTuBanArray;
	public GameObject[] tuBanArray;
	public HighlightableObject kaiGuan;
	public Animation fengShan_Anim;
	void Start () 
	{
		if(instance == null)
			instance = this;
		ResetMachine();
	}
	
	// Update is called once per frame
	void Update () 
	{ 
		
		MuBanAnimRun ();
}
	#region 写了一些按钮调用的事件
	public void ReYaJiRun()
	{
		if (reYaJiRun_State)
		{
			reYaJiSwitch_Anim.Play("XuanQieJi_KaiGuan");
			kaiGuan.FlashingOff();
			reYaJi_Anim.Play("ReYaJi");
			// The fan keeps running for ten seconds of the press run, then StopFengShanAnim halts
			// it.
			Invoke("StopFengShanAnim",10f);
				reYaJiRun_State=false;
		}
		else
		{
			machineUI.instance.TsInformationBoxXs("请加载木板后再操作，点击红色闪烁区域");
		}
	}
	#endregion
	//机器重置
	public  void ResetMachine()
	{
		reYaJi_Anim.Play("ResetAnim");
		reYaJiRun_State = false;
		kaiGuan.FlashingOff();
		count = 1;
		j=0;
		for(i=0;i<tuBanArray.Length;i++)
		{
			tuBanArray[i].SetActive(false);
		}
		for(i=0;i<tsTuBanArray.Length;i++)
		{
			tsTuBanArray[i].GetComponent<BoxCollider>().enabled=false;
		}
		// After a reset only the first tray is clickable, and later trays are enabled one by one.
		tsTuBanArray[0].GetComponent<BoxCollider>().enabled=true;
		tsTuBanArray[0].GetComponent<HighlightableObject>().FlashingOn(Color.clear,Color.red,0.8f);
		i=0;
	}
	#region 加载图板
	void MuBanAnimRun()
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		// A click counts only when the cursor ray hits a collider on the frame the left button
		// goes down.
		if (Physics.Raycast(ray, out hit)&&Input.GetMouseButtonDown(0)) 
		{
			if (hit.collider.gameObject.name == "RY_TuoPan_05" || hit.collider.gameObject.name == "RY_TuoPan_06" ||hit.collider.gameObject.name == "RY_TuoPan_07" ||hit.collider.gameObject.name == "RY_TuoPan_08" ||hit.collider.gameObject.name == "RY_TuoPan_09" ) 
			{
					fengShan_Anim.Play("FengShan");
					tuBanArray[j].SetActive(true);
					// Clip names start at 1, so the first board (j = 0) plays TuBan1.
					reYaJi_Anim.Play ("TuBan" + (j + 1));

					j++;
					hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
					for(i=0;i<tsTuBanArray.Length;i++)
					{
						tsTuBanArray[i].GetComponent<HighlightableObject>().FlashingOff();
					}
					// Once count reaches the tray array length, no further tray is highlighted or
					// enabled.
					if(count<tsTuBanArray.Length)
					{
						tsTuBanArray[count].GetComponent<HighlightableObject>().FlashingOn(Color.clear,Color.red,0.8f);
						tsTuBanArray[count].GetComponent<BoxCollider>().enabled=true;
						count++;
					}
			   // The fifth board unlocks ReYaJiRun and makes the start switch flash.
			   if (j==5)
					{
						reYaJiRun_State=true;
						machineUI.instance.TsInformationBoxXs("图板加载成功，请开启机器");
						kaiGuan.FlashingOn(Color.clear,Color.red,0.8f);
					}


			}  	

		}
	}
	#endregion
	void StopFengShanAnim()
	{
		fengShan_Anim.Stop();
	}
}
