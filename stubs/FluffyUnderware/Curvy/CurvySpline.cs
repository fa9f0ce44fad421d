// Stand-in for Curvy's CurvySpline (no geometry).
using UnityEngine;

namespace FluffyUnderware.Curvy;

/// <summary>
/// A spline that the generator's input modules read.
/// </summary>
public class CurvySpline : MonoBehaviour
{
}
