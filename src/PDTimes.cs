/*
 * Shows a warning canvas once the device date reaches a fixed cutoff, and keeps showing it after
 * that. Start turns DateTime.Now.ToString() into text and hands it to StringSprit. StringSprit
 * splits the text into date and time parts and runs two checks: DetermineTheTime compares the date
 * with the constants, and DetermineFlag looks for a stored PlayerPrefs marker. Once the cutoff is
 * reached the marker is saved, so later starts open the canvas from the marker alone, whatever the
 * date.
 */
using UnityEngine;

public class PDTimes : MonoBehaviour
{
    private const int tempYear = 2017;//2017

    private const int tempMonth = 12;//12

    private const int tempday = 15;

    private const int hours = 0; //小时 0

    private const int fen = 0; //分钟 0

    /// <summary>
    /// 判断时间，显示提示框
    /// </summary>
    [SerializeField]
    private GameObject canvas;

    private string flag = string.Empty;


    private string[] strs = new string[3];//时间数据

    private string[] days = new string[3];
    private string[] times = new string[3];

    void Start()
    {
        Debug.Log(System.DateTime.Now);
        // StringSprit does all the checking, so the canvas is decided once, when this component
        // starts.
        StringSprit(System.DateTime.Now.ToString());
        Debug.Log(PlayerPrefs.GetString("flag"));
    }


    private void StringSprit(string str)
    {
        strs = str.Split(' ');
        DebugString(strs);
        // DetermineTheTime reads these pieces as month, day, year (indexes 0, 1, 2), so the date
        // text must use '/' and that order. Other text makes int.Parse throw or compares the wrong
        // fields.
        days = strs[0].Split('/');
        DebugString(days);
        times = strs[1].Split(':');
        DebugString(times);

        //DetermineTheTime() 判断当前时间是否大于规定的时间
        //DetermineFlag()    判断是否初次进入项目
        if (DetermineTheTime() || DetermineFlag())
        {
            // The canvas shows if either check passes: the date has reached the cutoff, or a
            // marker was saved on an earlier run.
            canvas.SetActive(true);
        }

        //如果已超过指定时期，操作flag保存指定应用。
        if (DetermineTheTime())
        {
            flag = "false";
            // DetermineFlag compares against this exact string, so from the next start on the
            // canvas opens even when the date check alone would fail.
            PlayerPrefs.SetString("flag", "flase");
        }

    }

    /// <summary>
    /// 输出字符数组中的字符
    /// </summary>
    /// <param name="str"></param>
    private void DebugString(string[] str)
    {
        foreach (string item in str)
        {
            Debug.Log(item);
        }
    }

    /// <summary>
    /// 判断当前系统时间是否大于tempYear.tempMonth.tempDay
    /// </summary>
    /// <returns></returns>
    private bool DetermineTheTime()
    {
        // The date is compared field by field: year first, then month, then day. A later year
        // returns true at once, an earlier month in the cutoff year returns false, and the cutoff
        // day itself counts as reached.
        int year = int.Parse(days[2]);
        int month = int.Parse(days[0]);
        int day = int.Parse(days[1]);
        if (year != tempYear)
        {
            return year > tempYear;
        }
        if (month != tempMonth)
        {
            return month > tempMonth;
        }
        return day >= tempday;
    }

    /// <summary>
    /// 判断当前保存的flag是否含有这个值。判断是否初次进入项目
    /// </summary>
    /// <returns></returns>
    private bool DetermineFlag()
    {
        // A missing key, or any value other than the one StringSprit saves, returns false.
        if (PlayerPrefs.HasKey("flag"))
        {
            if (PlayerPrefs.GetString("flag").Equals("flase"))
            {
                return true;
            }
            return false;
        }
        return false;
    }
}
