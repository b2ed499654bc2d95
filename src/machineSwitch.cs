/*
 * Turns left clicks on switch objects into machine commands. Each frame it raycasts from the mouse
 * position; a click whose nearest hit has a name listed in switchName and lies within 2.5 units of
 * fpsPos is mapped to a key for machineControllerScript.MachinePlay, while a farther click shows a
 * too-far message. Names that pass the list but have no case here are ignored.
 */
using UnityEngine;

public class machineSwitch : MonoBehaviour {

    public static machineSwitch instance;
    /// <summary>
    /// Reference point for the reach check, measured against the clicked collider's transform
    /// position.
    /// </summary>
    [SerializeField] Transform fpsPos;
    /// <summary>
    /// Filled in the inspector; only names in this list can trigger a command or the distance
    /// message.
    /// </summary>
    [SerializeField] string[] switchName;

	// Use this for initialization
	void Start () {
        instance = this;
	}
	
	// Update is called once per frame
	void Update () {

        RaycastHit hitInfo;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Raycast returns only the nearest collider, so an object in front of a switch blocks the
        // click.
        if (Physics.Raycast(ray, out hitInfo))
        {
            // GetMouseButtonDown is true only in the frame the button goes down, so holding the
            // button sends one command.
            if (Input.GetMouseButtonDown(0) && HitNameIsSwitch(hitInfo.collider.gameObject.name))
            {
                // Uses the object's pivot, not the hit point: a switch whose pivot sits 3 units
                // away gives the message even if the clicked surface is closer.
                if (Vector3.Distance(hitInfo.collider.transform.position, fpsPos.position) < 2.5f)
                {
                    switch (hitInfo.collider.gameObject.name)
                    {
                        case "XuanQieJi_KaiGuan":
                            machineControllerScript.instance.MachinePlay("XuanQieJi_KaiGuan");
                            break;
                        case "XuanQieJi_KaiGuan_Close":
                            machineControllerScript.instance.MachinePlay("XuanQieJi_KaiGuan_Close");
                            break;
                        // The object name and the controller key differ here by the case of one
                        // letter, and for TuJiaoJi_KaiGuan_Close by word order, so these cases
                        // translate rather than pass the name through.
                        case "HongGanJi_KaiGuan":
                            machineControllerScript.instance.MachinePlay("HongGanJI_KaiGuan");
                            break;
                        case "HongGanJi_KaiGuan_Close":
                            machineControllerScript.instance.MachinePlay("HongGanJi_KaiGuan_Close");
                            break;
                        case "TuJiaoJi_KaiGuan":
                            machineControllerScript.instance.MachinePlay("TuJiaoJi_KaiGuan");
                            break;
                        case "TuJiaoJi_KaiGuan_Close":
                            machineControllerScript.instance.MachinePlay("TuJiaoJi_Close_KaiGuan");
                            break;
                        case "ZuPeiJi_KaiGuan":
                            machineControllerScript.instance.MachinePlay("ZuPeiJi_KaiGuan");
                            break;
                        case "ZuPeiJi_KaiGuan_Close":
                            machineControllerScript.instance.MachinePlay("ZuPeiJi_KaiGuan_Close");
                            break;
                        case "ReYaJi_1_1_KaiGuan":
                            machineControllerScript.instance.MachinePlay("ReYaJi_1_1_KaiGuan");
                            break;
                        case "ReYaJi_1_2_KaiGuan":
                            machineControllerScript.instance.MachinePlay("ReYaJi_1_2_KaiGuan");
                            break;
                        case "ReYaJi_2_1_KaiGuan":
                            machineControllerScript.instance.MachinePlay("ReYaJi_2_1_KaiGuan");
                            break;
                        case "ShaGuangJi_KaiGuan":
                            machineControllerScript.instance.MachinePlay("ShaGuangJi_KaiGuan");
                            break;
                        case "ShaGuangJi_KaiGuan_Close":
                            machineControllerScript.instance.MachinePlay("ShaGuangJi_KaiGuan_Close");
                            break;
                        case "LengYaJi_KaiGuan":
                            machineControllerScript.instance.MachinePlay("LengYaJi_KaiGuan");
                            break;
                        case "LengYaJi_KaiGuan_1":
                            machineControllerScript.instance.MachinePlay("LengYaJi_KaiGuan_1");
                            break;
                        case "LengYaJi_KaiGuan_2":
                            machineControllerScript.instance.MachinePlay("LengYaJi_KaiGuan_2");
                            break;
                        case "QieBianJi_KaiGuan":
                            machineControllerScript.instance.MachinePlay("QieBianJi_KaiGuan");
                            break;
                        case "QieBianJi_KaiGuan_Close":
                            machineControllerScript.instance.MachinePlay("QieBianJi_KaiGuan_Close");
                            break;
                        case "TieMianJi_KaiGuan":
                            machineControllerScript.instance.MachinePlay("TieMianJi_KaiGuan");
                            break;
                        case "TieMianJii_KaiGuan_Close":
                            machineControllerScript.instance.MachinePlay("TieMianJii_KaiGuan_Close");
                            break;
                        // Reached for listed names with no case here; nothing happens and no
                        // message is shown.
                        default:
                            break;
                    }
                }
                else
                {
                    machineUI.instance.TsInformationBoxXs("对不起，您离开关太远。");
                }
            }
        }
    }

    /// <summary>
    /// Linear, case-sensitive search; an empty switchName array makes every click return false.
    /// </summary>
    bool HitNameIsSwitch(string name)
    {
        for(int i = 0; i < switchName.Length; i++)
        {
            if(name == switchName[i])
            {
                return true;
            }
        }
        return false;
    }
}
