// Stand-in for Unity's Random.
namespace UnityEngine;

/// <summary>
/// Random numbers; the integer range excludes max, the float range includes it.
/// </summary>
public static class Random
{
    private static readonly System.Random random = new System.Random();

    public static int Range(int min, int max)
    {
        return random.Next(min, max);
    }

    public static float Range(float min, float max)
    {
        return min + (float)random.NextDouble() * (max - min);
    }
}
