/*
 * Runs the same eight-plate loading sequence as the first press, but for targets under "Box2Zu".
 * It adds a timed clock view after the press runs: ReYaJiRun schedules OpenClock, and OpenClock
 * schedules CloseClock. OpenClock shows the zhishidian panel with its sprite, activates ClockCam
 * and starts the clock Animator. With a press at time t, the clock opens at t+10 seconds and
 * closes at t+25. Loading state lives in count and j, and the run flag gates the single press.
 * ResetMachine, called from Start, rewinds the loading state and cancels a pending clock.
 */
using UnityEngine;
using UnityEngine.UI;

public class PressMachineOneClock : MonoBehaviour
{
    public static PressMachineOneClock instance;
    /// <summary>
    /// count is the next target to enable, j is the number of plates loaded, and i is a shared loop
    /// counter.
    /// </summary>
    int count = 1, i, j;
    public Animation reYaJi_Anim;
    public Animation reYaJiSwitch_Anim;
    bool reYaJiRun_State;
    public GameObject[] tsTuBanArray, tuBanArray;
    public HighlightableObject kaiGuan;
    /// <summary>
    /// Private but set in the Inspector; its first child must carry an Animator with a StartClock
    /// bool.
    /// </summary>
    [SerializeField]
    GameObject ClockCam;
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
            reYaJi_Anim.Play("YaXia");
            reYaJiRun_State = false;
            // The 10-second delay lets the press-down clip play before the clock view appears.
            Invoke("OpenClock", 10);
        }
    }

    void OpenClock()
    {
        zhishidian.SetActive(true);
        zhishidian_Image.sprite = zhishidian_Sprite;
        ClockCam.SetActive(true);
        // Uses child order: the Animator is taken from child index 0 only.
        ClockCam.transform.GetChild(0).GetComponent<Animator>().SetBool("StartClock",true);
        Invoke("CloseClock", 15);
    }

    public void ResetMachine() //重置方法
    {
        reYaJi_Anim.Play("ResetAnim");
        // A clock still to open stays shut; one already open closes on its own timer.
        CancelInvoke("OpenClock");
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
            tsTuBanArray[i].GetComponent<BoxCollider>().enabled = false;
        }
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
            // Separate parent names keep this component from reacting to targets meant for the
            // other press scripts.
            if (hit.collider.gameObject.transform.parent != null && hit.collider.gameObject.transform.parent.name == "Box2Zu")
            {
                if (hit.collider.gameObject.name == "Cube1" || hit.collider.gameObject.name == "Cube2" ||
                hit.collider.gameObject.name == "Cube3" || hit.collider.gameObject.name == "Cube4" ||
                hit.collider.gameObject.name == "Cube5" || hit.collider.gameObject.name == "Cube6" ||
                hit.collider.gameObject.name == "Cube7" || hit.collider.gameObject.name == "Cube8")
                {
                    // On the fifth valid click, j is 4, so tuBanArray[4] shows, "MuBan5" plays and
                    // j becomes 5.
                    tuBanArray[j].SetActive(true);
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
                    // Reaching eight plates arms the switch for ReYaJiRun.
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
    /// Plays the FanKai clip whenever it is called, with no check of the run flag or loading state.
    /// </summary>
    public void HouXuAnim()
    {
        reYaJi_Anim.Play("FanKai");
    }

    /// <summary>
    /// Called 15 seconds after OpenClock; it hides both objects that OpenClock showed.
    /// </summary>
    void CloseClock()
    {
        ClockCam.SetActive(false);
        zhishidian.SetActive(false);
    }
}
