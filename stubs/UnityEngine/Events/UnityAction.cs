// Stand-in for Unity's UnityAction.
namespace UnityEngine.Events;

/// <summary>
/// A listener of a UnityEvent.
/// </summary>
public delegate void UnityAction<T0>(T0 arg0);
