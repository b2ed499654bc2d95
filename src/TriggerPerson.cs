using UnityEngine;

public class TriggerPerson : MonoBehaviour
{
    /// <summary>
    /// 冷压机
    /// </summary>
    [SerializeField]
    private Animation lengYaJi;
    /// <summary>
    /// 是否可以播放
    /// </summary>
    private bool isPlay = true;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Plays the cold press once when the player walks in, then locks it for 15 seconds.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        // Matches by object name, so renaming the player controller stops the trigger.
        if (other.gameObject.name=="RigidBodyFPSController")
        {
            if (lengYaJi.IsPlaying("LengYaJi") == false && isPlay == true)
            {
                isPlay = false;
                lengYaJi.Play("LengYaJi");
                // ResetAnim clears isPlay after 15 seconds; until then, entering again does
                // nothing.
                Invoke("ResetAnim", 15);
            }
        }
            
    }
    /// <summary>
    /// 冷压机动画重置
    /// </summary>
    private void ResetAnim()
    {
        // Playing StartState returns the press to its idle pose before it can be played again.
        lengYaJi.Play("StartState");
        isPlay = true;
    }
}
