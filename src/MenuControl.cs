/*
 * Handles the first- and second-level navigation buttons of the tree-cutting scene and its two
 * cursor tools. Main01 and Main02 switch between the FPSController00 and FPSController01 rigs.
 * Main03 folds the btnMain02 menu open or shut with a DOTween Y-scale. The S3x buttons store a
 * PersonPos in the static SwitchSceneInfor.personPos and then load MachineContrScene. S38 and S39
 * set flag_youJv or flag_MC, and Update then runs the matching follow method each frame until a
 * hitCutTree animation ends that mode. Much of the state lives on the hitCutTree,
 * SwitchSceneInfor, PersionRoaming and ProInformation singletons, so those must exist before any
 * button is pressed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.SceneManagement;


public class MenuControl : MonoBehaviour {
	/// <summary>
	/// Set in Start, which also hides the menu buttons until they are opened.
	/// </summary>
	public static MenuControl Instance;
	public GameObject btnMain01;
	public GameObject btnMain02;
	public GameObject FPSController00;
	public GameObject FPSController01;
	public GameObject manYouCamra;
	public Vector3 FPScontroller01Pos;
	public GameObject youJv_img;
	public GameObject mc_img;
	public GameObject btnYouJv;
	public GameObject btnMc;
	public bool flag_youJv = false;
	public bool flag_MC = false;
	/// <summary>
	/// True while the btnMain02 menu is folded, so the next Main03 press opens it. Main01, Main02
	/// and S11 to S13 set it back to true when they fold or hide that menu.
	/// </summary>
	private bool isBtn03UpDown = true;
	public GameObject modTree;

	void Start() {
		if(Instance == null) {
			Instance = this;
		}
		btnMain01.SetActive(false);
		btnMain02.SetActive(false);
		btnYouJv.SetActive(false);
	}
	void Update() {
		if(flag_youJv) {
			SwitchMouseImage();
		}
		if(flag_MC) {
			SwitchMouseImageMC();
		}
	}

	//一级导航按钮
	public void Main01() {
		// Returns to walking with FPSController00, ends the youJv and MC modes, and brings back
		// the system cursor that S38 or S39 hid.
		btnMain01.SetActive(false);
		// Scaling to zero folds the menu but leaves it active, so Main03 can scale it straight
		// back up.
		btnMain02.transform.DOScaleY(0, 0.8f);
		isBtn03UpDown = true;
		FPSController00.SetActive(true);
		FPSController01.SetActive(false);
		btnYouJv.SetActive(false);
		// Cleared here because SwitchMouseImage sets it true on every frame while the youJv mode
		// runs.
		hitCutTree.Instance.flag_hitCutYouJv = false;
		flag_youJv = false;
		btnMc.SetActive(false);
		mc_img.SetActive(false);
		youJv_img.SetActive(false);
		Cursor.visible = true;
		SwitchSceneInfor.instance.flag = false;
	}
	public void Main02() {
		btnMain01.SetActive(false);
		btnMain02.transform.DOScaleY(0, 0.8f);
		isBtn03UpDown = true;
		// Stops the PersionRoaming camera tour, which would otherwise switch FPSController00 back
		// on when it arrives.
		PersionRoaming.Instance.flag = false;
		FPSController00.SetActive(false);
		FPSController01.SetActive(true);
		manYouCamra.SetActive(false);
		btnYouJv.SetActive(true);
		btnMc.SetActive(false);
			// Asks ProInformation to show its hint for the "Main02" key.
			SelctYouJvTsInfor();
		SwitchSceneInfor.instance.flag = false;
	}
	public void Main03() {
		btnMain01.SetActive(false);
		// If the menu is folded, it is reactivated first, because S11 to S13 deactivate it, and
		// then scaled to full height over 0.8 s. Otherwise it is scaled back to zero.
		// SwitchSceneInfor's flag is set true only on opening.
		if(isBtn03UpDown) {
			btnMain02.SetActive(true);
			btnMain02.transform.DOScaleY(1, 0.8f);
			isBtn03UpDown = false;
			SwitchSceneInfor.instance.flag = true;
		} else {

			btnMain02.transform.DOScaleY(0, 0.8f);
			isBtn03UpDown = true;
		}
		hitCutTree.Instance.YouJu.SetActive(false);
		btnYouJv.SetActive(false);
		btnMc.SetActive(false);
		hitCutTree.Instance.flag_hitCutYouJv = false;
		flag_youJv = false;
		mc_img.SetActive(false);
		youJv_img.SetActive(false);
		Cursor.visible = true;
	}
	//二级导航按钮
	public void S11() {
		// S11 to S13 close the menu at once with SetActive instead of the tween, and they reset
		// isBtn03UpDown so that Main03 reopens it.
		btnMain01.SetActive(false);
		btnMain02.SetActive(false);
		isBtn03UpDown = true;

		hitCutTree.Instance.YouJu.SetActive(false);
		btnYouJv.SetActive(false);
	}
	public void S12() {
		btnMain01.SetActive(false);
		btnMain02.SetActive(false);
		isBtn03UpDown = true;
		hitCutTree.Instance.YouJu.SetActive(false);
		btnYouJv.SetActive(false);
	}
	public void S13() {
		btnMain01.SetActive(false);
		btnMain02.SetActive(false);
		isBtn03UpDown = true;
		hitCutTree.Instance.YouJu.SetActive(false);
		btnYouJv.SetActive(false);
	}
	public void S31() {
		btnMain01.SetActive(false);
		btnMain02.SetActive(false);
		hitCutTree.Instance.YouJu.SetActive(false);
		btnYouJv.SetActive(false);
		// A static field keeps its value across LoadScene, and this is how the chosen PersonPos
		// reaches the next scene.
		SwitchSceneInfor.personPos = PersonPos.xuanQieJi;
		SceneManager.LoadScene("MachineContrScene");
	}
	public void S32() {
		btnMain01.SetActive(false);
		btnMain02.SetActive(false);
		hitCutTree.Instance.YouJu.SetActive(false);
		btnYouJv.SetActive(false);
		SwitchSceneInfor.personPos = PersonPos.hongGanji;
		SceneManager.LoadScene("MachineContrScene");
	}
	public void S33() {
		btnMain01.SetActive(false);
		btnMain02.SetActive(false);
		hitCutTree.Instance.YouJu.SetActive(false);
		btnYouJv.SetActive(false);
		SwitchSceneInfor.personPos = PersonPos.tuJiaoJi;
		SceneManager.LoadScene("MachineContrScene");
	}
	public void S34() {
		btnMain01.SetActive(false);
		btnMain02.SetActive(false);
		SwitchSceneInfor.personPos = PersonPos.zuPeiJi;
		SceneManager.LoadScene("MachineContrScene");
		// LoadScene completes on the next frame, so these lines still run against the current
		// scene's objects.
		hitCutTree.Instance.YouJu.SetActive(false);
		btnYouJv.SetActive(false);
	}
	public void S35() {
		btnMain01.SetActive(false);
		btnMain02.SetActive(false);
		SwitchSceneInfor.personPos = PersonPos.reYaJi;
		SceneManager.LoadScene("MachineContrScene");
		hitCutTree.Instance.YouJu.SetActive(false);
		btnYouJv.SetActive(false);
	}
	public void S36() {
		btnMain01.SetActive(false);
		btnMain02.SetActive(false);
		SwitchSceneInfor.personPos = PersonPos.shaGuangJi;
		SceneManager.LoadScene("MachineContrScene");
		hitCutTree.Instance.YouJu.SetActive(false);
		btnYouJv.SetActive(false);
	}
	public void S37() {
		btnMain01.SetActive(false);
		btnMain02.SetActive(false);
		SwitchSceneInfor.personPos = PersonPos.lengYaJi;
		SceneManager.LoadScene("MachineContrScene");
		hitCutTree.Instance.YouJu.SetActive(false);
		btnYouJv.SetActive(false);
	}
	public void S37_0() {
		btnMain01.SetActive(false);
		btnMain02.SetActive(false);
		SwitchSceneInfor.personPos = PersonPos.qieBianJi;
		SceneManager.LoadScene("MachineContrScene");
		hitCutTree.Instance.YouJu.SetActive(false);
		btnYouJv.SetActive(false);
	}
	public void YuMiaoZaoLin_Btn() {
		SceneManager.LoadScene("YuMiaoZaoLin");
	}

	//点击油锯按钮
	public void S38() {
		// Hides the system cursor and shows youJv_img in its place. From now on Update moves the
		// image through SwitchMouseImage on each frame.
		Cursor.visible = false;
		flag_youJv = true;
		youJv_img.SetActive(true);
		mc_img.SetActive(false);
	}
	//点击卷尺
	public void S39() {
		Cursor.visible = false;
		flag_MC = true;
		mc_img.SetActive(true);
		youJv_img.SetActive(false);
		btnMc.SetActive(false);
		hitCutTree.Instance.quZhiLateMcToolClLate = true;
		hitCutTree.Instance.quZhiLateMcBtnState = false;
		hitCutTree.Instance.MCTool = true;
	}
	//去枝砍伐状态 
	void SwitchMouseImage() {
		// The image sits 100 px right of and 1 px below the pointer, in screen pixels.
		youJv_img.transform.position = new Vector3(Input.mousePosition.x + 100, Input.mousePosition.y - 1f);
		hitCutTree.Instance.flag_hitCutYouJv = true;

		// Because && binds tighter than ||, "quzhi" + i is tested only for i from 1 to 6. "muduan"
		// + i is tested for 1 to 9, and "TreeCutDown" on every pass. For example, at i = 8 only
		// "muduan8" and "TreeCutDown" are tested.
		for(int i = 1; i <= 9; i++) {

			if(hitCutTree.Instance.treeCaiFa_Anim.IsPlaying("muduan" + i) ||

				hitCutTree.Instance.treeCaiFa_Anim.IsPlaying("quzhi" + i) && i <= 6 ||

				hitCutTree.Instance.treeCaiFa_Anim.IsPlaying("TreeCutDown")) {
				// Once any of these clips plays, the mode ends. Clearing flag_youJv stops Update
				// from calling this method on the next frame.
				youJv_img.SetActive(false);
				Cursor.visible = true;
				flag_youJv = false;
				hitCutTree.Instance.flag_hitCutYouJv = false;

			}
		}
	}
	//截段工具状态
	void SwitchMouseImageMC() {
		// Follows the pointer like SwitchMouseImage does, but with a 20 px offset.
		mc_img.transform.position = new Vector3(Input.mousePosition.x + 20, Input.mousePosition.y - 1f);

		// When the MCTool clip plays, the MC image is hidden, the cursor returns and btnYouJv is
		// shown again.
		if(hitCutTree.Instance.McTools_Anim.IsPlaying("MCTool")) {
			mc_img.SetActive(false);
			Cursor.visible = true;
			btnYouJv.SetActive(true);
		}
	}
	//选择油炬提示信息
	void SelctYouJvTsInfor() {
		// The box is activated before TsInformationBox fills it.
		ProInformation.instance.clickTsBox.SetActive(true);
		ProInformation.instance.TsInformationBox("Main02");
	}
}
