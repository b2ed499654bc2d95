/*
 * Exposes SwitchScene so a caller, such as a UI event, can load a scene by name through
 * SceneManager.LoadScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartScene : MonoBehaviour
{

    void Start()
    {

    }
    void Update()
    {

    }
    /// <summary>
    /// 场景切换
    /// </summary>
    /// <param name="str">场景名称</param>
    public void SwitchScene(string str)
    {
        //场景切换
        SceneManager.LoadScene(str);
    }
}
