/*
 * Handles left clicks that land on a collider and steps through a felling sequence. First Tree is
 * felled, then branches quzhi1 to quzhi6 are removed in any order, then the tree is measured, then
 * sections muduan1 to muduan9 are cut. The public flags decide which step a click can take, and
 * each step plays a clip.
 */
using UnityEngine;

/// <summary>
/// 油锯与卷尺的点击控制脚本：伐树、去枝、卷尺测量、截断。MenuControl 的按钮切换工具，本脚本响应对树的点击。
/// 顺序：伐倒树木后才能去枝，六根枝条去完后出现卷尺按钮，测量之后才能截断木段。
/// </summary>
public class hitCutTree : MonoBehaviour
{
    public static hitCutTree Instance;
    /// <summary>
    /// 油锯模型
    /// </summary>
    public GameObject YouJu;
    /// <summary>
    /// 树木采伐动画：TreeCutDown、quzhi1…quzhi6、muduan1…muduan9
    /// </summary>
    public Animation treeCaiFa_Anim;
    /// <summary>
    /// 卷尺测量动画
    /// </summary>
    public Animation McTools_Anim;
    /// <summary>
    /// 油锯状态，MenuControl 在油锯图标跟随鼠标时设置
    /// </summary>
    public bool flag_hitCutYouJv = false;
    /// <summary>
    /// 去枝之后已选择卷尺
    /// </summary>
    public bool quZhiLateMcToolClLate = false;
    /// <summary>
    /// 去枝完成，卷尺按钮可用
    /// </summary>
    public bool quZhiLateMcBtnState = false;
    /// <summary>
    /// 卷尺测量状态，测量后清除
    /// </summary>
    public bool MCTool = false;
    /// <summary>
    /// 卷尺按钮
    /// </summary>
    [SerializeField]
    GameObject btnMc;

    bool isTreeDown = false;
    /// <summary>
    /// Index i stands for the part named prefix plus i+1, so each branch or section plays its clip
    /// only once.
    /// </summary>
    bool[] quZhiCut = new bool[6];
    bool[] muDuanCut = new bool[9];

    void Start()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // Only the first branch of the chain whose conditions hold runs, so one click takes at
        // most one step.
        if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
        {
            string hitName = hit.collider.gameObject.name;
            int quZhi = CutIndex(hitName, "quzhi", quZhiCut);
            int muDuan = CutIndex(hitName, "muduan", muDuanCut);
            //伐树
            if (flag_hitCutYouJv && !isTreeDown && hitName == "Tree")
            {
                YouJu.SetActive(true);
                treeCaiFa_Anim.Play("TreeCutDown");
                isTreeDown = true;
            }
            //去枝
            else if (flag_hitCutYouJv && isTreeDown && !quZhiLateMcToolClLate && quZhi >= 0)
            {
                treeCaiFa_Anim.Play("quzhi" + (quZhi + 1));
                quZhiCut[quZhi] = true;
                // The measuring button appears once all six branches are cut; quZhiLateMcBtnState
                // is set only here.
                if (System.Array.TrueForAll(quZhiCut, cut => cut))
                {
                    quZhiLateMcBtnState = true;
                    btnMc.SetActive(true);
                }
            }
            //卷尺测量
            else if (MCTool && quZhiLateMcToolClLate && hitName == "Tree")
            {
                McTools_Anim.Play("MCTool");
                // Clearing MCTool lets later clicks on sections fall through to cutting.
                MCTool = false;
            }
            //截断
            else if (flag_hitCutYouJv && quZhiLateMcToolClLate && !MCTool && muDuan >= 0)
            {
                treeCaiFa_Anim.Play("muduan" + (muDuan + 1));
                muDuanCut[muDuan] = true;
            }
        }
    }

    /// <summary>
    /// 名字为 prefix1… 且尚未切过的部分返回其序号，否则返回 -1
    /// </summary>
    int CutIndex(string hitName, string prefix, bool[] cut)
    {
        // For example, "quzhi3" with cut[2] false gives 2. Once that part is cut it gives -1, so a
        // repeated click plays nothing.
        for (int i = 0; i < cut.Length; i++)
        {
            if (hitName == prefix + (i + 1) && !cut[i])
            {
                return i;
            }
        }
        return -1;
    }
}
