/*
 * Button handlers for two mutually exclusive info panels, for texts written into their Text
 * fields, and for an exit. The exit quits from the "Start" scene and loads "Start" from any other
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIControl : MonoBehaviour {
	public GameObject panelXiTongJieShao;
	public GameObject panelHelp;

	public Text textXTJS;
	public Text textHelp;
	/// <summary>
	/// 系统介绍
	/// </summary>
	public void HitOpenXTJS() {
		// Opening either panel closes the other, so at most one panel shows at a time.
		panelXiTongJieShao.SetActive(true);
		panelHelp.SetActive(false);
	}
	public void HitOpenHelp() {
		panelXiTongJieShao.SetActive(false);
		panelHelp.SetActive(true);
	}
	public void HitXTJS() {
		panelXiTongJieShao.SetActive(false);
	}
	public void HitHelp() {
		panelHelp.SetActive(false);
	}

	public void Hit01MuDi() {
		textXTJS.text = "按下鼠标右键，移动鼠标，可以旋转模型、场景.......";

	}
	public void Hit02YiYi() {
		textXTJS.text = ".......";
	}
	public void Hit03BuZhou() {
		textXTJS.text = ".......";
	}
	public void Hit04Help() {
		textHelp.text = ".......";

	}
	public void Hit05Version() {
		textHelp.text = "桉树人工培育与加工利用综合虚拟仿真实验Version1.0.......";

	}
	public void Hit00BackMain() {
	}

	public void Hit01Exit() {
		// Only the scene named "Start" quits the application; every other scene returns to it.
		if(SceneManager.GetActiveScene().name == "Start") {
			Application.Quit();
		} else {
			SceneManager.LoadScene("Start");

		}
	}

	public void S01ChaJia() {
	}
}
