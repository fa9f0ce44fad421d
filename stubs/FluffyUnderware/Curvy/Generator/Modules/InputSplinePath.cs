// Stand-in for Curvy's InputSplinePath (no geometry).
namespace FluffyUnderware.Curvy.Generator.Modules;

/// <summary>
/// Feeds a spline to the generator as the path; out "Path".
/// </summary>
public class InputSplinePath : CGModule
{
    public InputSplinePath() : base(new string[0], new[] { "Path" })
    {
    }
}
