// Stand-in for DOTween's Tweener.
using System;

namespace DG.Tweening;

/// <summary>
/// Moves a value to its end value over a duration; onComplete runs once at the end.
/// </summary>
public class Tweener
{
    public TweenCallback onComplete;

    private readonly Action<float> apply;
    private readonly float duration;
    private float elapsed;

    internal Tweener(Action<float> apply, float duration)
    {
        this.apply = apply;
        this.duration = duration;
        TweenRunner.Add(this);
    }

    internal bool Advance(float deltaTime)
    {
        this.elapsed += deltaTime;
        var done = this.elapsed >= this.duration;
        this.apply(done ? 1f : this.elapsed / this.duration);
        if (done)
        {
            this.onComplete?.Invoke();
        }
        return done;
    }
}
