/*
 * Runs a planting exercise on four pits, named Cube0 to Cube3, with three tools: spade, sapling
 * and tianTu. A UI button picks one tool. A left click that the ray lands on a pit moves that pit
 * one stage on, but only when the right tool is selected. clickCount holds each pit's stage and
 * count totals each tool's completed actions; the tool's icon is hidden once count reaches 4. A
 * middle click deselects every tool.
 */
using UnityEngine;

public class YuMiaoContr_1 : MonoBehaviour {

	[SerializeField]
	private Animation dXAnimContro;  //地向

	[SerializeField]
	private GameObject[] yuMiaoKeng;  //育苗坑
	[SerializeField]
	private Animation[] kengZu;    //坑组

	[SerializeField]
	private HighlightableObject[] yuMiaoKengGl;        //育苗坑 变色

	/// <summary>
	/// Filled in ResetObj from the yuMiaoKeng names, in the same order.
	/// </summary>
	private string[] yuMiaoKengNames;

	[SerializeField]
	private GameObject yuZhiTree;   //育麝的 树

	[SerializeField]
	private GameObject diXiangShangCengFenTu;   //地向上层  粉土

	[SerializeField]
	private GameObject[] tuDui;        //土堆

	private bool isSpadeTool = false;   //是否 点击 铲子
	private bool isChangeSaplingPlant = false; //是否 点击 苗树
	private bool isTianTu = false;             //是否 点击 填土

	private bool isSpadeFollow = false;
	private bool isSaplingFollow = false;
	private bool isTianTuFollow = false;

	[SerializeField]
	private GameObject spadeImage;

	[SerializeField]
	private GameObject sapLingImage;

	[SerializeField]
	private GameObject tianTuImage;

	/// <summary>
	/// Stage of each pit, indexed by the digit in its Cube name: 0 means not dug, 1 dug, 2 planted.
	/// Filling leaves the value at 2 and disables the pit's collider instead.
	/// </summary>
	int[] clickCount = new int[8];

	/// <summary>
	/// Completed actions per tool across all pits: [0] digs, [1] plantings, [2] fills. A value of 4
	/// means every pit is done for that tool.
	/// </summary>
	int[] count = new int[3];

	void Start() {
		ResetObj();
	}

	private void ResetObj() {
		for(int i = 0; i < yuZhiTree.transform.childCount; i++) {
			yuZhiTree.transform.GetChild(i).gameObject.SetActive(false);
		}

		for(int i = 0; i < yuMiaoKengGl.Length; i++) {
			// Pits flash between clear and blue until dug, when ChangeKengInformation turns the
			// flashing off.
			yuMiaoKengGl[i].FlashingOn(Color.clear, Color.blue, 0.8f);
		}

		yuMiaoKengNames = new string[yuMiaoKeng.Length];
		for(int i = 0; i < yuMiaoKengNames.Length; i++) {
			yuMiaoKengNames[i] = yuMiaoKeng[i].name;
		}
	}

	void Update() {
		RayPlantTree();

		// The follow flags are never cleared, so a hidden icon keeps tracking the pointer and is
		// already in place when it is shown again.
		if(isSpadeFollow) {
			spadeImage.transform.position = Input.mousePosition + new Vector3(20, 30, 0);
		}

		if(isSaplingFollow) {
			sapLingImage.transform.position = Input.mousePosition + new Vector3(0, 100, 0);
		}
		if(isTianTuFollow) {
			tianTuImage.transform.position = Input.mousePosition + new Vector3(20, 30, 0);
		}

		ClickMiddleBtn();

		// Once a count reaches 4, that tool's icon is hidden whenever it shows, and the cursor
		// comes back.
		if(count[0] == 4 && spadeImage.activeSelf) {
			spadeImage.SetActive(false);
			Cursor.visible = true;
		}
		if(count[1] == 4 && sapLingImage.activeSelf) {
			sapLingImage.SetActive(false);
			Cursor.visible = true;
		}
		if(count[2] == 4 && tianTuImage.activeSelf) {
			tianTuImage.SetActive(false);
			Cursor.visible = true;
		}

	}

	private void ClickMiddleBtn() {
		if(Input.GetMouseButtonDown(2)) {

			// Clears all three tool flags, so later clicks on pits do nothing until a tool button
			// is pressed again.
			spadeImage.SetActive(false);
			sapLingImage.SetActive(false);
			tianTuImage.SetActive(false);
			Cursor.visible = true;
			isSpadeTool = false;
			isChangeSaplingPlant = false;
			isTianTu = false;

		}
	}

	public void ClickSpadeBtn() {
		// Each tool button selects its own tool and clears the other two, so at most one tool is
		// active.
		isSpadeTool = true;
		spadeImage.SetActive(true);
		Cursor.visible = false;

		isSpadeFollow = true;
		sapLingImage.SetActive(false);

		tianTuImage.SetActive(false);

		isChangeSaplingPlant = false;
		isTianTu = false;
	}

