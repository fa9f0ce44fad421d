using UnityEngine;

/// <summary>
/// Random numbers for behaviours, over Random.Range.
/// </summary>
public static class MonoBehaviourExtension
{
    /// <summary>
    /// The upper bound is excluded.
    /// </summary>
    public static int RandomRange(this MonoBehaviour behaviour, int min, int max)
    {
        return Random.Range(min, max);
    }

    public static float RandomRange(this MonoBehaviour behaviour, float min, float max)
    {
        return Random.Range(min, max);
    }
}
