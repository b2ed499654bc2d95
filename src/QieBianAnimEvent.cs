/*
 * Holds four particle systems used in two pairs: indices 0 and 1 form the first group, and 2 and 3
 * form the second. Awake stops them all so nothing plays until an open method is called. The array
 * needs at least four entries.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 切边机的动画事件
/// </summary>
public class QieBianAnimEvent : MonoBehaviour
{


    /// <summary>
    /// 设置本脚本的粒子系统的数组
    /// </summary>
    [SerializeField]
    private ParticleSystem[] liZiArray;

    /// <summary>
    /// Awake runs before Start, so the effects are already stopped before other scripts' Start
    /// methods can call the open methods.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < liZiArray.Length; i++)
        {
            liZiArray[i].Stop();
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }


    /// <summary>
    /// 开启第一组的特效
    /// </summary>
    public void OpenLiZi_1()
    {
        liZiArray[0].Play();
        liZiArray[1].Play();
    }

    /// <summary>
    /// 关闭第一组的特效
    /// </summary>
    public void CloseLiZi_1()
    {
        liZiArray[0].Stop();
        liZiArray[1].Stop();
    }

    /// <summary>
    /// 开启第二组的特效
    /// </summary>
    public void OpenLiZi_2()
    {
        liZiArray[2].Play();
        liZiArray[3].Play();
    }

    /// <summary>
    /// 关闭第二组的特效
    /// </summary>
    public void CloseLiZi_2()
    {
        liZiArray[2].Stop();
        liZiArray[3].Stop();
    }
}
