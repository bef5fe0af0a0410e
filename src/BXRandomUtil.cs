/*
 * Picks an index in proportion to its weight: it sums the weights, draws a float in [0, total],
 * and returns the first index whose running sum exceeds the draw. Weights [1, 3] give 0 below 1,
 * else 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class BXRandomUtil
{
    /// <summary>
    /// 在[0,odds@count)区间中随机根据odds返回一个随机数
    /// </summary>
    /// <param name="odds"></param>
    /// <returns></returns>
    public static int RandomPropIndex(List<float> odds)
    {
        float total = 0f;
        for (int i = 0; i < odds.Count; i++)
        {
            total += odds[i];
        }

        float random = Random.Range(0.0f, total);

        total = 0;
        for (int i = 0; i < odds.Count; i++)
        {
            total += odds[i];
            if (random < total)
            {
                return i;
            }
        }
        // This is reached for an empty list, for all-zero weights, or when the draw equals the
        // total.
        return -1;
    }
}
