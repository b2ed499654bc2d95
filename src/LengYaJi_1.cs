/*
 * Runs a plate-loading step before pressing. Four plates must be clicked in array order; each
 * click disables that plate's highlight and collider, plays its placement animation and makes the
 * next plate clickable. After the fourth, the switch flashes and LengYaJiRun is accepted, and a
 * run resets everything to the first plate after 15 seconds.
 */
using UnityEngine;
   
public class LengYaJi_1 : MonoBehaviour {
    public static LengYaJi_1 instance;
    public Animation lengYaJi_Anim;
	public Animation lengYaJiSwitch_Anim;

    /// <summary>
    /// count is how many plates are placed, 0 to 4, and also indexes the plate clickable now; i is
    /// only the reset loop counter.
    /// </summary>
    int i, count;
    /// <summary>
    /// 模板数组 添加点击时间
    /// </summary>
    [SerializeField]
    GameObject[] muBanArray;
	bool lengYaJiRun_State = false;
	public HighlightableObject kaiGuanGl;

    void Start () {
        if (instance == null)
        {
            instance = this;
        }
        ResetLengYaJi();
    }

    void Update () {
        ClickMuBan();
    }

    /// <summary>
    /// 冷压机运行
    /// </summary>
    public void LengYaJiRun()
    {
		// Ignored until all four plates are placed; the reset clears the flag again.
		if(lengYaJiRun_State)
		{
		    lengYaJiSwitch_Anim.Play("XuanQieJi_KaiGuan");
		    lengYaJi_Anim.Play("LengYaJi");
		    kaiGuanGl.FlashingOff();    
		    // The run flag stays true until the reset fires, so a second press within those 15
		    // seconds replays the animations and schedules another reset.
		    Invoke("ResetLengYaJi", 15f);
		}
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
                // The collider must be a direct child of Ani@LengYa_1, so a same-named plate under
                // another press does not count here.
                if (hit.collider.transform.parent != null && hit.collider.transform.parent.gameObject.name == "Ani@LengYa_1")
                {
                    if (hit.collider.gameObject.name == "LY_MuBan02" || hit.collider.gameObject.name == "LY_MuBan03" || hit.collider.gameObject.name == "LY_MuBan04" || hit.collider.gameObject.name == "LY_MuBan05")
                    {
                        //让当前的模板变为不能点击状态
                        muBanArray[count].GetComponent<HighlightableObject>().FlashingOff();
                        muBanArray[count].GetComponent<MeshCollider>().enabled = false;
                        if (count <= 3)
                        {
                            // Plates animate in reverse name order: count 0 plays MuBan_5, count 3
                            // plays MuBan_2.
                            lengYaJi_Anim.Play("MuBan_" + (5 - count));
                            if (count < 3)
                            {
                                //让下一个能够被点击
                                muBanArray[count + 1].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);
                                muBanArray[count + 1].GetComponent<MeshCollider>().enabled = true;
                            }
                            count++;
                        }
                        // After the fourth click no plate collider is left enabled, so no further
                        // plate click gets here until the reset.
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
    /// 冷压机复原动画
    /// </summary>
    public void ResetLengYaJi()
    {
        // Every plate loses its highlight and collider, then only plate 0 is made clickable,
        // matching count 0.
        for (i = 0; i < muBanArray.Length; i++)
        {
            muBanArray[i].GetComponent<HighlightableObject>().FlashingOff();
            muBanArray[i].GetComponent<MeshCollider>().enabled = false;
        }
        muBanArray[0].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);
        muBanArray[0].GetComponent<MeshCollider>().enabled = true;
		kaiGuanGl.FlashingOff();
        lengYaJi_Anim.Play("StartState");
        count = 0;
        lengYaJiRun_State = false;
    }
}
