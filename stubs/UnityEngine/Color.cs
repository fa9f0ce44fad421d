// Stand-in for Unity's Color.
namespace UnityEngine;

/// <summary>
/// A colour with alpha; two colours are equal when all four parts are.
/// </summary>
public struct Color
{
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b, float a = 1f)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static readonly Color clear = new Color(0, 0, 0, 0);

    public static bool operator ==(Color x, Color y)
    {
        return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
    }

    public static bool operator !=(Color x, Color y)
    {
        return !(x == y);
    }
}
