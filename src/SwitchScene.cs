/*
 * Button handlers that load scenes by name through SceneManager. The machine handlers first store
 * a PersonPos value in the static SwitchSceneInfor.personPos and then all load MachineContrScene,
 * so the stored value is the only thing that differs between them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SwitchScene : MonoBehaviour {
    /// <summary>
    /// 加工标题list展开向上按钮
    /// </summary>
    [SerializeField]
    GameObject btnMain02;

    /// <summary>
    /// 加工聚集均衡按钮
    /// </summary>
    [SerializeField]
    GameObject JiaJuBtn;

    /// <summary>
    /// 加工图标按钮的上下开关标识
    /// </summary>
    bool isBtn03UpDown = true;
    void Start () {
	}
    void Update () {
	}
	
	/// <summary>
    /// 栽培育林
    /// </summary>
	public void SwitchPeiYuLin()
	{
		// Each name passed to LoadScene must match a scene included in the build settings, or
		// loading fails at run time.
		SceneManager.LoadScene("YuMiaoZaoLin");
	}
	
    /// <summary>
    /// 加工列表
    /// </summary>
    public void JiaGongLieBiaoBtn()
    {
        SceneManager.LoadScene("NewMachineContr");
    }

	/// <summary>
    /// 加工聚集均衡
    /// </summary>
    public void JiaJuJiaGongBtn()
    {
        SceneManager.LoadScene("JiaJuJiaGong");
    }

    /// <summary>
    /// 1号选切机
    /// </summary>
    public void SwitchMachineXuanQieJi()
    {
        // The value is set before LoadScene; as a static field it is kept across the scene change.
        SwitchSceneInfor.personPos = PersonPos.xuanQieJi;
        SceneManager.LoadScene("MachineContrScene");
    }

    public void SwithcMachineHongGanJi()
    {
        SwitchSceneInfor.personPos = PersonPos.hongGanji;
        SceneManager.LoadScene("MachineContrScene");
    }

    public void SwithcMachineHuJiaoJi()
    {
        SwitchSceneInfor.personPos = PersonPos.tuJiaoJi;
        SceneManager.LoadScene("MachineContrScene");
    }
    public void SwithcMachineReYaJi()
    {
        SwitchSceneInfor.personPos = PersonPos.reYaJi;
        SceneManager.LoadScene("MachineContrScene");
    }
    public void SwithcMachineZuPeiJi()
    {
        SwitchSceneInfor.personPos = PersonPos.zuPeiJi;
        SceneManager.LoadScene("MachineContrScene");
    }
    public void SwithcMachineShaGuanJi()
    {
        SwitchSceneInfor.personPos = PersonPos.shaGuangJi;
        SceneManager.LoadScene("MachineContrScene");
    }
    public void SwithcMachineLengYaJi()
    {
        SwitchSceneInfor.personPos = PersonPos.lengYaJi;
        SceneManager.LoadScene("MachineContrScene");
    }
    public void SwithcMachineQieBianJi()
    {
        SwitchSceneInfor.personPos = PersonPos.qieBianJi;
        SceneManager.LoadScene("MachineContrScene");
    }
}
