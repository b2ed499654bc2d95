/*
 * Makes a clickable switch whose behaviour is chosen by the GameObject's own name. Start caches
 * the object's Animation and HighlightableObject, and sets the listed open switches flashing.
 * OnMouseDown plays the switch clip and hands the flashing highlight to otherSwitch. It then fires
 * Open or Close on the matching machine through that machine's static instance. An open switch and
 * its close partner point at each other through otherSwitch, so the highlight alternates between
 * them with each click.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// 开关机械控制脚本
/// </summary>
public class PointSwitch : MonoBehaviour
{

    private Animation switchModel;
    private HighlightableObject switchHighLight;

    /// <summary>
    /// The partner switch that starts flashing after this one is clicked. It must be assigned for
    /// every recognised name, because every case uses it.
    /// </summary>
    [SerializeField]
    private HighlightableObject otherSwitch;


    /// <summary>
    /// The name is read once in Start, so renaming the object later does not change which case
    /// runs.
    /// </summary>
    private string boxName = string.Empty;

    void Start()
    {
        boxName = gameObject.name;

        switchModel = GetComponent<Animation>();
        switchHighLight = GetComponent<HighlightableObject>();

        //备用开关的闪光高亮
        if (boxName == "KaiDaLiao_Open" || boxName == "GuoJiaoJi_Open" || boxName == "FengBianJi_Open" || boxName == "ReYaJi_Open" || boxName == "PaiZuanJi_Open_0" || boxName == "PaiZuanJi_Open_1" || boxName == "KaiHuaJi_Open" || boxName == "KaiHuaJi_Open_1")
        {
            switchHighLight.FlashingOn(Color.clear, Color.red, 0.8f);
        }
    }

    /// <summary>
    /// Unity calls this when the object's collider is clicked. Every case follows the same order:
    /// play the switch clip, flash the partner, stop this switch's flash, then send the machine
    /// trigger.
    /// </summary>
    private void OnMouseDown()
    {
        //允许点击的开关
        switch (boxName)
        {
            // Open cases play XuanQieJi_KaiGuan and close cases play XuanQieClose on this switch's
            // own Animation.
            case "KaiDaLiao_Open":
                SwitchAnim("XuanQieJi_KaiGuan");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                KaiDaLiaoAnim.instance.GetAnim("Open");
                break;
            case "KaiDaLiao_Close":
                SwitchAnim("XuanQieClose");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                KaiDaLiaoAnim.instance.GetAnim("Close");
                break;
            case "GuoJiaoJi_Open":
                SwitchAnim("XuanQieJi_KaiGuan");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                GuoJiaoJiAnim.instance.GetAnim("Open");
                break;
            case "GuoJiaoJi_Close":
                SwitchAnim("XuanQieClose");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                GuoJiaoJiAnim.instance.GetAnim("Close");
                break;
            case "FengBianJi_Open":
                SwitchAnim("XuanQieJi_KaiGuan");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                FengBianJiAnim.instance.GetAnim("Open");
                break;
            case "FengBianJi_Close":
                SwitchAnim("XuanQieClose");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                FengBianJiAnim.instance.GetAnim("Close");
                break;
            // For ReYaJiAnim, the Open trigger also starts its delayed repeat coroutine.
            case "ReYaJi_Open":
                SwitchAnim("XuanQieJi_KaiGuan");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                ReYaJiAnim.instance.GetAnim("Open");
                break;
            case "ReYaJi_Close":
                SwitchAnim("XuanQieClose");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                ReYaJiAnim.instance.GetAnim("Close");
                break;
            // The _0 and _1 suffixes choose between the two PaiZuanJiAnim classes. _0 goes to
            // PaiZuanJiAnim and _1 goes to PaiZuanJiAnim_1.
            case "PaiZuanJi_Open_0":
                SwitchAnim("XuanQieJi_KaiGuan");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                PaiZuanJiAnim.instance.GetAnim("Open");
                break;
            case "PaiZuanJi_Close_0":
                SwitchAnim("XuanQieClose");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                PaiZuanJiAnim.instance.GetAnim("Close");
                break;
            case "PaiZuanJi_Open_1":
                SwitchAnim("XuanQieJi_KaiGuan");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                PaiZuanJiAnim_1.instance.GetAnim("Open");
                break;
            case "PaiZuanJi_Close_1":
                SwitchAnim("XuanQieClose");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                PaiZuanJiAnim_1.instance.GetAnim("Close");
                break;
            // The unsuffixed KaiHuaJi switches drive KaiHuaJiAnim. The _1 switches further down
            // drive KaiHuaAnim_1.
            case "KaiHuaJi_Open":
                SwitchAnim("XuanQieJi_KaiGuan");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                KaiHuaJiAnim.instance.GetAnim("Open");
                break;
            case "KaiHuaJi_Close":
                SwitchAnim("XuanQieClose");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                KaiHuaJiAnim.instance.GetAnim("Close");
                break;
            case "KaiHuaJi_Open_1":
                SwitchAnim("XuanQieJi_KaiGuan");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                KaiHuaAnim_1.instance.GetAnim("Open");
                break;
            case "KaiHuaJi_Close_1":
                SwitchAnim("XuanQieClose");
                otherSwitch.FlashingOn(Color.clear, Color.red, 0.8f);
                switchHighLight.FlashingOff();
                KaiHuaAnim_1.instance.GetAnim("Close");
                break;

            // A name that is not listed makes the click do nothing, including any highlight
            // change.
            default:
                break;
        }
    }

    /// <summary>
    /// 运行开关动画的方法
    /// </summary>
    /// <param name="str"></param>
    private void SwitchAnim(string str)
    {
        switchModel.Play(str);
    }
}
