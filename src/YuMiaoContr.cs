/*
 * Runs an eight-hole planting exercise. A tool button picks one of three tools (dig, plant, fill)
 * and shows that tool's image, which Update keeps beside the mouse, and a left click that raycasts
 * onto an object named Cylinder0 to Cylinder7 moves that hole to its next stage. Each hole's stage
 * is kept in clickCount: 0 is undug, 1 is dug and 2 is planted. A stage advances only when the
 * matching tool flag is set, and after digging only when the hole's KenIndex mark is set. A middle
 * click clears all tools, and ResetObj in Start hides trees and mounds and starts the hole
 * highlights.
 */
using UnityEngine;
using System.Collections;

public class YuMiaoContr : MonoBehaviour {

    [SerializeField]
    private GameObject[] yuMiaoLateFengTu; //6个
    [SerializeField]
    private Animation dXAnimContro;
    [SerializeField]
    private GameObject[] yuMiaoKeng;//yuE1_0... yuE1_7
    [SerializeField]
    private HighlightableObject[] yuMiaoKengGl; //yuE1_0... yuE1_7 Highlight
    /// <summary>
    /// Holds the name of the first child of each hole, in yuMiaoKeng order; filled in ResetObj and
    /// searched by ReturnIsRay.
    /// </summary>
    private string[] yuMiaoKengNames; // 存储孔的名字
    [SerializeField]
    private GameObject diXiangShangCengFenTu; //tu0... tu7
    [SerializeField]
    private GameObject yuZhiTree; //z0... z8
    [SerializeField]
    private GameObject[] fillingSoilArray;
    [SerializeField]
    private GameObject[] tianTuArray;

    /// <summary>
    /// Indexed by the digit in the clicked CylinderN name. It goes from 0 to 1 on digging and from
    /// 1 to 2 on planting, and stays at 2 after filling.
    /// </summary>
    private int[] clickCount = new int[8];//当前点击的孔数组
    /// <summary>
    /// Completed digs, plantings and fills. Once one reaches 8, Update hides that tool's image
    /// whenever it shows and brings the pointer back, so selecting that tool again shows it only
    /// until the next Update.
    /// </summary>
    private int[] count = new int[3];//每个动作应该做八次

    //工具判断
    private bool isSpadeTool = false; // 挖坑
    private bool isChangeSaplingPlant = false;//植树
    private bool isTianTu = false;//填土

    //1.工具的跟随，每个孔的判断
    private bool isSpadeFollow = false;
    private bool isSaplingFollow = false;
    private bool isTianTuFollow = false;
    [SerializeField]
    private GameObject spadeImage;
    [SerializeField]
    private GameObject sapLingImage;
    [SerializeField]
    private GameObject tianTuImage;
    void Start () {
        ResetObj();
	}
    void ResetObj() //开始设置需要设置的资源，使其初始化满足需求
    {
        // 封土isactive为false
        foreach (GameObject item in yuMiaoLateFengTu)
        {
            item.SetActive(false);
        }
        //装树的inactive
        for (int i = 0; i < yuZhiTree.transform.childCount; i++)
        {
            // All tree children start hidden, and PlantIntTrees shows one again by hole index.
            yuZhiTree.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < yuMiaoKeng.Length; i++)
        {
        }
        //孔的特效表示
        for (int i = 0; i < yuMiaoKengGl.Length; i++)
        {
            // Each hole flashes between clear and blue; ChangeKengInformation turns the flashing
            // off for a hole once it is dug.
            yuMiaoKengGl[i].FlashingOn(Color.clear, Color.blue, 0.8f);
        }

        //记录所有孔的名字
        yuMiaoKengNames = new string[yuMiaoKeng.Length];
        for (int i = 0; i < yuMiaoKengNames.Length; i++)
        {
            // Reads child 0, so a hole object with no children would throw here.
            yuMiaoKengNames[i] = yuMiaoKeng[i].transform.GetChild(0).name;
        }
    }
	// Update is called once per frame
	void Update () {
        // The click is handled before the follow and hide checks, so a click that brings a count
        // to 8 hides that tool's image in the same frame.
        RayPlantTree();

        //每次点击完工具标签应该在鼠标后面跟随
        //1.铁铲工具的跟随
        if (isSpadeFollow == true)
        {
            // The offsets are screen pixels: with the mouse at (100, 200) the spade image sits at
            // (120, 230).
            spadeImage.transform.position = Input.mousePosition + new Vector3(20, 30, 0);
        }
        //2.整个幼苗树木
        if (isSaplingFollow == true)
        {
            sapLingImage.transform.position = Input.mousePosition + new Vector3(0, 100, 0);
        }
        //3.填土工具
        if (isTianTuFollow == true)
        {
            tianTuImage.transform.position = Input.mousePosition + new Vector3(20, 30, 0);
        }

        
        ClickMiddleBtn();
        //每次种树完工具标签应该消失，并且光标和以前一样
        //1.铁铲工具的行为
        if (count[0] == 8 && spadeImage.activeSelf)
        {
            spadeImage.SetActive(false);
            Cursor.visible = true;
        }
        //2.整个幼苗树木的行为
        if (count[1] == 8 && sapLingImage.activeSelf)
        {
            sapLingImage.SetActive(false);
            Cursor.visible = true;
        }
        if (count[2] == 8 && tianTuImage.activeSelf)
        {
            tianTuImage.SetActive(false);
            Cursor.visible = true;
        }
    }

