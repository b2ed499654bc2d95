using UnityEngine;

/// <summary>
/// Animation event target: when the first hot press animation ends, the second press starts.
/// </summary>
public class ClockContr : MonoBehaviour {
    void Start () {
	}
	
	void Update () {
	}

    /// <summary>
    /// 监听热压机一号的动画事件，当一号热压机动画到最后，调用二号的动画前进
    /// </summary>
    public void DiaoYongReYa1()
    {
        // Needs a PressMachineOneClock instance already in the scene.
        PressMachineOneClock.instance.HouXuAnim();
    }
}
