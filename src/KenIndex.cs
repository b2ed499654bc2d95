/*
 * Per-pit flag that YuMiaoContr_1 sets when the pit is dug and checks before the later steps.
 */
using UnityEngine;

public class KenIndex : MonoBehaviour {

	public static KenIndex instance;
	public bool isWaKengLate = false;


	void Start() {
		instance = this;
	}
}
