using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One prize of a roulette: Key names it, and Poll is its weight.
/// </summary>
public class Prize
{
    public string Key
    {
        get; set;
    }

    public int Poll
    {
        get; set;
    }

    /// <summary>
    /// Draws a key at random, each with a chance in proportion to its Poll.
    /// </summary>
    public static string Roulette(List<Prize> prizes)
    {
        var total = 0;
        foreach (var prize in prizes)
        {
            total += prize.Poll;
        }

        var roll = Random.Range(0, total);
        foreach (var prize in prizes)
        {
            roll -= prize.Poll;
            if (roll < 0)
            {
                return prize.Key;
            }
        }
        return null;
    }
}
