/*
 * Scrolls the renderer's main texture sideways by game time times speed, so the belt appears to
 * move.
 */
using UnityEngine;

public class KaiHuaLiaoTiao : MonoBehaviour 
{
	public static KaiHuaLiaoTiao instance;
	public float speed = 1;

	void Start () 
	{
		instance = this;
	}
	void Update () 
	{
		float offset = Time.time * speed ;
		//传送带素材贴图
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset , 0);

	}
}
