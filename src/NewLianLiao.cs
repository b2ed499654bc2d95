using UnityEngine;

public class NewLianLiao : MonoBehaviour
{
    /// <summary>
    /// Null until Start runs; the last instance to start wins.
    /// </summary>
    public static NewLianLiao instance;

    public float speed = 1f;

    // Use this for initialization
    void Start()
    {
        instance = this;

    }

    // Update is called once per frame
    void Update()
    {

        // Offset is recomputed from total time, so changing speed makes the texture jump.
        float offset = Time.time * speed;
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, offset);
    }
}
