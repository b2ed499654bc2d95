/*
 * Drives a click-through loading sequence for a press. Each frame a ray is cast from the mouse,
 * and a left click on a child named Cube1 to Cube8 under an object named "Box1Zu" does four
 * things: it shows the next plate, plays that plate's numbered clip, turns off the clicked
 * collider and moves the flashing, clickable marker to the next target. After eight plates,
 * kaiGuan flashes and ReYaJiRun may play the press-down clip. ResetMachine is called from Start
 * and returns every counter, plate and marker to the first step.
 */
using UnityEngine;

public class PressMachineOne : MonoBehaviour
{
    /// <summary>
    /// Holds the first instance that runs Start; later instances leave it unchanged.
    /// </summary>
    public static PressMachineOne instance;
    /// <summary>
    /// count is the index of the next target to enable, j is how many plates are loaded and picks
    /// the next plate and clip, and i is a loop counter shared by the methods.
    /// </summary>
    int count = 1,i, j;
    public Animation reYaJi_Anim;
    public Animation reYaJiSwitch_Anim;
    bool reYaJiRun_State;
    public GameObject[] tsTuBanArray, tuBanArray;
    public HighlightableObject kaiGuan;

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
        // True only after the eighth plate, and cleared here and by the reset so a second press
        // does nothing.
        if (reYaJiRun_State)
        {
            reYaJiSwitch_Anim.Play("XuanQieJi_KaiGuan");
            kaiGuan.FlashingOff();
            reYaJi_Anim.Play("YaXia");
            reYaJiRun_State = false;
        }

    }

    public void ResetMachine() //重置方法
    {
        reYaJi_Anim.Play("ResetAnim");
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
        // Only the first target starts clickable, so targets must be clicked in array order.
        tsTuBanArray[0].GetComponent<BoxCollider>().enabled = true;
        tsTuBanArray[0].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);

        i = 0;
    }

    void MuBanAnimRun()
    {
        Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // The hit must occur on the same frame the button goes down, so holding the button
        // triggers nothing.
        if (Physics.Raycast(r, out hit) && Input.GetMouseButtonDown(0))
        {
            if (hit.collider.gameObject.transform.parent != null && hit.collider.gameObject.transform.parent.name == "Box1Zu")
            {
                if (hit.collider.gameObject.name == "Cube1" || hit.collider.gameObject.name == "Cube2" ||
                hit.collider.gameObject.name == "Cube3" || hit.collider.gameObject.name == "Cube4" ||
                hit.collider.gameObject.name == "Cube5" || hit.collider.gameObject.name == "Cube6" ||
                hit.collider.gameObject.name == "Cube7" || hit.collider.gameObject.name == "Cube8")
                {
                    // For the third valid click, j is 2, so tuBanArray[2] appears, "MuBan3" plays
                    // and j becomes 3.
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
                    // The eighth valid click brings j to 8 and arms the switch.
                    if (j == 8)
                    {
                        reYaJiRun_State = true;
                        kaiGuan.FlashingOn(Color.clear, Color.red, 0.8f);
                    }

                }
            }
        }

    }
}
