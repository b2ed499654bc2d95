/*
 * Fires the Animator trigger given to GetAnim. The first instance that starts is kept in the
 * static instance, and GetAnim needs Start to have run.
 */
using UnityEngine;

/// <summary>
///  过胶机控制脚本
/// </summary>
public class GuoJiaoJiAnim : MonoBehaviour
{
    public static GuoJiaoJiAnim instance;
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
