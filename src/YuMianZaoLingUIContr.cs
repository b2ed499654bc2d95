/*
 * Menu buttons that each load a named scene. ClickManYouBtn also makes the cursor visible, since
 * the tool modes in MenuControl hide it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class YuMianZaoLingUIContr : MonoBehaviour {

	void Start() {

	}

	void Update() {

	}

	public void ClickManYouBtn() {
		SceneManager.LoadScene("CutTree");
		Cursor.visible = true;
	}


	public void ClickBanCaiJiaGong() {
		SceneManager.LoadScene("NewMachineContr");
	}
	public void ClickJiaJuJiaGong() {
		SceneManager.LoadScene("JiaJuJiaGong");
	}
}
