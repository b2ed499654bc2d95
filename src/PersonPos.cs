/// <summary>
/// Eight named values numbered 0 to 7 in declaration order.
/// </summary>
public enum PersonPos
{
    xuanQieJi = 0,
    hongGanji = 1,
    tuJiaoJi = 2,
    zuPeiJi = 3,
    reYaJi = 4,
    shaGuangJi = 5,
    qieBianJi = 6,
    lengYaJi = 7,
}
