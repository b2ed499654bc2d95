using UnityEngine;

/// <summary>
/// Scrolls the main texture vertically to suggest glue flow.
/// </summary>
public class JiaoUv : MonoBehaviour
{
    public float speed = -1.0f;  //默认流动速度
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()  //update中动态更新材质的offset
    {
        // At 3 s with the default speed the offset is -3.
        float offset = Time.time * speed;
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0f, offset);
    }
}
