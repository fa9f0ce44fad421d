// Stand-in for Curvy's BuildShapeExtrusion (no geometry).
namespace FluffyUnderware.Curvy.Generator.Modules;

/// <summary>
/// Extrudes the cross shape along the path between From and To; in "Path" and "Cross", out
/// "Volume".
/// </summary>
public class BuildShapeExtrusion : CGModule
{
    public float From;
    public float To = 1;
    public float AngleThreshold;
    public int Resolution;
    public float CrossAngleThreshold;
    public int CrossResolution;

    public BuildShapeExtrusion() : base(new[] { "Path", "Cross" }, new[] { "Volume" })
    {
    }
}
