/*
 * Relays trigger names to the Animator on the same object, and hides or shows the muban object
 * when AnimEvent gets code 1 or 2. PointSwitch drives this instance through PaiZuanJi_Open_0 and
 * PaiZuanJi_Close_0 by way of the static instance.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
///  排钻机控制脚本
/// </summary>
public class PaiZuanJiAnim : MonoBehaviour
{
    public static PaiZuanJiAnim instance;
    private Animator modelAnim;

    [SerializeField]
    private GameObject muban;


    void Start()
    {
        if (instance == null) instance = this;
        modelAnim = GetComponent<Animator>();
    }

    /// <summary>
    /// 获取播放动画的方法
    /// </summary>
    /// <param name="str"></param>
    public void GetAnim(string str)
    {
        modelAnim.SetTrigger(str);
    }

    /// <summary>
    /// 获取动画事件
    /// </summary>
    /// <param name="s"></param>
    public void AnimEvent(int s)
    {
        // Code 1 hides muban and code 2 shows it; any other value leaves it unchanged.
        if (s == 1)
        {
            muban.SetActive(false);
        }
        else if (s == 2)
        {
            muban.SetActive(true);
        }
    }
}