    //鼠标滚轮点击，清空工具正在使用的状态，并且标签消失
    void ClickMiddleBtn()
    {
        // Button 2 is the middle mouse button.
        if (Input.GetMouseButtonDown(2))
        {
            spadeImage.SetActive(false);
            sapLingImage.SetActive(false);
            tianTuImage.SetActive(false);
            Cursor.visible = true;
            isSpadeTool = false;
            isChangeSaplingPlant = false;
            isTianTu = false;
        }
    }

    // 外界封装暴露的方法
    public void ClickSpadeBtn() 
    {
        isSpadeTool = true;//开始铲坑
        spadeImage.SetActive(true);
        // The system cursor is hidden so the tool image is the only pointer on screen.
        Cursor.visible = false;
        isSpadeFollow = true;
        //除了第一个工具其他都消失
        sapLingImage.SetActive(false);
        tianTuImage.SetActive(false);
        //保证工具之间的互斥性
        isChangeSaplingPlant = false;
        isTianTu = false;

    }
    public void ClickChangeTree() //开始种树
    {
        isChangeSaplingPlant = true;
        sapLingImage.SetActive(true);
        Cursor.visible = false;
        isSaplingFollow = true;
        //除了第一个工具其他都消失
        spadeImage.SetActive(false);
        tianTuImage.SetActive(false);
        //保证工具之间的互斥性
        isTianTu = false;
        isSpadeTool = false;
    }
    public void ClickTianTuBtn() //开始填土
    {
        isTianTu = true;
        isTianTuFollow = true;
        tianTuImage.SetActive(true);
        Cursor.visible = false;
        //除了第一个工具其他都消失
        spadeImage.SetActive(false);
        sapLingImage.SetActive(false);
        //保证工具之间的互斥性
        isSpadeTool = false;
        isChangeSaplingPlant = false;
    }

