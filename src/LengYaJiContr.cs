/*
 * Runs a four-step board placing sequence before the machine may start. Each frame, Update
 * raycasts from the mouse. A left click on the current board plays its clip, disables that board
 * and enables the next one. The count field tracks progress. Only after the fourth board does
 * lengYaJiRun_State open, which lets LengYaJiRun play the switch and machine clips. ResetLengYaJi
 * returns everything to the first board.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 冷压机控制脚本
/// </summary>
public class LengYaJiContr : MonoBehaviour
{
    public static LengYaJiContr instance;
    private int i;
    /// <summary>
    /// Index of the board the user must click next, from 0 to 4. When it reaches 4, all boards are
    /// placed.
    /// </summary>
    private int count;
    public Animation lengYaJi_Anim;
    public Animation lengYaJiSwitch_Anim;
    public machineLianTiao[] chainAnimArray;
    [SerializeField]
    private GameObject[] muBanArray;
    /// <summary>
    /// Starts false, so LengYaJiRun does nothing until ClickMuBan has counted four boards.
    /// </summary>
    private bool lengYaJiRun_State;
    public HighlightableObject kaiGuanGl;

    void Start()
    {
        if (instance == null) instance = this;
        // Plays the idle clip once at startup. The click sequence is not initialised here;
        // ResetLengYaJi does that.
        lengYaJi_Anim.Play("LengYaJi_0");
    }
    void Update()
    {
        ClickMuBan();
    }

    /// <summary>
    /// 冷压机运行的接口
    /// </summary>
    public void LengYaJiRun()
    {
        if (lengYaJiRun_State)
        {
            lengYaJiSwitch_Anim.Play("XuanQieJi_KaiGuan");
            lengYaJi_Anim.Play("LengYaJi");
            kaiGuanGl.FlashingOff();
        }
    }
    /// <summary>
    /// 链条动画的播放
    /// </summary>
    public void ChainAnimArrayPlay()
    {
        for (i = 0; i < chainAnimArray.Length; i++)
        {
            chainAnimArray[i].enabled = true;
        }
    }
    /// <summary>
    /// 停止链条的动画
    /// </summary>
    public void LengYaJiStop()
    {
        // The chains stop only if the LengYaJi clip has finished; while it is still playing, the
        // call has no effect.
        if (!lengYaJi_Anim.IsPlaying("LengYaJi"))
        {
            for (i = 0; i < chainAnimArray.Length; i++)
            {
                chainAnimArray[i].enabled = false;
            }
        }
    }

    /// <summary>
    /// 点击木板的方法
    /// </summary>
    private void ClickMuBan()
    {
        Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitInfo;
        if (Physics.Raycast(mouseRay, out hitInfo))
        {
            // Only colliders whose parent is named Ani@LengYa count.
            if (Input.GetMouseButtonDown(0) && hitInfo.collider.transform.parent != null && hitInfo.collider.transform.parent.gameObject.name == "Ani@LengYa")
            {
                // Any of the four names is accepted. The board that advances is always
                // muBanArray[count], so the order depends on only the current board's collider
                // being enabled.
                if (hitInfo.collider.gameObject.name == "LY_MuBan02" || hitInfo.collider.gameObject.name == "LY_MuBan03" || hitInfo.collider.gameObject.name == "LY_MuBan04" || hitInfo.collider.gameObject.name == "LY_MuBan05")
                {
                    muBanArray[count].GetComponent<HighlightableObject>().FlashingOff();
                    muBanArray[count].GetComponent<MeshCollider>().enabled = false;
                    if (count <= 3)
                    {
                        // Clip numbers run backwards from the count. For example, count 0 plays
                        // MuBan_5 and count 3 plays MuBan_2.
                        lengYaJi_Anim.Play("MuBan_" + (5 - count));
                        // At count 3 there is no later board to arm, so only the first three
                        // clicks enable a successor.
                        if (count < 3)
                        {
                            muBanArray[count + 1].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);
                            muBanArray[count + 1].GetComponent<MeshCollider>().enabled = true;
                        }
                        count++;
                    }
                    if (count == 4)
                    {
                        lengYaJiRun_State = true;
                        kaiGuanGl.FlashingOn(Color.clear, Color.red, 0.8f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 重置的方法
    /// </summary>
    public void ResetLengYaJi()
    {
        // Disables every board first, so only board 0 can be hit afterwards. The array needs at
        // least four entries.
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
