// Stand-in for DOTween's shortcut extensions.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

/// <summary>
/// Tweens of colours and turns, from where the value is to the end value.
/// </summary>
public static class ShortcutExtensions
{
    public static Tweener DOColor(this Material material, Color endValue, string property, float duration)
    {
        var start = material.GetColor(property);
        return new Tweener(t => material.SetColor(property, Lerp(start, endValue, t)), duration);
    }

    public static Tweener DOColor(this Image image, Color endValue, float duration)
    {
        var start = image.color;
        return new Tweener(t => image.color = Lerp(start, endValue, t), duration);
    }

    /// <summary>
    /// Turns about the y axis, the only axis that the game turns about.
    /// </summary>
    public static Tweener DOLocalRotate(this Transform transform, Vector3 endValue, float duration)
    {
        var start = transform.localYaw;
        return new Tweener(t => transform.localYaw = t < 1 ? start + (endValue.y - start) * t : endValue.y, duration);
    }

    private static Color Lerp(Color from, Color to, float t)
    {
        return t < 1 ? new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t) : to;
    }
}