    //点击玉苗地上的孔，判断做什么动作
    void RayPlantTree()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitInfo;
        // The ray is cast every frame but acted on only on the frame the left button goes down,
        // and only when it hits a collider.
        if ((Physics.Raycast(ray, out hitInfo)) && Input.GetMouseButtonDown(0))
        {
            switch (hitInfo.collider.gameObject.name)
            {
                case "Cylinder0":
                    // Each CylinderN passes N as the click, soil and tree index, and KengN+1 clip
                    // names. For example, Cylinder2 uses index 2, Keng3_Up for digging and
                    // Keng3_Down for filling.
                    PlantTreeProcess(hitInfo.collider.gameObject, 0, 0, 0, "Keng1_Up", "Keng1_Down");
                    break;
                case "Cylinder1":
                    PlantTreeProcess(hitInfo.collider.gameObject, 1, 1, 1, "Keng2_Up", "Keng2_Down");
                    break;
                case "Cylinder2":
                    PlantTreeProcess(hitInfo.collider.gameObject, 2, 2, 2, "Keng3_Up", "Keng3_Down");
                    break;
                case "Cylinder3":
                    PlantTreeProcess(hitInfo.collider.gameObject, 3, 3, 3, "Keng4_Up", "Keng4_Down");
                    break;
                case "Cylinder4":
                    PlantTreeProcess(hitInfo.collider.gameObject, 4, 4, 4, "Keng5_Up", "Keng5_Down");
                    break;
                case "Cylinder5":
                    PlantTreeProcess(hitInfo.collider.gameObject, 5, 5, 5, "Keng6_Up", "Keng6_Down");
                    break;
                case "Cylinder6":
                    PlantTreeProcess(hitInfo.collider.gameObject, 6, 6, 6, "Keng7_Up", "Keng7_Down");
                    break;
                case "Cylinder7":
                    PlantTreeProcess(hitInfo.collider.gameObject, 7, 7, 7, "Keng8_Up", "Keng8_Down");
                    break;
                default:
                    // Any clicked collider whose name is not in the cases above ends here.
                    Debug.Log("Not Found Click GameObject Name"); //本次点击没有射线的就是Debug出来
                    break;
            }
        }
    }

    //判断射线检测是否穿上相应的孔，有则返回true，反之...
    bool ReturnIsRay(string name)
    {
        // Linear search that returns true if the name matches any stored first-child name.
        for (int i = 0; i < yuMiaoKengNames.Length; i++)
        {
            if (name == yuMiaoKengNames[i])
            {
                return true;
            }
        }
        return false;
    }

    // 只要一选中工具，马上需要隐藏光标
    //挖坑 1 封装
    void ChangeKengInformation(GameObject hit, int fenTu, string animNames, GameObject soilIndex, string animNamesTu)
    {
        //一旦射线碰到孔，表示点击，孔和土的方块都隐藏，只留下孔的隐藏
        hit.GetComponent<HighlightableObject>().FlashingOff();
        // Only the mesh is hidden; the collider stays on, so the same hole still catches later
        // planting and filling clicks.
        hit.GetComponent<MeshRenderer>().enabled = false;

        dXAnimContro.Play(animNames);
        // The fenTu index picks which top-soil child is hidden.
        diXiangShangCengFenTu.transform.GetChild(fenTu).gameObject.SetActive(false);
        soilIndex.SetActive(true);
        // The hole's own soil object is shown and plays the waTu clip.
        soilIndex.GetComponent<Animation>().Play(animNamesTu);
        count[0]++;
    }

    //种树 2 封装
    void PlantIntTrees(int yuZhiTreeIndex)
    {
        // The tree child index is the same as the hole index.
        yuZhiTree.transform.GetChild(yuZhiTreeIndex).gameObject.SetActive(true);

        count[1]++;
    }

    //封土
    void FillingSoil(GameObject soilIndex,string animNames, int yuMiaoLateFengTuIndex, string animName)
    {
        dXAnimContro.Play(animName);
        soilIndex.GetComponent<Animation>().Play(animNames);
        // The mound appears after the coroutine's delay, but the fill count goes up at once.
        StartCoroutine(FengTu(yuMiaoLateFengTuIndex));
        count[2]++;
    }

    /// <summary>
    /// Waits two seconds so the fill animation started in FillingSoil can play before the mound is
    /// shown.
    /// </summary>
    IEnumerator FengTu(int index)
    {
        yield return new WaitForSeconds(2f);
        yuMiaoLateFengTu[index].SetActive(true); //返回土堆在地上
    }
    //实现对幼苗孔点击之后的行为
    void PlantTreeProcess(GameObject hit,int clickIndex, int fenTuIndex, int treeIndex, string animName_0, string animName_1)
    {
        //如果点击幼苗当前孔的数组数字是0，说明是第一次点击
        if ((clickCount[clickIndex] == 0) && (isSpadeTool == true))
        {
            //此种情况开始挖坑
            ChangeKengInformation(hit, fenTuIndex, animName_0, fillingSoilArray[clickIndex], "waTu");
            //数组自加一次
            clickCount[clickIndex]++;
            // Hides that hole's tianTu object once the hole is dug.
            tianTuArray[clickIndex].SetActive(false);
            //当前哪个被挖坑进行标记
            hit.GetComponent<KenIndex>().isWaKengLate = true;
        }
        //如果已经挖过一次了，说明的被标记了的坑，可以进行植树
        else if (((clickCount[clickIndex] == 1) && isChangeSaplingPlant == true)&&(hit.GetComponent<KenIndex>().isWaKengLate == true))
        {
            //种树
            PlantIntTrees(treeIndex);
            // Moves the hole to stage 2, where only the fill tool acts on it.
            clickCount[clickIndex]++;
        }else if (((clickCount[clickIndex]==2)&&isTianTu ==true)&&(hit.GetComponent<KenIndex>().isWaKengLate==true))
        {
            //封土
            hit.GetComponent<CapsuleCollider>().enabled = false; //封土之后没太大意义
            FillingSoil(fillingSoilArray[clickIndex],"tianTu", clickIndex, animName_1);
        }
        //封装换来显示被点击几次了
        Debug.Log(clickCount[clickIndex]);
    }
}
