/*
 * Fetches the current time from a web JSON time service at start, using a WWW coroutine. GetTime
 * cuts the "datetime_1" value out of the response text with SplitTime. SplitYearDayTime then
 * parses that value into the year, month, day, hours, fen and miao fields. DetermineTheTime
 * compares those fields with the constant threshold.
 */
using System;
using System.Collections;

using UnityEngine;

using UnityEngine.UI;

public class Test2 : MonoBehaviour {
    //年月日时分
    [SerializeField]
    GameObject canvas;

    const int years = 2017;
    const int months = 12;
    const int days = 5;
    const int hourss = 0;
    const int fens = 0;

    int year;
    int month;
    int date;
    int day;
    int hours;
    int fen;
    int miao;


    void Start() {
        StartCoroutine(GetTime());
    }


    IEnumerator GetTime() {
        WWW www = new WWW("http://api.k780.com:88/?app=life.time&appkey=YOUR_APP_KEY&sign=YOUR_SIGN&format=json");
        // Yielding a WWW resumes the coroutine once the request has finished or failed.
        yield return www;

        if (www == null) {

            Debug.Log("www is null ");
            yield break;
        }

        Debug.Log(www.text);

        if (string.IsNullOrEmpty(www.error)) {
            //获取年月日
            string value1= SplitTime(www.text, "\"datetime_1\":\"", "\",");
            Debug.Log(value1);
            //分割年月日
            SplitYearDayTime(value1);

        } else {

            Debug.Log("获取不到数据 " + www.error); yield break;
        }



    }

    /// <summary>
    /// 分割 获取 时间数据
    /// </summary>
    /// <param name="data">最大的 数据</param>
    /// <param name="Prefix">前缀</param>
    /// <param name="Suffix">后缀</param>
    public static string SplitTime(string data, string Prefix, string Suffix) {

        if (data == string.Empty || Prefix == string.Empty || Suffix == string.Empty) {
            return string.Empty;
        }

        // The suffix search starts at the prefix position. Example: data {"k":"v1","z":1}, prefix
        // "k":" and suffix ", give index1 = 1 and index2 = 8, so Substring(6, 2) returns v1.
        int index1 = data.IndexOf(Prefix);
        if (index1 == -1) {
            return string.Empty;
        }

        int index2 = data.IndexOf(Suffix, index1);
        if (index2 == -1) {
            return string.Empty;
        }

        return data.Substring(index1 + Prefix.Length, index2 - index1 - Prefix.Length);
    }

    /// <summary>
    /// 拆分 时间 
    /// </summary>
    /// <param name="str">准备 要拆分的 时间数据</param>
    string SplitYearDayTime(string str) {
        // Expects "Y-M-D h:m:s" with a single space. An empty string, which SplitTime returns on
        // any miss, has no second part, so first[1] throws. Non-numeric parts make int.Parse
        // throw.
        string[] first = str.Split(' ');
        string[] yeartDay = first[0].Split('-');
        string[] tiem = first[1].Split(':');

        year = int.Parse(yeartDay[0]);
        month = int.Parse(yeartDay[1]);
        day= int.Parse(yeartDay[2]);

        hours=int.Parse(tiem[0]);
        fen= int.Parse(tiem[1]);
        miao= int.Parse(tiem[2]);
        Debug.Log(year + "年" + month + "月" + day + "日" + hours + ":" + fen + ":" + miao);
        return null;
    }

    /// <summary>
    /// 判定 现实时间 是否超过设定
    /// </summary>
    private bool DetermineTheTime() {

        // Compares field by field from year down to minute, and the first field that differs
        // decides. For example, the same year with a later month gives true whatever the day. A
        // match down to the minute gives false, and seconds are never compared.
        if(year!=years) {
            return year>years;
        }

        if(month!=months) {
            return month>months;
        }

        if(day!=days) {
            return day>days;
        }

        if(hours!=hourss) {
            return hours>hourss;
        }

        if(fen>fens) {
            return true;
        }

            return false;
    }
}
