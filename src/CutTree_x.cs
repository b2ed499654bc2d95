/*
 * Runs a click-driven tree-felling and measuring exercise. Each frame Update raycasts from the
 * mouse through CutTreeDown, and the flags in cutTreeState decide which click counts. First the
 * root is clicked to play the felling animation, then strips ZhiTiao0 to ZhiTiao5 are clicked in
 * turn. Next the tape tool is chosen and the root clicked to start measuring, and last sections
 * ShuGen1 to ShuGen6 are clicked while tape and ruler objects advance. The public button handlers
 * set the flags that open each stage, and ResetMouseImage brings back the system cursor when a
 * stage ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CutTree_x : MonoBehaviour {
    [SerializeField]
    GameObject TreeModel;
    /// <summary>
    /// cut tree完整动画
    /// </summary>
    Animation treeCaiFa_Anim;
    /// <summary>
    /// 树桩放置位置
    /// </summary>
    [SerializeField]
    GameObject[] shuZhuangArray;
    /// <summary>
    /// 直条放置
    /// </summary>
    [SerializeField]
    GameObject[] ZhiTiaoArray;
    /// <summary>
    /// 鼠标 图标
    /// </summary>
    [SerializeField]
    GameObject tuBiao;
    /// <summary>
    /// 锯子
    /// </summary>
    [SerializeField]
    GameObject JvZiBtn;
    /// <summary>
    /// 锯子图片
    /// </summary>
    [SerializeField]
    GameObject JvZiImage;
    /// <summary>
    /// 卷尺
    /// </summary>
    [SerializeField]
    GameObject JuanChiBtn;
    /// <summary>
    /// 卷尺图片
    /// </summary>
    [SerializeField]
    GameObject JuanChiImage;
    /// <summary>
    /// 卷尺资源
    /// </summary>
    [SerializeField]
    GameObject JuanChiModel;
    /// <summary>
    /// Tape objects, one per measured slot: slot k is shown and plays CeLiang when section k is
    /// clicked, and the middle-click cancel in Update checks all of them.
    /// </summary>
    [SerializeField]
    GameObject[] JuanChiModel_0;
    /// <summary>
    /// 标尺粗细，用来 在树身上 显示刻度
    /// </summary>
    [SerializeField]
    GameObject BiaoChi_ChangDu;
    /// <summary>
    /// Rulers shown on the trunk, swapped in step with JuanChiModel_0 using the same section index.
    /// </summary>
    [SerializeField]
    GameObject[] BiaoChi;
    /// <summary>
    /// 标尺精细，用来判断原木等级
    /// </summary>
    [SerializeField]
    GameObject BiaoChi_Zhijing;

    /// <summary>
    /// 剪切树木步骤：
    /// </summary>
    bool[] cutTreeState = new bool[10];
    /// <summary>
    /// Clears every stage flag, then sets flag 1 (root still to be cut) and flag 4 (left clicks
    /// accepted); flag 0 stays false until CuttingTreeBtn, so no left click is handled before that
    /// button is pressed.
    /// </summary>
    void Start () {
        treeCaiFa_Anim = TreeModel.GetComponent<Animation>();

        for (int i = 0; i < cutTreeState.Length; i++)
        {
            cutTreeState[i] = false;
        }
        cutTreeState[1] = true;
        cutTreeState[4] = true;
    }

    void Update () {
        InitialSetup();
        // A new CutTreeDown coroutine is started every frame; each run does its raycast on that
        // frame, and only the root branch waits before going on.
        StartCoroutine(CutTreeDown());
        // When the cursor icon holder has a child named Image_YouJv, the saw image follows the
        // mouse 100 pixels right of and 1 below the pointer; a child named Image_MC does the same
        // for the tape image with a 20-pixel offset.
        if (tuBiao.transform.Find("Image_YouJv") != null)
        {
            JvZiImage.transform.position = new Vector3(Input.mousePosition.x + 100, Input.mousePosition.y - 1);
        }
        if (tuBiao.transform.Find("Image_MC") != null)
        {
            JuanChiImage.transform.position = new Vector3(Input.mousePosition.x + 20, Input.mousePosition.y - 1);
        }

        if (Input.GetMouseButtonDown(2))
        {
            // A middle click cancels measuring and restores the cursor, but not while a section's
            // tape animation is still playing.
            bool ceLiang = false;
            for (int i = 0; i < JuanChiModel_0.Length; i++)
                ceLiang |= JuanChiModel_0[i].GetComponent<Animation>().IsPlaying("CeLiang");
            if (!ceLiang)
            {
                cutTreeState[4] = false;
                ResetMouseImage();
            }
        }
    }

    void InitialSetup()
    {
        // Called every frame from Update, so flashing is requested on the first stump again on
        // every frame.
        shuZhuangArray[0].GetComponent<HighlightableObject>().FlashingOn(Color.clear,Color.red,0.8f);
    }

    IEnumerator CutTreeDown()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))//射线碰撞
        {
            if (Input.GetMouseButtonDown(0))//左击有效
            {
                if (cutTreeState[0] && cutTreeState[4])//如果锯子按钮点击且能够卷尺测量的时候
                {
                    // Cutting the root hides the first stump, plays CutDown and moves from the
                    // root stage (flag 1) to the strip stage (flag 2); strip 0 starts flashing two
                    // seconds later.
                    if (hit.collider.gameObject.name == "AS_ShuGen" && cutTreeState[1])//树根夹到锯子了
                    {
                        shuZhuangArray[0].SetActive(false);
                        treeCaiFa_Anim.Play("CutDown");
                        cutTreeState[1] = false;
                        cutTreeState[2] = true;
                        yield return new WaitForSeconds(2);
                        ZhiTiaoArray[0].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);
                    }
                    //切分直条夹到
                    if (QuZhiJianCeHit(hit.collider.gameObject) && (!cutTreeState[1]) && (cutTreeState[2]))
                    {
                        // The clicked strip's name gives its index, so ZhiTiao3 plays ShuZhi_3;
                        // QuZhiJianCeIndex also hands the flashing highlight on to the next strip
                        // and hides the clicked one.
                        treeCaiFa_Anim.Play("ShuZhi_" + QuZhiJianCeIndex(hit.collider.gameObject));

                        // Strip 5 ends the strip stage: the second stump starts flashing for the
                        // section stage, the saw button is swapped for the tape button and the
                        // cursor is reset.
                        if (QuZhiJianCeIndex(hit.collider.gameObject) == 5)
                        {
                            ZhiTiaoArray[5].GetComponent<HighlightableObject>().FlashingOff();
                            shuZhuangArray[1].SetActive(true);
                            shuZhuangArray[1].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);
                            cutTreeState[2] = false;
                            JvZiBtn.SetActive(false);
                            JuanChiBtn.SetActive(true);
                            //卷尺
                            ResetMouseImage();
                        }
                    }
                    // Sections are handled only after the root and strip stages are done and flag
                    // 3 is set by JvZiClickBtn. The animation number is one less than the section
                    // number, so ShuGen3 plays ShuDuan_2.
                    if (JieDuanCeHit(hit.collider.gameObject) && (!cutTreeState[1]) && (!cutTreeState[2]) && (cutTreeState[3]))
                    {
                        treeCaiFa_Anim.Play("ShuDuan_" + (JieDuanCeIndex(hit.collider.gameObject) - 1));
                        //用卷尺测量
                        if (JieDuanCeIndex(hit.collider.gameObject) >= 1 && JieDuanCeIndex(hit.collider.gameObject) < 6)
                        {
                            JuanChiModel_0[JieDuanCeIndex(hit.collider.gameObject) - 1].SetActive(false);
                            JuanChiModel_0[JieDuanCeIndex(hit.collider.gameObject)].SetActive(true);
                            JuanChiModel_0[JieDuanCeIndex(hit.collider.gameObject)].GetComponent<Animation>().Play("CeLiang");
                            BiaoChi[JieDuanCeIndex(hit.collider.gameObject) - 1].SetActive(false);
                            BiaoChi[JieDuanCeIndex(hit.collider.gameObject)].SetActive(true);
                        }
                        // Section 6 finishes the exercise: the last tape and ruler are hidden,
                        // clearing flag 3 stops section clicks, the tape model goes away and the
                        // diameter ruler appears.
                        if (JieDuanCeIndex(hit.collider.gameObject) == 6)
                        {
                            shuZhuangArray[6].GetComponent<HighlightableObject>().FlashingOff();
                            BiaoChi[JieDuanCeIndex(hit.collider.gameObject) - 1].SetActive(false);
                            JuanChiModel_0[JieDuanCeIndex(hit.collider.gameObject) - 1].SetActive(false);
                            cutTreeState[3] = false;
                            ResetMouseImage();
                            JuanChiModel.SetActive(false);
                            BiaoChi_Zhijing.SetActive(true);
                        }
                    }
                    // With the tape chosen (flag 5), clicking the root starts the first
                    // measurement in slot 0 and brings back the saw button; flag 3 is cleared, so
                    // sections stay inert until JvZiClickBtn sets it.
                    if (hit.collider.gameObject.name == "AS_ShuGen" && cutTreeState[5])
                    {
                        //进行卷尺测量
                        cutTreeState[3] = false;
                        JuanChiModel_0[0].SetActive(true);
                        JuanChiModel_0[0].GetComponent<Animation>().Play("CeLiang");
                        BiaoChi[0].SetActive(true);
                        ResetMouseImage();
                        JvZiBtn.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 判断红线射线是否打击直条
    /// </summary>
    /// <param name="hit"></param>
    /// <returns></returns>
    bool QuZhiJianCeHit(GameObject hit)
    {
        // Matches by name only, so any object named like an entry of ZhiTiaoArray counts as a
        // strip.
        for (int i = 0; i < ZhiTiaoArray.Length; i++)
        {
            if (hit.name == ZhiTiaoArray[i].name)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断红线射线打到的是 直条中 的哪一个 
    /// </summary>
    /// <param name="hit"></param>
    /// <returns></returns>
    int QuZhiJianCeIndex(GameObject hit)
    {
        // Stays -1 for any other name; the caller in CutTreeDown passes only objects already
        // matched by QuZhiJianCeHit.
        int index = -1;
        switch (hit.name)
        {
            case "ZhiTiao0":
                index = 0;
                break;
            case "ZhiTiao1":
                index = 1;
                break;
            case "ZhiTiao2":
                index = 2;
                break;
            case "ZhiTiao3":
                index = 3;
                break;
            case "ZhiTiao4":
                index = 4;
                break;
            case "ZhiTiao5":
                index = 5;
                break;
            default:
                break;
        }
        //实现下一及直条闪烁
        if (index < ZhiTiaoArray.Length - 1)
        {
            ZhiTiaoArray[index + 1].SetActive(true);
            ZhiTiaoArray[index + 1].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);
            //关闭当前指
            ZhiTiaoArray[index].SetActive(false);
            ZhiTiaoArray[index].GetComponent<HighlightableObject>().FlashingOff();
        }
        return index;
    }

    /// <summary>
    /// 判断 是否碰到了 树段
    /// </summary>
    /// <param name="hit"></param>
    /// <returns></returns>
    bool JieDuanCeHit(GameObject hit)
    {
        // Same name-only test as QuZhiJianCeHit, against the stump array.
        for (int i = 0; i < shuZhuangArray.Length; i++)
        {
            if (hit.name == shuZhuangArray[i].name)
            {
                return true;
            }
        }
        return false;
    }
    
    int JieDuanCeIndex(GameObject hit)
    {
        // ShuGen1 to ShuGen6 map to 1 to 6, the same numbers used to index shuZhuangArray,
        // JuanChiModel_0 and BiaoChi.
        int index = -1;
        switch (hit.name)
        {
            case "ShuGen1":
                index = 1;
                break;
            case "ShuGen2":
                index = 2;
                break;
            case "ShuGen3":
                index = 3;
                break;
            case "ShuGen4":
                index = 4;
                break;
            case "ShuGen5":
                index = 5;
                break;
            case "ShuGen6":
                index = 6;
                break;
            default:
                break;
        }
        // While index is at most 5, stump index+1 is shown and flashed; the clicked stump is then
        // hidden in every case, so ShuGen6 hides shuZhuangArray[6] with no successor.
        if (index - 1 < shuZhuangArray.Length)//有下一个切段
        {
            if (index <= 5)
            {
                shuZhuangArray[index + 1].SetActive(true);
                shuZhuangArray[index + 1].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.red, 0.8f);
            }
            shuZhuangArray[index].SetActive(false);
            shuZhuangArray[index].GetComponent<HighlightableObject>().FlashingOff();
        }
        return index;
    }

    /// <summary>
    /// ui界面上的 剪切按钮点击之后调用此方法，剪切功能按钮开启
    /// </summary>
    public void CuttingTreeBtn()
    {
        // Opens the saw stage; flag 0 gates every left-click branch in CutTreeDown.
        JvZiBtn.SetActive(true);
        cutTreeState[0] = true;
    }
    
    public void JvZiClickBtn()
    {
        // Replaces the cursor with the saw image and sets flags 3 and 4, which both enables
        // section clicks and undoes a middle-click cancel.
        JvZiImage.SetActive(true);
        JuanChiImage.SetActive(false);
        Cursor.visible = false;
        cutTreeState[3] =true;
        cutTreeState[4] = true;
    }

    public void JuanClcikChiBtn()
    {
        // Replaces the cursor with the tape image and sets flag 5 so the next root click starts
        // measuring; the tape button then hides itself.
        JuanChiImage.SetActive(true);
        JvZiImage.SetActive(false);
        Cursor.visible = false;
        cutTreeState[5] = true;
        JuanChiBtn.SetActive(false);
    }
    /// <summary>
    /// Shared end of the stages: shows the system cursor again and hides both tool images.
    /// </summary>
    void ResetMouseImage()
    {
        //复原鼠标
        Cursor.visible = true;
        JvZiImage.SetActive(false);
        JuanChiImage.SetActive(false);
    }
}
