// Stand-in for DOTween's TweenCallback.
namespace DG.Tweening;

/// <summary>
/// Called when a tween ends.
/// </summary>
public delegate void TweenCallback();
