using UnityEngine;

/// <summary>
/// A coin that some stages carry.
/// </summary>
public class Coin : MonoBehaviour
{
}
