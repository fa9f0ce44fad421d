// Stand-in for Curvy's InputSplineShape (no geometry).
namespace FluffyUnderware.Curvy.Generator.Modules;

/// <summary>
/// Feeds a spline to the generator as the cross shape; out "Shape".
/// </summary>
public class InputSplineShape : CGModule
{
    public InputSplineShape() : base(new string[0], new[] { "Shape" })
    {
    }
}
