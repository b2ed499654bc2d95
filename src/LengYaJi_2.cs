/*
 * Runs a press from its flashing switch: LengYaJiRun plays the switch and press animations and
 * schedules two timed steps, showing a knowledge-point image after 6.5 seconds and restoring the
 * start state after 15. The plate-clicking routine follows the same four-plate order as the other
 * press script but answers only to colliders whose parent is Ani@LengYa_2.
 */
using UnityEngine;
using UnityEngine.UI;

public class LengYaJi_2 : MonoBehaviour {
    public static LengYaJi_2 instance;
    public Animation lengYaJi_Anim;
	public Animation lengYaJiSwitch_Anim;
	
    /// <summary>
    /// count is the number of plates placed and the index of the plate clickable now.
    /// </summary>
    int i,count;
    /// <summary>
    /// 模板数组 添加点击时间
    /// </summary>
    [SerializeField]
    GameObject[] muBanArray;
	bool lengYaJiRun_State = false;
	
	public HighlightableObject kaiGuanGl;
	public GameObject zhishidian;
	public Image zhishidian_Image;
	public Sprite zhishidian_Sprite;
	void Start () {
	    if(instance == null)
		{
			instance = this;
		}
		// The switch flashes from the start, and LengYaJiRun checks no flag, so the press can run
		// without plates placed.
		kaiGuanGl.FlashingOn(Color.clear,Color.red, 0.8f);
	}
	void Update () {
	}
	
	
	/// <summary>
    /// 冷压机运行
    /// </summary>
	public void LengYaJiRun()
	{
		lengYaJiSwitch_Anim.Play("XuanQieJi_KaiGuan");
        lengYaJi_Anim.Play("LengYaJi");	
		kaiGuanGl.FlashingOff();
		
		// Pressing the switch again restarts both timers from this run.
		CancelInvoke();
		Invoke("ZhiShiDian",6.5f);
		Invoke("ResetLengYaJi",15f);
	}
	
	
	/// <summary>
    /// 监听选择模板的碰撞检测
    /// </summary>
    void ClickMuBan()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))//射线碰撞
        {
            if (Input.GetMouseButtonDown(0))//左击有效
            {
                if (hit.collider.transform.parent.gameObject.name == "Ani@LengYa_2")
                {
                    if (hit.collider.gameObject.name == "LY_MuBan02" || hit.collider.gameObject.name == "LY_MuBan03" || hit.collider.gameObject.name == "LY_MuBan04" || hit.collider.gameObject.name == "LY_MuBan05")
                    {
                        //让当前的模板变为不能点击状态
                        muBanArray[count].GetComponent<HighlightableObject>().FlashingOff();
                        muBanArray[count].GetComponent<MeshCollider>().enabled = false;
                        if (count <= 3)
                        {
                            // count 0 plays MuBan_5, down to count 3 playing MuBan_2.
                            lengYaJi_Anim.Play("MuBan_" + (5 - count));
                            if (count < 3)
                            {
                                //让下一个能够被点击
                                muBanArray[count + 1].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);
                                muBanArray[count + 1].GetComponent<MeshCollider>().enabled = true;
                            }
                            count++;
                        }
                        if (count == 4)
                        {
						    lengYaJiRun_State = true;
							kaiGuanGl.FlashingOn(Color.clear,Color.red, 0.8f);
                        }
                    }
                }
            }
        }
    }
	
    
	/// <summary>
    /// 还原状态
    /// </summary>
    public void ResetLengYaJi()
    {
        // Returns the press to StartState, makes the switch flash for another run and hides the
        // panel that ZhiShiDian showed.
        lengYaJi_Anim.Play("StartState");	
		kaiGuanGl.FlashingOn(Color.clear,Color.red, 0.8f);
		zhishidian.SetActive(false);
    }
	
	/// <summary>
	/// Called only through Invoke by its string name, so that name has to stay in step with the
	/// call in LengYaJiRun.
	/// </summary>
	void ZhiShiDian()
	{
		zhishidian.SetActive(true);
		zhishidian_Image.sprite = zhishidian_Sprite;
	}
}
