/*
 * Switches scenes by name from UI events, and opens or collapses one list panel. Each scene method
 * calls SceneManager.LoadScene with a fixed name, so that scene must be in the build settings.
 * JiaJuJiaoGongScene flips isShouXuoLieBiao and uses iTween to scale the panel over 0.8 seconds.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// 切换场景控制脚本
/// </summary>
public class QieHuanScene : MonoBehaviour
{

    /// <summary>
    /// 加具角工列表
    /// </summary>
    [SerializeField]
    private GameObject JIaJuJiaoGongLieBiao;

    /// <summary>
    /// 设为true时工具箱是收起的
    /// </summary>
    private bool isShouXuoLieBiao = true;

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// 点击场景验苗栽林后的切换场景的事件
    /// </summary>
    public void YuMiaoZaoLinScene()
    {
        SceneManager.LoadScene("YuMiaoZaoLin");
    }

    /// <summary>
    /// 点击场景培育林后的切换场景的事件
    /// </summary>
    public void PeiYuLinScene()
    {
        SceneManager.LoadScene("CutTree");
    }

    /// <summary>
    /// 点击加工车间后的切换场景事件
    /// </summary>
    public void MachineContrScene()
    {
        SceneManager.LoadScene("NewMachineContr");
    }

    /// <summary>
    /// 加工角工的事件
    /// </summary>
    public void JiaJuJiaoGongScene()
    {
        if (isShouXuoLieBiao)
        {
            // Expands from collapsed to full size (1, 1, 1).
            iTween.ScaleTo(JIaJuJiaoGongLieBiao, Vector3.one, 0.8f);
            isShouXuoLieBiao = false;
        }
        else
        {
            // Collapses by flattening only Y to 0, so X and Z stay at 1 for the next expand.
            iTween.ScaleTo(JIaJuJiaoGongLieBiao, new Vector3(1.0f, 0.0f, 1.0f), 0.8f);
            isShouXuoLieBiao = true;
        }
    }
}
