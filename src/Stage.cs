/*
 * Empty base component for stage pieces. CurvyPieExtrusion derives from it.
 */
using UnityEngine;

public class Stage : MonoBehaviour
{
}
