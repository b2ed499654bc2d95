/*
 * Fires the Animator trigger given to GetAnim. The first instance that starts is kept in the
 * static instance, and GetAnim needs Start to have run.
 */
using UnityEngine;

/// <summary>
///  开料机控制脚本
/// </summary>
public class KaiDaLiaoAnim : MonoBehaviour
{
    public static KaiDaLiaoAnim instance;
    private Animator modelAnim;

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
}
