/*
 * Receives a switch key string and forwards it to the run or stop method on the static instance of
 * the matching machine class. machineSwitch is the caller shown here, and it sends only the keys
 * listed in this switch, some of them renamed from the clicked object's name.
 */
using UnityEngine;

public class machineControllerScript : MonoBehaviour {

    public static machineControllerScript instance;

    // Use this for initialization
    void Start () {
        // Assigned without a null check, so if more than one copy starts, the last one to run
        // Start is the instance.
        instance = this;
        
	}
	
	// Update is called once per frame
	void Update () {
        MachineStopOther();
	}

    public void MachinePlay(string str)
    {
        // Keys must match the strings machineSwitch sends exactly, including the spelling
        // HongGanJI_KaiGuan and the word order of TuJiaoJi_Close_KaiGuan; an unknown key falls
        // through to default and does nothing.
        switch (str)
        {
            // Each case reads a static instance field of another class, so that component must
            // have assigned it before the first click arrives.
            case "XuanQieJi_KaiGuan":
                XuanQieJi_1.instance.XuanQieJiRun();
                break;
            case "XuanQieJi_KaiGuan_Close":
                XuanQieJi_1.instance.XuanQieJiClose();
                break;
            case "HongGanJI_KaiGuan":
                HongGanJi_1.instance.HongGanJiRun();
                break;
            case "HongGanJi_KaiGuan_Close":
                HongGanJi_1.instance.HongGanJiStop();
                break;
            case "TuJiaoJi_KaiGuan":
                ProtrudeMachine.instance.TuJiaoJiRun();
                break;
            case "TuJiaoJi_Close_KaiGuan":
                ProtrudeMachine.instance.TuJiaoJiStop();
                break;
            case "ZuPeiJi_KaiGuan":
                ZuPeiJi_1.instance.ZuPeiJiRun();
                break;
            case "ZuPeiJi_KaiGuan_Close":
                ZuPeiJi_1.instance.ZuPeiJiStop();
                break;
            // The three ReYaJi keys each go to a different class and all call ReYaJiRun; none of
            // them has a close key here.
            case "ReYaJi_1_1_KaiGuan":
                PressMachineOne.instance.ReYaJiRun();
                break;
            case "ReYaJi_1_2_KaiGuan":
                PressMachineOneClock.instance.ReYaJiRun();
                break;
            case "ReYaJi_2_1_KaiGuan":
                PressMachineTwo.instance.ReYaJiRun();
                break;
            case "ShaGuangJi_KaiGuan":
                ShaGuangJi_1.instance.ShaGuangJiRun();
                break;
            case "ShaGuangJi_KaiGuan_Close":
                ShaGuangJi_1.instance.ShaGuangJiClose();
                break;
            case "LengYaJi_KaiGuan":
                LengYaJiContr.instance.LengYaJiRun();
                break;
            case "LengYaJi_KaiGuan_1":
                LengYaJi_1.instance.LengYaJiRun();
                break;  
            case "LengYaJi_KaiGuan_2":
                LengYaJi_2.instance.LengYaJiRun();
                break;
            case "QieBianJi_KaiGuan":
                QieBianJi_1.instance.QieBianJiRun();
                break;
            case "QieBianJi_KaiGuan_Close":
                QieBianJi_1.instance.QieBianJiClose();
                break;
            case "TieMianJi_KaiGuan":
                TieMianJi.instance.TieMianJiRun();
                break;
            case "TieMianJii_KaiGuan_Close":
                TieMianJi.instance.TieMianJiStop();
                break;
            default:
                break;
        }
    }

    void MachineStopOther()
    {
    }
}
