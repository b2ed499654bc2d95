/*
 * Drives the gluing machine in two steps. ClickMuBan, run every frame, lets the player pick one of
 * the five named boards; this hides the clicked board, shows the loaded board objects, plays
 * TuJiaoJi_0 and arms the switch. TuJiaoJiRun then plays the switch and machine animations, starts
 * the chain scrollers and reopens board picking, while TuJiaoJiStop turns the scrollers off once
 * the TuJiaoJi clip is no longer playing. tuJiaoJiRun_State and clickMuBan_State alternate, so a
 * board must be loaded before each run.
 */
using UnityEngine;

public class TuJiaoJiContr : MonoBehaviour
{
    public static TuJiaoJiContr instance;
    int i;
    /// <summary>
    /// Index of the next board in muBanBoxArray to unlock; it starts at 1 because Start leaves only
    /// index 0 clickable.
    /// </summary>
    int count = 1;
    public Animation tuJiaoJi_Anim;
    public Animation tuJiaoJiSwitch_Anim;
    public machineLianTiao chainAnimArray;
    public JiaoUv chainAnimJiaoUv;
    bool tuJiaoJiRun_State;
    bool clickMuBan_State = true;
    public GameObject[] muBanBoxArray;
    public GameObject muBan;
    public GameObject muBan01;
    public HighlightableObject kaiGuanGl;
    // Use this for initialization
    void Start() //涂胶机
    {
        if (instance == null) //初始化静态变量
        {
            instance = this;
        }
        // Starts at 1, so only the first board keeps its collider and can be hit by the raycast.
        for (i = 1; i < muBanBoxArray.Length; i++)
        {
            muBanBoxArray[i].GetComponent<BoxCollider>().enabled = false;
        }
        muBan.SetActive(false);
    }
    /// <summary>
    /// 检测木板点击
    /// </summary>
    void Update()
    {
        ClickMuBan();
    }
    /// <summary>
    /// 开关被点击
    /// </summary>
    public void TuJiaoJiRun()
    {
        if (tuJiaoJiRun_State)
        {
            tuJiaoJiSwitch_Anim.Play("XuanQieJi_KaiGuan");
            ChainAnimArrayPlay();
            tuJiaoJi_Anim.Play("TuJiaoJi");
            tuJiaoJiRun_State = false;
            clickMuBan_State = true;
            muBan01.SetActive(false);
            kaiGuanGl.FlashingOff();
        }
        else
        {
            // With the flag cleared, a switch click comes either during a run or before any board
            // was picked, and the message tells which.
            if (tuJiaoJi_Anim.IsPlaying("TuJiaoJi"))
            {
                machineUI.instance.TsInformationBoxXs("机器正在运行中，请勿在点击机器开关");
            }
            else
            {
                machineUI.instance.TsInformationBoxXs("请先拾取红色闪烁的木板后再开机");
            }
        }
    }
    /// <summary>
    /// 链条动画数组播放
    /// </summary>
    public void ChainAnimArrayPlay()
    {
        chainAnimArray.enabled = true;
        chainAnimJiaoUv.enabled = true;
    }

    /// <summary>
    /// 机器停止
    /// </summary>
    public void TuJiaoJiStop()
    {
        if (!tuJiaoJi_Anim.IsPlaying("TuJiaoJi"))
        {
            chainAnimArray.enabled = false;
            chainAnimJiaoUv.enabled = false;
        }
    }
    /// <summary>
    /// 点击木板
    /// </summary>
    void ClickMuBan()
    {
        // Repeated every frame, so the first board keeps flashing even after it has been hidden.
        muBanBoxArray[0].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);
        RaycastHit hitInfo;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hitInfo))
        {
            if (Input.GetMouseButtonDown(0))
            {
                // This block only reports why a click on a board is refused; the block below does
                // the loading, and its own guards keep both from acting on the same click.
                if (hitInfo.collider.gameObject.name == "TuJiao_MuBan01" ||
                    hitInfo.collider.gameObject.name == "TuJiao_MuBan02" ||
                    hitInfo.collider.gameObject.name == "TuJiao_MuBan03" ||
                    hitInfo.collider.gameObject.name == "TuJiao_MuBan04" ||
                    hitInfo.collider.gameObject.name == "TuJiao_MuBan05")
                {
                    if (tuJiaoJi_Anim.IsPlaying("TuJiaoJi"))
                    {
                        machineUI.instance.TsInformationBoxXs("涂胶机正在运行中，请勿在点击木板。");
                    }
                    else if (clickMuBan_State == false)
                    {
                        machineUI.instance.TsInformationBoxXs("涂胶机上已有木板，请勿在点击木板，请按开关。");
                    }
                }
            }
            if (Input.GetMouseButtonDown(0) && !tuJiaoJi_Anim.IsPlaying("TuJiaoJi") && !tuJiaoJiSwitch_Anim.IsPlaying("TuJiaoJi_KaiGuan"))
            {
                if (hitInfo.collider.gameObject.name == "TuJiao_MuBan01" ||
                    hitInfo.collider.gameObject.name == "TuJiao_MuBan02" ||
                    hitInfo.collider.gameObject.name == "TuJiao_MuBan03" ||
                    hitInfo.collider.gameObject.name == "TuJiao_MuBan04" ||
                    hitInfo.collider.gameObject.name == "TuJiao_MuBan05")
                {
                    if (clickMuBan_State == true)
                    {
                        Debug.Log(hitInfo.collider.gameObject.name);
                        tuJiaoJiRun_State = true;
                        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
                        clickMuBan_State = false;
                        muBan.SetActive(true);
                        muBan01.SetActive(true);
                        tuJiaoJi_Anim.Play("TuJiaoJi_0");
                        hitInfo.collider.gameObject.SetActive(false);
                        // Example with five boards: the first pick unlocks index 1 and sets count
                        // to 2; after the fourth pick unlocks index 4, count is 5, so the fifth
                        // pick unlocks nothing.
                        if (count < muBanBoxArray.Length)
                        {
                            muBanBoxArray[count].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);
                            muBanBoxArray[count].GetComponent<BoxCollider>().enabled = true;
                            count++;
                        }
                    }
                }
            }

        }
    }
}
