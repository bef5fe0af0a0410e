/*
 * Plain data holder for one statistics event: its ids plus extra string key-value data.
 */
using System.Collections.Generic;

public class BXStatisticsBase
{
    public string behavior;//事件id
    public string game;//游戏id
    public string channel;//渠道id
    public string uid;//用户id
    public Dictionary<string, string> data;
}