	public void ClickChangeTree() {
		isChangeSaplingPlant = true;
		sapLingImage.SetActive(true);
		Cursor.visible = false;

		isSaplingFollow = true;
		spadeImage.SetActive(false);

		tianTuImage.SetActive(false);
		isTianTu = false;
		isSpadeTool = false;
	}

	public void ClickTianTuBtn() {
		isTianTu = true;
		isTianTuFollow = true;
		tianTuImage.SetActive(true);
		Cursor.visible = false;

		spadeImage.SetActive(false);
		sapLingImage.SetActive(false);

		isSpadeTool = false;
		isChangeSaplingPlant = false;
	}

	private void RayPlantTree() {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;

		if(Physics.Raycast(ray, out hit)) {
			// The ray runs on every frame, but it acts only on a frame with a left click.
			if(Input.GetMouseButtonDown(0)) {

				// The digit in the Cube name gives both the pit index and the sapling index.
				// kengZu, tuDui, the diXiangShangCengFenTu children and the yuZhiTree children
				// must therefore share one order.
				switch(hit.collider.gameObject.name) {
					case "Cube0":
						PlantTreeProcess(hit.collider.gameObject, 0, 0, "Keng_Up", "Keng_Down", "waTu", "tianTu");
						break;
					case "Cube1":
						PlantTreeProcess(hit.collider.gameObject, 1, 1, "Keng_Up", "Keng_Down", "waTu", "tianTu");
						break;
					case "Cube2":
						PlantTreeProcess(hit.collider.gameObject, 2, 2, "Keng_Up", "Keng_Down", "waTu", "tianTu");
						break;
					case "Cube3":
						PlantTreeProcess(hit.collider.gameObject, 3, 3, "Keng_Up", "Keng_Down", "waTu", "tianTu");
						break;
					default:
						Debug.Log("Not Found Click GameObject Name"); break;
				}

			}

		}
	}

	private bool ReturnIsRay(string name) {

		for(int i = 0; i < yuMiaoKengNames.Length; i++) {
			if(name == yuMiaoKengNames[i]) {
				return true;
			}
		}

		return false;
	}

	private void ChangeKengInformation(GameObject hit, int fenTu, string animNames, string tuDuiAnim) {

		// The clicked cube must carry a HighlightableObject and a MeshRenderer. Hiding the mesh
		// leaves its collider, so the pit can still be clicked for the later steps.
		hit.GetComponent<HighlightableObject>().FlashingOff();
		hit.GetComponent<MeshRenderer>().enabled = false;

		kengZu[fenTu].GetComponent<Animation>().Play(animNames);

		tuDui[fenTu].SetActive(true);
		tuDui[fenTu].GetComponent<Animation>().Play(tuDuiAnim);

		diXiangShangCengFenTu.transform.GetChild(fenTu).gameObject.SetActive(false);
		count[0]++;
	}

	private void PlantIntTrees(int yuZhiTreeIndex) {
		yuZhiTree.transform.GetChild(yuZhiTreeIndex).gameObject.SetActive(true);
		count[1]++;
		// The sapling icon hides after each planting, but isChangeSaplingPlant stays true, so
		// another pit can be planted without pressing the button again.
		sapLingImage.SetActive(false);
		Cursor.visible = true;
	}

	private void TianTu(int tuDuiIndex, string anim, string kengName) {
		tuDui[tuDuiIndex].GetComponent<Animation>().Play(anim);
		kengZu[tuDuiIndex].GetComponent<Animation>().Play(kengName);
		count[2]++;
		Debug.Log(2222);
	}

	private void PlantTreeProcess(GameObject hit, int clickIndex, int treeIndex, string animName_0, string animName_1, string tuDuianim, string tuDuianim_1) {
		// Example for Cube2: a spade click moves clickCount[2] from 0 to 1 and marks its KenIndex.
		// A sapling click then moves it to 2. A tianTu click plays the fill and disables the
		// BoxCollider, so the ray no longer hits this pit. A click with the wrong tool only logs.
		if(clickCount[clickIndex] == 0 && isSpadeTool) {
			ChangeKengInformation(hit, clickIndex, animName_0, tuDuianim);
			clickCount[clickIndex]++;
			hit.GetComponent<KenIndex>().isWaKengLate = true;
		} else if(clickCount[clickIndex] == 1 && isChangeSaplingPlant && hit.GetComponent<KenIndex>().isWaKengLate) {
			PlantIntTrees(treeIndex);
			clickCount[clickIndex]++;
		} else if(clickCount[clickIndex] == 2 && isTianTu && hit.GetComponent<KenIndex>().isWaKengLate) {
			TianTu(clickIndex, tuDuianim_1, animName_1);
			hit.GetComponent<BoxCollider>().enabled = false;
		}
		Debug.Log(clickCount[clickIndex]);
		// Every pit cube must have a KenIndex, or these reads throw.
		Debug.Log(hit.GetComponent<KenIndex>().isWaKengLate);

	}
}
