// Stand-in for DOTween's update loop.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

/// <summary>
/// The hidden object whose Update advances every running tween by Time.deltaTime.
/// </summary>
internal class TweenRunner : MonoBehaviour
{
    private static readonly List<Tweener> tweens = new List<Tweener>();
    private static TweenRunner runner;

    internal static void Add(Tweener tween)
    {
        if (runner == null)
        {
            runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
        }
        tweens.Add(tween);
    }

    private void Update()
    {
        foreach (var tween in tweens.ToArray())
        {
            if (tween.Advance(Time.deltaTime))
            {
                tweens.Remove(tween);
            }
        }
    }
}
