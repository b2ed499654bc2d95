/*
 * Keeps one object alive across scene loads and, on the first frame that the scene with build
 * index 2 is active while flag is true, moves the object named FPSController to a fixed point
 * picked by the static personPos.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchSceneInfor : MonoBehaviour
{
    public static SwitchSceneInfor instance;
    public bool flag = true;

    /// <summary>
    /// Static, so a value set before loading scene 2 still picks the spawn point after the load.
    /// </summary>
    public static PersonPos personPos = PersonPos.xuanQieJi;
    private void Awake()
    {
        // The first instance to wake becomes the shared one and survives scene changes; any later
        // copy, such as one from reloading its scene, destroys itself.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, but flag limits the move to one pass.
        if (SceneManager.GetActiveScene().buildIndex == 2 && flag)
        {
            switch (personPos)
            {
                case PersonPos.xuanQieJi:
                    GameObject.Find("FPSController").transform.position = new Vector3(16f, 0.88f, -27f);

                    break;
                case PersonPos.hongGanji:              
                    GameObject.Find("FPSController").transform.position = new Vector3(16f, 0.88f, -17f);                  
                    break;
                case PersonPos.tuJiaoJi:
                    GameObject.Find("FPSController").transform.position = new Vector3(14.5f, 0.88f, 17f);
                    break;
                case PersonPos.zuPeiJi:
                    GameObject.Find("FPSController").transform.position = new Vector3(0.3f, 0.88f, 17.5f);
                    break;
                case PersonPos.reYaJi:
                    GameObject.Find("FPSController").transform.position = new Vector3(-8f, 0.88f, 14.5f);
                    break;
                case PersonPos.shaGuangJi:
                    GameObject.Find("FPSController").transform.position = new Vector3(-8f, 0.88f, 4.5f);
                    break;
                case PersonPos.lengYaJi:
                    GameObject.Find("FPSController").transform.position = new Vector3(-10f, 0.88f, -9f);
                    break;
                case PersonPos.qieBianJi:
                    GameObject.Find("FPSController").transform.position = new Vector3(-8f, 0.88f, -25f);
                    break;
                // Other values leave the position unchanged, yet flag is still cleared below.
                default:
                    break;
            }
            // After this, scene 2 no longer repositions the player until flag is set true again.
            flag = false;
        }
    }
}
