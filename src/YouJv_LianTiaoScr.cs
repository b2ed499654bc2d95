/*
 * Scrolls this renderer's main texture horizontally by the elapsed game time.
 */
using UnityEngine;

public class YouJv_LianTiaoScr : MonoBehaviour {
	private float speed = -3;
	void Update() {
		float offset = Time.time;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, 0f);
	}
}
