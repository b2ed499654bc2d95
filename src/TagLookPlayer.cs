using UnityEngine;

public class TagLookPlayer : MonoBehaviour {

    public Transform player;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Copies the camera rotation so this object always faces the view. The player field is not
        // read here.
        transform.rotation = Camera.main.transform.rotation;
	}
}
