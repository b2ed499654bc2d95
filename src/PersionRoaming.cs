/*
 * Runs an automatic camera tour when the scene starts. While flag is true, Update moves
 * manYouCamra toward NewPos with both player rigs hidden, and at the end it hands control to
 * FPSController00. MenuControl.Main02 clears flag to skip the tour.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.SceneManagement;

public class PersionRoaming : MonoBehaviour {
	public static PersionRoaming Instance;
	public GameObject FPSController00;
	public GameObject FPSController01;
	public GameObject manYouCamra;
	public Vector3 NewPos;
	public float speed = 5f;
	public bool flag = true;
	Vector3 startPos;

	void Start() {
		if(Instance == null) {
			Instance = this;
		}
		// startPos keeps the camera's start position, which it gets back when the tour ends.
		startPos = manYouCamra.transform.position;
	}

	void Update() {
		PersonRoamT();

	}

	/// <summary>
	/// Variant that moves FPSController00 itself. Its CharacterController and FirstPersonController
	/// are switched off during the move and on again at the end.
	/// </summary>
	void PersonRoam() {

		if(flag) {

			FPSController00.GetComponent<CharacterController>().enabled = false;
			FPSController00.GetComponent<FirstPersonController>().enabled = false;
			FPSController00.transform.position = Vector3.MoveTowards(FPSController00.transform.position, NewPos, speed * Time.deltaTime);
			// Turns 0.3 degrees per frame, so the turn rate depends on the frame rate.
			FPSController00.transform.Rotate(new Vector3(0, 0.3f, 0));

			if(FPSController00.transform.position.x >= NewPos.x && FPSController00.transform.position.z >= NewPos.z) {
				flag = false;

				FPSController01.transform.eulerAngles = Vector3.zero;
				FPSController00.transform.eulerAngles = Vector3.zero;
				FPSController00.GetComponent<CharacterController>().enabled = true;
				FPSController00.GetComponent<FirstPersonController>().enabled = true;
			}
		}
	}

	void PersonRoamT() {
		if(flag) {
			FPSController00.SetActive(false);
			FPSController01.SetActive(false);
			// MoveTowards never overshoots, so the camera lands exactly on NewPos. For example,
			// speed 5 at 50 fps moves 0.1 units per frame.
			manYouCamra.transform.position = Vector3.MoveTowards(manYouCamra.transform.position, NewPos, speed * Time.deltaTime);
			manYouCamra.transform.Rotate(new Vector3(0, 0.1f, 0));

			// Ends once both x and z are at or past NewPos. The test passes on the first frame if
			// the start point already has x and z at or above NewPos's.
			if(manYouCamra.transform.position.x >= NewPos.x && manYouCamra.transform.position.z >= NewPos.z) {
				flag = false;
				FPSController00.SetActive(true);
				manYouCamra.SetActive(false);
				manYouCamra.transform.position =startPos ;
			}
		}
	}

}
