/*
 * Shows a tooltip while the pointer is over a button and picks its text by the button's GameObject
 * name. The box is placed relative to the button, and Butn03 has its own offset. Update hides the
 * box 3 seconds after it opens, and leaving the button hides it at once; both reset the timer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class btHelpInformation : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
	public GameObject btnInformation;
	public Text btnInformation_Text;
	private string btn_Name = string.Empty;
	private bool tsInformation_state = false;
	/// <summary>
	/// Seconds left before the tooltip hides; reset to 3 whenever the tooltip closes.
	/// </summary>
	private float tsInformation_Times = 3f;

	void Start() {
		btn_Name = gameObject.name;
	}

	void Update() {
		if(tsInformation_state) {
			tsInformation_Times -= Time.deltaTime;
			if(tsInformation_Times <= 0f) {
				btnInformation.SetActive(false);
				tsInformation_state = false;
				tsInformation_Times = 3f;
			}
		}
	}
	public void OnPointerEnter(PointerEventData eventData) {
		btnInformation.transform.position = transform.position + new Vector3(20f, -120f, 0);
		btnInformation.SetActive(true);
		// A name not in this list shows the box with whatever text it last held and starts no
		// timer, so only pointer exit hides it.
		switch(btn_Name) {
			case "Butn01":
				btnInformation_Text.text = "漫游场景";
				tsInformation_state = true;
				break;
			case "Butn02":
				btnInformation_Text.text = "桉树的采伐过程：\n伐树、去枝、截断。";
				tsInformation_state = true;
				break;
			case "Butn03":
				btnInformation.transform.position = transform.position + new Vector3(155f, -100f, 0);
				btnInformation_Text.text = "桉树的板材加工步骤：\n旋切、干燥、涂胶、组胚、热压、冷压、切边。";
				tsInformation_state = true;
				break;
			case "ButnYouJu":
				btnInformation_Text.text = "油锯\n去枝条和砍伐树木。";
				tsInformation_state = true;
				break;
			case "ButnMCTool":
				btnInformation_Text.text = "卷尺\n测量树干截断长度。";
				tsInformation_state = true;
				break;
		}
	}

	public void OnPointerExit(PointerEventData eventData) {
		btnInformation.SetActive(false);
		tsInformation_state = false;
		tsInformation_Times = 3f;
	}
}
