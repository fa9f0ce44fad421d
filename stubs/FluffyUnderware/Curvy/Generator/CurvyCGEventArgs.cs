// Stand-in for Curvy's CurvyCGEventArgs (no geometry).
namespace FluffyUnderware.Curvy.Generator;

/// <summary>
/// Passed to the listeners of a module's refresh.
/// </summary>
public class CurvyCGEventArgs
{
}
