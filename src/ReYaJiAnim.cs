/*
 * Forwards trigger names to the Animator on the same object; PointSwitch sends Open and Close
 * here. Each Open also starts LateAnim. After 15 seconds LateAnim fires Close and then Open. That
 * Open starts another LateAnim, so the cycle repeats every 15 seconds while the coroutine's
 * MonoBehaviour stays active. Each extra Open click adds another chain of its own.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class ReYaJiAnim : MonoBehaviour
{
    public static ReYaJiAnim instance;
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

        if(str.Equals("Open"))
        {
            StartCoroutine(LateAnim());
        }
    }

    /// <summary>
    /// 移入模板后关闭合门的协同方法
    /// </summary>
    /// <returns></returns>
    IEnumerator LateAnim()
    {
        // Both triggers are set in the same frame, so the Animator sees Close and Open queued
        // together.
        yield return new WaitForSeconds(15.0f);
        GetAnim("Close");
        GetAnim("Open");
    }
}
