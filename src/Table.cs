/*
 * Serializable data shapes for a score table: a list of title and score string pairs, plus a list
 * of total-score strings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Table
{
    public List<Infor> table = new List<Infor>();
    public List<Score> totleScore = new List<Score>();
}
[Serializable]
public class Infor
{
    public string title;
    public string score;
}

[Serializable]
public class Score
{
    public string totleScore;
}
