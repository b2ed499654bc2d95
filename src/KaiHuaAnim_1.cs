/*
 * Drives the machine instance that PointSwitch reaches through its KaiHuaJi_Open_1 and
 * KaiHuaJi_Close_1 switches. GetAnim forwards trigger names to the Animator. The int methods start
 * or stop two KaiHuaLiaoTiao components and a particle system. In every method, 1 means start, 2
 * means stop, and any other value is ignored. Start must run before these calls, because it caches
 * the Animator and the inspector speed of lianTiao_0.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
///  开坯机控制脚本
/// </summary>
public class KaiHuaAnim_1 : MonoBehaviour
{
    public static KaiHuaAnim_1 instance;
    private Animator modelAnim;

    [SerializeField]
    private KaiHuaLiaoTiao lianTiao_0;
    [SerializeField]
    private KaiHuaLiaoTiao lianTiao_1;
    [SerializeField]
    private ParticleSystem liZi;


    /// <summary>
    /// Keeps the inspector speed so both directions derive from one stored magnitude. For example,
    /// 2 gives 2 forward and -2 reverse, however often the direction is switched.
    /// </summary>
    private float lianTiaoSpeed_0;

    void Start()
    {
        if (instance == null) instance = this;
        modelAnim = GetComponent<Animator>();
        // This is read before anything changes the speed, so the stored value is the designer's
        // setting.
        lianTiaoSpeed_0 = lianTiao_0.speed;

        liZi.Stop();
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
    /// 入口链条旋转的动画接口
    /// </summary>
    /// <param name="s"></param>
    public void LianTiaoOpen_1_0(int s)
    {
        if (s == 1)
        {
            lianTiao_0.speed = lianTiaoSpeed_0;
            lianTiao_0.enabled = true;
        }
        else if (s == 2)
        {
            lianTiao_0.enabled = false;
        }
    }
    /// <summary>
    /// 出口链条旋转的动画接口
    /// </summary>
    /// <param name="s"></param>
    public void LianTiaoOpen_1_1(int s)
    {
        if (s == 1)
        {
            // This drives the same lianTiao_0 as LianTiaoOpen_1_0 with the opposite sign.
            // Whichever method was called last sets the direction.
            lianTiao_0.speed = -lianTiaoSpeed_0;
            lianTiao_0.enabled = true;
        }
        else if (s == 2)
        {
            lianTiao_0.enabled = false;
        }
    }
    /// <summary>
    /// 履带旋转的动画接口
    /// </summary>
    /// <param name="s"></param>
    public void LianTiaoOpen_2_0(int s)
    {
        if (s == 1)
        {
            // Unlike lianTiao_0, this belt ignores its inspector speed and always uses a fixed
            // 0.5. LianTiaoOpen_2_1 runs it at -0.5.
            lianTiao_1.speed = 0.5f;
            lianTiao_1.enabled = true;
        }
        else if (s == 2)
        {
            lianTiao_1.enabled = false;
        }
    }
    /// <summary>
    /// 出口链条旋转的动画接口
    /// </summary>
    /// <param name="s"></param>
    public void LianTiaoOpen_2_1(int s)
    {
        if (s == 1)
        {
            lianTiao_1.speed = -0.5f;
            lianTiao_1.enabled = true;
        }
        else if (s == 2)
        {
            lianTiao_1.enabled = false;
        }
    }
    /// <summary>
    /// 设置火花粒子系统的开关
    /// </summary>
    /// <param name="s"></param>
    public void LiZi(int s)
    {
        if(s==1)
        {
            liZi.Play();
        }
        else if(s==2)
        {
            liZi.Stop();
        }
    }
}
