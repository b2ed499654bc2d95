/*
 * Shows the muBanArray objects in blocks of four. Start hides every entry and then shows indices 0
 * to 3. Each round method shows the next block: 4–7, 8–11, 12–15 and 16–19. WorkEnd hides 4 to 19,
 * which leaves only the first block visible. The array needs at least 20 entries before the fifth
 * round or WorkEnd is called.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 木板动画控制脚本
/// </summary>
public class AnimContro : MonoBehaviour
{

    /// <summary>
    /// Set in Start only while still null, so the first instance to start stays the shared one.
    /// </summary>
    public static AnimContro instance;
    public GameObject[] muBanArray;

    void Start()
    {
        if (instance == null) instance = this;
        for (int i = 0; i < muBanArray.Length; i++)
        {
            muBanArray[i].SetActive(false);
        }
        // This runs after the hide loop, so whatever the scene started with, exactly the first
        // four boards end up visible.
        for (int i = 0; i < 4; i++)
        {
            muBanArray[i].SetActive(true);
        }
    }
    void Update()
    {
    }

    /// <summary>
    /// 出现第二轮的木板
    /// </summary>
    public void MuBanSecondRound()
    {
        for (int i = 4; i < 8; i++)
        {
            muBanArray[i].SetActive(true);
        }
    }
    /// <summary>
    /// 出现第三轮的木板
    /// </summary>
    public void MuBanThirdRound()
    {
        for (int i = 8; i < 12; i++)
        {
            muBanArray[i].SetActive(true);
        }
    }
    /// <summary>
    /// 出现第四轮的木板
    /// </summary>
    public void MuBanFourthRound()
    {
        for (int i = 12; i < 16; i++)
        {
            muBanArray[i].SetActive(true);
        }
    }
    /// <summary>
    /// 出现第五轮的木板
    /// </summary>
    public void MuBanFifthRound()
    {
        for (int i = 16; i < 20; i++)
        {
            muBanArray[i].SetActive(true);
        }
    }
    /// <summary>
    /// 结束工作
    /// </summary>
    public void WorkEnd()
    {
        // Index 0 to 3 are skipped on purpose here, so the board state returns to what Start left.
        for (int i = 4; i < 20; i++)
        {
            muBanArray[i].SetActive(false);
        }
    }
}
