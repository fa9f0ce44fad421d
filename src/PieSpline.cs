/*
 * Builds and tracks the pie slices of one stage, with every slice fed from one spline path input
 * and one shape input of a Curvy generator. Each slice is a shape extrusion feeding a surface mesh
 * and a caps mesh. A CurvyPieExtrusion is attached to drive it. While the game is running,
 * LateUpdate hides the whole spline once it nears the death area.
 */
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Generator;
using FluffyUnderware.Curvy.Generator.Modules;
using UnityEngine;
using System.Collections.Generic;

public class PieSpline : MonoBehaviour
{
    [SerializeField]
    private CurvySpline spline;
    [SerializeField]
    private CurvyGenerator curvyGenerator;
    [SerializeField]
    private InputSplinePath inputSplinePath;
    [SerializeField]
    private InputSplineShape inputSplineShape;

    /// <summary>
    /// Slices are kept in creation order. The list index is also used in each slice's name.
    /// </summary>
    List<CurvyPieExtrusion> pies = new List<CurvyPieExtrusion>();

    public CurvyPieExtrusion[] Pies
    {
        get
        {
            // Each call returns a new array copy, so callers can't change the list.
            return pies.ToArray();
        }
    }

    public int PiesCount
    {
        get
        {
            return this.pies.Count;
        }
    }

    public CurvyPieExtrusion CreatePieExtrusion(Material pieMat, string pieMatColorName)
    {
        // Each slice adds five modules to the same generator.
        BuildShapeExtrusion shapeExtrusion = curvyGenerator.AddModule<BuildShapeExtrusion>();
        BuildVolumeCaps volumeCaps = curvyGenerator.AddModule<BuildVolumeCaps>();
        CreateMesh meshCaps = curvyGenerator.AddModule<CreateMesh>();
        BuildVolumeMesh volumeSurface = curvyGenerator.AddModule<BuildVolumeMesh>();
        CreateMesh meshSurface = curvyGenerator.AddModule<CreateMesh>();
        // The modules are parented under the extrusion so CurvyPieExtrusion.Awake can find them
        // with transform.Find.
        volumeCaps.transform.SetParent(shapeExtrusion.transform);
        meshCaps.transform.SetParent(shapeExtrusion.transform);
        volumeSurface.transform.SetParent(shapeExtrusion.transform);
        meshSurface.transform.SetParent(shapeExtrusion.transform);

        // These names must match the ones CurvyPieExtrusion.Awake looks up.
        volumeCaps.name = "VolCaps";
        meshCaps.name = "CreateMeshCaps";
        volumeSurface.name = "VolSurface";
        meshSurface.name = "CreateMeshSurface";

        // Wiring: path and shape feed the extrusion. Its volume feeds both the surface builder and
        // the caps builder, and each of these feeds its own mesh.
        this.inputSplinePath.OutputByName["Path"].LinkTo(shapeExtrusion.InputByName["Path"]);
        this.inputSplineShape.OutputByName["Shape"].LinkTo(shapeExtrusion.InputByName["Cross"]);

        shapeExtrusion.OutputByName["Volume"].LinkTo(volumeSurface.InputByName["Volume"]);
        volumeSurface.OutputByName["VMesh"].LinkTo(meshSurface.InputByName["VMesh"]);

        shapeExtrusion.OutputByName["Volume"].LinkTo(volumeCaps.InputByName["Volume"]);
        volumeCaps.OutputByName["VMesh"].LinkTo(meshCaps.InputByName["VMesh"]);

        var pieExtrusion = shapeExtrusion.gameObject.AddComponent<CurvyPieExtrusion>();
        // SetMat relies on Awake having found the modules, which Unity runs during AddComponent on
        // an active object.
        pieExtrusion.SetMat(pieMat, pieMatColorName);
        // The count is read before Add, so the first three slices are named PieExtrusion0, 1 and
        // 2.
        pieExtrusion.name = "PieExtrusion" + pies.Count;
        pies.Add(pieExtrusion);
        return pieExtrusion;
    }

    private void LateUpdate()
    {
        if (GameController.Instance.State == GameController.GameState.Gaming)
        {
            // The spline hides once its y is no more than 10 above the death line. For example, y
            // 8 with DeathAreaY 0 hides it, because 8 - 10 <= 0. PieStageGenerate sits on this
            // same object, so deactivating it also makes the stage available to StageGenerator's
            // pool.
            if (this.transform.position.y - 10 <= HelixGameController.Instance.DeathAreaY)
            {
                this.gameObject.BroadcastMessage("OnStageWillDisappear", SendMessageOptions.DontRequireReceiver);
                this.gameObject.SetActive(false);
            }
        }
    }
}
