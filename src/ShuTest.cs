/*
 * Start fills a dictionary mapping hyphen-separated paths to labels, builds the main tree through
 * TreeViewManage with its callbacks, and hooks the back button through EventTriggerListener. A
 * left click passes the node path to OpenFold, leaving a node deselects it, and the two button
 * handlers slide target horizontally with iTween over three seconds.
 */
using VALRONIX.BIM;

using System.Collections.Generic;
using UnityEngine;

public class ShuTest : MonoBehaviour {

    public TreeViewManage creatTree;
    public RectTransform creatTreeRtf;
    public GameObject target;
    Transform tempPos;
    public GameObject backBtn;
    Dictionary<string, string>  nameDictionary = new Dictionary<string, string>();
    // Use this for initialization
    void Start () {
        tempPos = creatTreeRtf;
        // Dictionary.Add throws on a duplicate key.
        nameDictionary.Add("a", "一级菜单");
        nameDictionary.Add("a-a", "二级菜单");
        nameDictionary.Add("a-b", "二级菜单");
        nameDictionary.Add("a-b-c", "三级菜单");
        nameDictionary.Add("a-a-c", "三级菜单");
        creatTree.CreateTreeView(nameDictionary,false, onClickLeft, onClickRight, onClickEnter, onClickExit, change);

        EventTriggerListener.Get(backBtn).onLeftClick += ClickBackUiBtn;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void onClickLeft(string path)
    {
        creatTree.OpenFold(path);
    }

    void onClickRight(string path)
    {
    }
    void onClickEnter(string path)
    {
    }


    void onClickExit(string path)
    {
        GameObject.Find(path + "#Tree").GetComponent<TextScript>().CancelSelect();
    }

    /// <summary>
    /// Used as the label function, so a path missing from nameDictionary throws
    /// KeyNotFoundException.
    /// </summary>
    string change(string path)
    {
        return nameDictionary[path];

    }

    public void ClickMainUiBtn()
    {

        // x is half the panel's width, while y and z come from its world position.
        Vector3 pos = new Vector3(creatTreeRtf.sizeDelta.x/2, creatTreeRtf.position.y, creatTreeRtf.position.z);

        iTween.MoveTo(target, pos, 3f);
    }

    void ClickBackUiBtn(GameObject button)
    {
        iTween.MoveTo(target, new Vector3(-127, target.transform.position.y, 0), 3f);
    }
}
