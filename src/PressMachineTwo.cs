/*
 * Runs the eight-plate loading sequence for targets under "Box_2_2_1Zu". Unlike the other presses,
 * each clicked target is hidden as well as having its collider disabled. Once all plates are in,
 * ReYaJiRun starts two timers. One shows the zhishidian panel after 1 second, and that panel hides
 * itself 9 seconds later. A coroutine plays FanKai after 20 seconds. With a press at time t, the
 * panel appears at t+1, closes at t+10, and the machine opens at t+20. ResetMachine, run from
 * Start, restores targets, plates and markers and cancels any pending panel or opening.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PressMachineTwo : MonoBehaviour
{
    public static PressMachineTwo instance;
    /// <summary>
    /// count is the next target to enable, j is the number of plates loaded, and i is a loop
    /// counter reused by each method.
    /// </summary>
    int count = 1, i, j;
    public Animation reYaJi_Anim;
    public Animation reYaJiSwitch_Anim;
    bool reYaJiRun_State;
    public GameObject[] tsTuBanArray, tuBanArray;
    public HighlightableObject kaiGuan;
    public GameObject zhishidian;
    public Image zhishidian_Image;
    public Sprite zhishidian_Sprite;

    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        ResetMachine();
    }

    private void Update()
    {
        MuBanAnimRun();
    }

    public void ReYaJiRun() //按键运行方法
    {
        if (reYaJiRun_State)
        {
            reYaJiSwitch_Anim.Play("XuanQieJi_KaiGuan");
            kaiGuan.FlashingOff();
            // This press uses the clip name "XiaYa", not the "YaXia" used by the first press.
            reYaJi_Anim.Play("XiaYa");
            Invoke("ZhiShiDian",1);
            // The coroutine belongs to this component, so the StopAllCoroutines call in
            // ResetMachine can end it before FanKai plays.
            StartCoroutine(AnimQiYu());
            reYaJiRun_State = false;

        }
    }

    public void ResetMachine() //重置方法
    {
        reYaJi_Anim.Play("ResetAnim");
        // A run still under way stops here; a panel already shown closes on its own timer.
        CancelInvoke("ZhiShiDian");
        // Stops every coroutine started on this component, not only AnimQiYu.
        StopAllCoroutines();
        reYaJiRun_State = false;
        kaiGuan.FlashingOff();

        count = 1;
        j = 0;
        for (i = 0; i < tuBanArray.Length; i++)
        {
            tuBanArray[i].SetActive(false);
        }

        for (i = 0; i < tsTuBanArray.Length; i++)
        {
            // Loading hides each clicked target, so the reset shows them again.
            tsTuBanArray[i].SetActive(true);
            tsTuBanArray[i].GetComponent<BoxCollider>().enabled = false;
        }
        // Only the first target is clickable after a reset, which forces clicks in array order.
        tsTuBanArray[0].GetComponent<BoxCollider>().enabled = true;
        tsTuBanArray[0].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);

        i = 0;
    }

    void MuBanAnimRun()
    {
        Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(r, out hit) && Input.GetMouseButtonDown(0))
        {
            if (hit.collider.gameObject.transform.parent != null && hit.collider.gameObject.transform.parent.name == "Box_2_2_1Zu")
            {
                if (hit.collider.gameObject.name == "Cube1" || hit.collider.gameObject.name == "Cube2" ||
                hit.collider.gameObject.name == "Cube3" || hit.collider.gameObject.name == "Cube4" ||
                hit.collider.gameObject.name == "Cube5" || hit.collider.gameObject.name == "Cube6" ||
                hit.collider.gameObject.name == "Cube7" || hit.collider.gameObject.name == "Cube8")
                {
                    // Deactivating the target hides it at once; GetComponent below still finds its
                    // collider on the inactive object.
                    hit.collider.gameObject.SetActive(false);
                    tuBanArray[j].SetActive(true);
                    // For the first valid click, j is 0, so tuBanArray[0] shows and "MuBan1"
                    // plays.
                    reYaJi_Anim.Play("MuBan" + (j + 1));
                    j++;
                    hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;

                    //重置标签高亮
                    for (i = 0; i < tsTuBanArray.Length; i++)
                    {
                        tsTuBanArray[i].GetComponent<HighlightableObject>().FlashingOff();
                    }


                    //显示下一步
                    if (count < tsTuBanArray.Length)
                    {
                        tsTuBanArray[count].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);
                        tsTuBanArray[count].GetComponent<BoxCollider>().enabled = true;
                        count++;
                    }
                    // The eighth valid click arms the switch and starts it flashing.
                    if (j == 8)
                    {
                        reYaJiRun_State = true;
                        kaiGuan.FlashingOn(Color.clear, Color.red, 0.8f);
                    }

                }
            }
        }

    }

    /// <summary>
    /// Waits in scaled game time, so changing Time.timeScale also changes the 20-second delay.
    /// </summary>
    IEnumerator AnimQiYu()
    {
        yield return new WaitForSeconds(20);
        reYaJi_Anim.Play("FanKai");
    }

    /// <summary>
    /// Runs 1 second after the press. It sets the sprite each time and schedules its own close.
    /// </summary>
    void ZhiShiDian()
    {
        zhishidian.SetActive(true);
        zhishidian_Image.sprite = zhishidian_Sprite;
        Invoke("CloseZhiShiDian",9);
    }

    void CloseZhiShiDian()
    {
        zhishidian.SetActive(false);
    }
}
