/*
 * Drives the rotary cutter in the same two steps as the gluing machine. ClickYuanMu, run every
 * frame, accepts a click on one of six named logs only when the cutter and its switch animation
 * are idle and no log is loaded; it hides the log, shows yuanMu, plays XuanQieJi_0 and unlocks the
 * next log in yuanMuArray. XuanQieJiRun then starts the switch, chains and main clip and reopens
 * log picking, and XuanQieJiStop shuts the chains down in two stages near the clip's end.
 */
using UnityEngine;

public class XuanQieJiContr : MonoBehaviour
{
    public static XuanQieJiContr instance;
    int i;
    /// <summary>
    /// Next index in yuanMuArray to highlight and enable; index 0 is never unlocked here, and Start
    /// changes no colliders, so its clickability comes from the scene.
    /// </summary>
    int count = 1;
    public Animation xuanQieJi_Anim;
    public Animation xuanQieSwitch_Anim;
    public machineLianTiao[] chainAnimArray;
    [SerializeField] public GameObject yuanMu;  //需要操作的object 
    public bool xuanQieJiRun_State;
    public bool clickYuanMu_State = true;
    public GameObject[] yuanMuArray;
    public HighlightableObject kaiGuanGl;
    // Use this for initialization
    void Start() //旋切机
    {
        if(instance==null) //初始化静态变量
        {
            instance = this;
        }
    }
    /// <summary>
    /// 检测圆木点击
    /// </summary>
    void Update()
    {
        ClickYuanMu();
    }
    /// <summary>
    /// 开关被点击
    /// </summary>
    public void XuanQieJiRun()
    {
        // True only after a log was loaded; it is cleared here so a second switch click, during or
        // after the run, only shows a message until another log is picked.
        if(xuanQieJiRun_State)
        {
            xuanQieSwitch_Anim.Play("XuanQieJi_KaiGuan");
            ChainAnimArrayPlay();
            xuanQieJi_Anim.Play("XuanQieJi");
            kaiGuanGl.FlashingOff();
            xuanQieJiRun_State = false;
            clickYuanMu_State = true;
        }
        else
        {
            if(xuanQieJi_Anim.IsPlaying("XuanQieJi"))
            {
                machineUI.instance.TsInformationBoxXs("机器正在运行中，请勿在点击机器开关");
            }
            else
            {
                machineUI.instance.TsInformationBoxXs("请先拾取红色闪烁的圆木段后再开机");
            }
        }
    }
    /// <summary>
    /// 链条动画数组播放
    /// </summary>
    public void ChainAnimArrayPlay()
    {
        for (i = 0; i < chainAnimArray.Length; i++)
        {
            chainAnimArray[i].enabled = true;
        }
    }
    /// <summary>
    /// 机器停止
    /// </summary>
    public void XuanQieJiStop()
    {
        // Staggered stop: chains from index 2 on go off at 95% of the clip and indices 0 and 1 at
        // 98%; with normalizedTime 0.96 only the first group is off. chainAnimArray needs at least
        // two entries, or the second block indexes out of range.
        if(!xuanQieJi_Anim.IsPlaying("XuanQieJi") || xuanQieJi_Anim["XuanQieJi"].normalizedTime >= 0.95f)
        {
            for (i = 2; i < chainAnimArray.Length; i++)
            {
                chainAnimArray[i].enabled = false;
            }
        }
        if (!xuanQieJi_Anim.IsPlaying("XuanQieJi") || xuanQieJi_Anim["XuanQieJi"].normalizedTime >= 0.98f)
        {
            chainAnimArray[0].enabled = false;
            chainAnimArray[1].enabled = false;
        }
    }
    /// <summary>
    /// 点击圆木
    /// </summary>
    void ClickYuanMu()
    {
        // Called every frame, so the first log's flash is re-applied continuously.
        yuanMuArray[0].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);
        RaycastHit hitInfo;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hitInfo))
        {
            if(Input.GetMouseButtonDown(0))
            {
                if (hitInfo.collider.gameObject.name == "XQJ_YuanMu1" ||
                    hitInfo.collider.gameObject.name == "XQJ_YuanMu2" ||
                    hitInfo.collider.gameObject.name == "XQJ_YuanMu3" ||
                    hitInfo.collider.gameObject.name == "XQJ_YuanMu4" ||
                    hitInfo.collider.gameObject.name == "XQJ_YuanMu5" ||
                    hitInfo.collider.gameObject.name == "XQJ_YuanMu6")
                {
                    if(xuanQieJi_Anim.IsPlaying("XuanQieJi"))
                    {
                        machineUI.instance.TsInformationBoxXs("旋切机正在运行中，请勿在点击圆木段。");
                    }
                    else if(clickYuanMu_State == false)
                    {
                        machineUI.instance.TsInformationBoxXs("旋切机上已有圆木段，请勿在点击圆木段。");
                    }
                }
            }
            // The same click reaches both blocks; while the cutter plays or a log is already
            // loaded, this block is skipped or its inner check fails, so only the message above
            // shows.
            if (Input.GetMouseButtonDown(0) && !xuanQieJi_Anim.IsPlaying("XuanQieJi") && !xuanQieSwitch_Anim.IsPlaying("XuanQieJi_KaiGuan") )
            {
                if(hitInfo.collider.gameObject.name == "XQJ_YuanMu1" ||
                    hitInfo.collider.gameObject.name == "XQJ_YuanMu2" ||
                    hitInfo.collider.gameObject.name == "XQJ_YuanMu3" ||
                    hitInfo.collider.gameObject.name == "XQJ_YuanMu4" ||
                    hitInfo.collider.gameObject.name == "XQJ_YuanMu5" ||
                    hitInfo.collider.gameObject.name == "XQJ_YuanMu6"  )
                {
                    if(clickYuanMu_State == true)
                    {
                        xuanQieJiRun_State = true;
                        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
                        clickYuanMu_State = false;
                        yuanMu.SetActive(true);
                        xuanQieJi_Anim.Play("XuanQieJi_0");
                        hitInfo.collider.gameObject.SetActive(false);
                        if (count < yuanMuArray.Length)
                        {
                            yuanMuArray[count].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);
                            yuanMuArray[count].GetComponent<BoxCollider>().enabled = true;
                            count++;
                        }
                    }
                }
            }

        }
    }
}
