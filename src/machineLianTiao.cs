using UnityEngine;

public class machineLianTiao : MonoBehaviour
{
    public static machineLianTiao instance;
    public float speed = 1f;
    // Use this for initialization
    void Start()
    {
        instance = this;      
    }
	
	// Update is called once per frame
	void Update ()
    {	   
        // Offset is total time times speed, so changing speed makes the belt jump.
        float offset = Time.time * speed;
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, 0);
    }
}
