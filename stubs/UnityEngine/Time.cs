// Stand-in for Unity's Time and player loop.
using System.Linq;

namespace UnityEngine;

/// <summary>
/// The frame time, and the frame loop that runs the scene's behaviours.
/// </summary>
public static class Time
{
    public static float deltaTime
    {
        get; private set;
    }

    /// <summary>
    /// Runs one frame: Start before a behaviour's first Update, then Update and then LateUpdate on
    /// every active behaviour.
    /// </summary>
    public static void RunFrame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        var behaviours = GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        foreach (var method in new[] { "Start", "Update", "LateUpdate" })
        {
            foreach (var behaviour in behaviours)
            {
                if (behaviour.gameObject.activeInHierarchy && (method == "Start") != behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call(method);
                }
            }
        }
    }
}
