/*
 * Drives the machine hall's menus and panels. BtnMain03 folds the processing list open or shut
 * while sliding a second button out of the way. Each list entry moves the player to one machine,
 * folds the list, returns that button and opens the knowledge panel with that machine's image,
 * which also stops player movement until the panel's close button. A message box opened by
 * TsInformationBoxXs is closed by Update after two seconds, and other handlers load scenes or hide
 * title bars.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using DG.Tweening;

public class machineUI : MonoBehaviour {
    /// <summary>
    /// Reassigned on every Start, so the last started instance is the shared one.
    /// </summary>
    public static machineUI instance;
    /// <summary>
    /// 角色控制器
    /// </summary>
    public GameObject fPSController;
	
	/// <summary>
    /// 加工列表
    /// </summary>
    public GameObject jiaGongLieBiao;
	
	/// <summary>
    /// 系统标题导航
    /// </summary>
    public GameObject xiTongTitle;
	
	/// <summary>
    /// 帮助 标题导航
    /// </summary>
    public GameObject helpTitle;

    /// <summary>
    /// 提示窗
    /// </summary>
    public GameObject clickTsBox;
    /// <summary>
    /// 提示窗是否显示
    /// </summary>
    bool isTsInformation = false;
    /// <summary>
    /// 提示窗弹出时间
    /// </summary>
    float tsInformationBoxTime = 2;
	
    /// <summary>
    /// 知识点提示框
    /// </summary>
    [SerializeField]
    GameObject zhiShiDian;
    /// <summary>
    /// 知识点的图像
    /// </summary>
    [SerializeField]
    Sprite[] ZhiShiDianImage;
    /// <summary>
    /// 知识点在UI Image组件上展示
    /// </summary>
    [SerializeField]
    Image ZhiShiDian;
    /// <summary>
    /// 知识点Scrollbar组价，添加点击即刷新操作
    /// </summary>
    [SerializeField]
    Scrollbar zhiShiDian_Scrollbar;
	/// <summary>
    /// 知识点显示的时候，关闭角色的移动
    /// </summary>
	[SerializeField]
	RigidbodyFirstPersonController personContr;
	
	
	/// <summary>
    /// 加工聚集均衡的按钮
    /// </summary>
	[SerializeField]
	GameObject JiaJuJiaoGongBtn;
	/// <summary>
    /// 加工按钮的位置
    /// </summary>
	Vector3 JiaJuJiaoGongBtnPos;
	
	/// <summary>
    /// 加工图标按钮的上下开关标识
    /// </summary>
	bool isBtn03UpDown = true;
		
	
    void Start () {
        instance = this;
		// This starting position is the rest point that every list entry and the closing branch of
		// BtnMain03 move the button back to.
		JiaJuJiaoGongBtnPos = JiaJuJiaoGongBtn.transform.position;
    }
	
	/// <summary>
    /// 调用提示行
    /// </summary>
	void Update () {
        TsInformationBoxYc();
    }
	
	/// <summary>
    /// 关闭提示框
    /// </summary>
    public void CloseTile()
    {
		xiTongTitle.SetActive(false);
	    helpTitle.SetActive(false);
    }
	
	/// <summary>
    /// 第一栏按钮功能
    /// </summary>
    public void BtnMain01()
    {
		jiaGongLieBiao.SetActive(false);
	    SceneManager.LoadScene("CutTree");
    }
	/// <summary>
    /// button015 育苗造林
    /// </summary>
	public void YuMiaoZaoLin_Btn()
	{
		jiaGongLieBiao.SetActive(false);
	    SceneManager.LoadScene("YuMiaoZaoLin");
	}
	
	/// <summary>
    /// 加工按钮上按钮点击事件
    /// </summary>
	public void BtnMain03()
	{
		
		// True means the list is folded: it then scales to full height over 0.8 s and the button
		// slides 253 units below its rest point; otherwise the list folds in 0.3 s and the button
		// returns.
		if(isBtn03UpDown)  
		{
		    jiaGongLieBiao.transform.DOScaleY(1f,0.8f);
			isBtn03UpDown =false;
			iTween.MoveTo(JiaJuJiaoGongBtn,new Vector3(JiaJuJiaoGongBtnPos.x,JiaJuJiaoGongBtnPos.y - 253,JiaJuJiaoGongBtnPos.z),1);
		}	
		else
		{
		    jiaGongLieBiao.transform.DOScaleY(0f,0.3f);
			isBtn03UpDown =true;
			iTween.MoveTo(JiaJuJiaoGongBtn,JiaJuJiaoGongBtnPos,1);
		}	
	}
	
	/// <summary>
    /// 加工聚集均衡
    /// </summary>
	public void JiaJuJiaGongBtn()
	{
		SceneManager.LoadScene("JiaJuJiaGong");
	}	
	
    /// <summary>
    /// 加工列表按钮 1
    /// </summary>
    public void BtnMain03_01()
    {
       // Each list entry repeats these steps with its own teleport point and image index, and sets
       // isBtn03UpDown to true to match the folded list, so the next BtnMain03 press opens it
       // again.
       fPSController.transform.position = new Vector3(16, 0.35f, -29f);
	   jiaGongLieBiao.transform.DOScaleY(0f, 0.3f); 
	   isBtn03UpDown =true;
	   zhiShiDian.SetActive(true);
	   ZhiShiDianInforSet(0);
	   iTween.MoveTo(JiaJuJiaoGongBtn,JiaJuJiaoGongBtnPos,1);
    }	
	
	/// <summary>
    /// 加工列表按钮 2
    /// </summary>	
    public void BtnMain03_02()
    {
       fPSController.transform.position = new Vector3(16, 0.35f,-15f);
	   jiaGongLieBiao.transform.DOScaleY(0f, 0.3f);
	   isBtn03UpDown =true;
	   zhiShiDian.SetActive(true);
	   ZhiShiDianInforSet(1);
	   iTween.MoveTo(JiaJuJiaoGongBtn,JiaJuJiaoGongBtnPos,1);
    }
	
	/// <summary>
    /// 加工列表按钮 3
    /// </summary>
	public void BtnMain03_03()
	{
		fPSController.transform.position = new Vector3(16,0.35f,17);
		jiaGongLieBiao.transform.DOScaleY(0f,0.3f);
		isBtn03UpDown =true;
		zhiShiDian.SetActive(true);
	    ZhiShiDianInforSet(2);
		iTween.MoveTo(JiaJuJiaoGongBtn,JiaJuJiaoGongBtnPos,1);
	}
	
	/// <summary>
    /// 加工列表按钮 4
    /// </summary>
	public void BtnMain03_04()
	{
		fPSController.transform.position = new Vector3(1,0.35f,20);
		jiaGongLieBiao.transform.DOScaleY(0f,0.3f);
		isBtn03UpDown =true;
		zhiShiDian.SetActive(true);
	    ZhiShiDianInforSet(3);
		iTween.MoveTo(JiaJuJiaoGongBtn,JiaJuJiaoGongBtnPos,1);
	}
	
	/// <summary>
    /// 加工列表按钮 5
    /// </summary>
	public void BtnMain03_05()
	{
		fPSController.transform.position = new Vector3(6,0.35f,-11);
		jiaGongLieBiao.transform.DOScaleY(0f,0.3f);
		isBtn03UpDown =true;
		zhiShiDian.SetActive(true);
		ZhiShiDianInforSet(4);
		iTween.MoveTo(JiaJuJiaoGongBtn,JiaJuJiaoGongBtnPos,1);
	}
	
	
	/// <summary>
    /// 加工列表按钮 5
    /// </summary>
	public void BtnMain03_05_1()
	{
		fPSController.transform.position = new Vector3(-10,0.35f,8);
		jiaGongLieBiao.transform.DOScaleY(0f,0.3f);
		isBtn03UpDown =true;
		zhiShiDian.SetActive(true);
		// Shows image 4, the same one as BtnMain03_05, at a different teleport point.
		ZhiShiDianInforSet(4);
		iTween.MoveTo(JiaJuJiaoGongBtn,JiaJuJiaoGongBtnPos,1);
	}
	
	/// <summary>
    /// 加工列表按钮 6
    /// </summary>
	public void BtnMain03_06()
	{
		fPSController.transform.position = new Vector3(-8,0.35f,4);
		jiaGongLieBiao.transform.DOScaleY(0f,0.3f);
		isBtn03UpDown =true;
		zhiShiDian.SetActive(true);
		ZhiShiDianInforSet(5);
		iTween.MoveTo(JiaJuJiaoGongBtn,JiaJuJiaoGongBtnPos,1);
	}
	
	/// <summary>
    /// 加工列表 07 压力机
    /// </summary>
	public void BtnMain03_07()
	{
		fPSController.transform.position = new Vector3(6,0.35f,8);
		jiaGongLieBiao.transform.DOScaleY(0f,0.3f);
		isBtn03UpDown =true;
		// This entry also resets the press through the shared LengYaJiContr instance before
		// showing image 6.
		LengYaJiContr.instance.ResetLengYaJi();
		zhiShiDian.SetActive(true);
		ZhiShiDianInforSet(6);
		iTween.MoveTo(JiaJuJiaoGongBtn,JiaJuJiaoGongBtnPos,1);
    }
	
	/// <summary>
    /// 加工列表 09 砖窑炉
    /// </summary>
	public void BtnMain03_09()
	{
		// This entry only moves the player and folds the list; no knowledge panel opens and
		// movement stays enabled.
		fPSController.transform.position = new Vector3(-8,0.35f,13);
		jiaGongLieBiao.transform.DOScaleY(0f,0.3f);
		isBtn03UpDown =true;
		iTween.MoveTo(JiaJuJiaoGongBtn,JiaJuJiaoGongBtnPos,1);
	}
	
	/// <summary>
    /// 加工列表 08 干燥窑
    /// </summary>
	public void BtnMain03_08()
	{
		fPSController.transform.position = new Vector3(-7.5f,0.35f,-20);
		jiaGongLieBiao.transform.DOScaleY(0f,0.3f);
		isBtn03UpDown =true;
		zhiShiDian.SetActive(true);
		ZhiShiDianInforSet(7);
		iTween.MoveTo(JiaJuJiaoGongBtn,JiaJuJiaoGongBtnPos,1);
	}
	
	/// <summary>
    /// 知识点提示框关闭按钮
    /// </summary>
	public void ZhiShiDianTsKuangClose()
	{
		zhiShiDian.SetActive(false);
		// Re-enables the movement that ZhiShiDianInforSet turned off.
		personContr.enabled = true;
	}
	
	/// <summary>
    /// 设置知识点提示框中的图像，在场景里进行点击设置
    /// </summary>
    /// <param name="index"></param>
	void ZhiShiDianInforSet(int index)
	{
		// index must lie inside ZhiShiDianImage; the list entries pass 0 to 7. The scrollbar is
		// set to value 1 so every panel opens at the same scroll end, and movement stays off until
		// ZhiShiDianTsKuangClose.
		ZhiShiDian.sprite = ZhiShiDianImage[index];
		zhiShiDian_Scrollbar.value = 1;
		personContr.enabled = false;
	}
	
	
	/// <summary>
    /// 设置弹出框的信息并打开
    /// </summary>
    /// <param name="str"></param>
    public void TsInformationBoxXs(string str)
    {
		clickTsBox.SetActive(true);
        // Expects a child named Text carrying a UI Text component.
        clickTsBox.transform.FindChild("Text").GetComponent<Text>().text = str;
        // The countdown is not restored here, so a second message shown while the box is open
        // closes when the first one's time runs out.
        isTsInformation = true;
    }
	
    /// <summary>
    /// 提示窗关闭
    /// </summary>
    void TsInformationBoxYc()
    {
        if (isTsInformation)
        {
            // Counts the 2 seconds down by frame time; at 60 frames per second that is about 120
            // frames, after which the box hides and the timer goes back to 2 for the next message.
            tsInformationBoxTime -= Time.deltaTime;
            if (tsInformationBoxTime <= 0)
            {
                clickTsBox.SetActive(false);
                tsInformationBoxTime = 2;
                isTsInformation = false;
            }
        }
    }
}
