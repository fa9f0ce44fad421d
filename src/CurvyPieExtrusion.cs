/*
 * Drives one pie slice built from a chain of Curvy generator modules. Awake finds those modules as
 * children by fixed names, which PieSpline.CreatePieExtrusion assigns, and it tags their renderers
 * whenever they refresh. Each slice owns a private copy of its material. Setting HP recolours the
 * slice through the stage's life-to-colour table, and setting it to zero starts a fade. When the
 * fade finishes, the slice broadcasts OnStageWillDisappear to its children and hides itself.
 * OnPlayerStand counts HP down from positive values only.
 */
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Generator;
using FluffyUnderware.Curvy.Generator.Modules;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;


public class CurvyPieExtrusion : Stage
{
    private Material pieMat;
    private string pieMatColorName;
    private PieStageGenerate stageGenerate;

    public BuildVolumeMesh VolumeSurface
    {
        get; private set;
    }
    public BuildVolumeCaps VolumeCaps
    {
        get; private set;
    }
    public CreateMesh MeshSurface
    {
        get; private set;
    }
    public CreateMesh MeshCaps
    {
        get; private set;
    }

    public BuildShapeExtrusion ShapeExtrusion
    {
        get; private set;
    }

    /// <summary>
    /// A value of -1 never reaches zero, because OnPlayerStand only decrements positive HP. A slice
    /// set to -1 therefore never disappears this way, and GetColorOfLife falls back to the first
    /// colour for it unless -1 is in its life table.
    /// </summary>
    private int hp = -1;
    public int HP
    {
        get
        {
            return hp;
        }
        set
        {
            hp = value;
            // Every assignment recolours or starts disappearing, even if the value has not
            // changed.
            this.UpdateColor();
        }
    }

    private PieStageGenerate StageGenerate
    {
        get
        {
            // The PieStageGenerate found among the parents is cached after the first lookup.
            if (this.stageGenerate == null)
            {
                this.stageGenerate = this.GetComponentInParent<PieStageGenerate>();
            }
            return this.stageGenerate;
        }
    }

    private void Awake()
    {
        this.ShapeExtrusion = this.GetComponent<BuildShapeExtrusion>();
        // These names must match the ones PieSpline gives the modules. A missing child makes Find
        // return null, and the GetComponent call then throws.
        this.VolumeSurface = this.transform.Find("VolSurface").GetComponent<BuildVolumeMesh>();
        this.VolumeCaps = this.transform.Find("VolCaps").GetComponent<BuildVolumeCaps>();
        this.MeshSurface = this.transform.Find("CreateMeshSurface").GetComponent<CreateMesh>();
        this.MeshCaps = this.transform.Find("CreateMeshCaps").GetComponent<CreateMesh>();

        this.ShapeExtrusion.AngleThreshold = 0;
        this.ShapeExtrusion.Resolution = 60;
        this.ShapeExtrusion.CrossAngleThreshold = 0;
        this.ShapeExtrusion.CrossResolution = 60;

        // Tags are applied in the refresh callbacks, once the generated renderers exist, rather
        // than here.
        this.MeshCaps.OnRefresh.AddListener(OnMeshCapsRefresh);

        this.MeshSurface.OnRefresh.AddListener(OnMeshSurfaceRefresh);
    }

    private void OnMeshSurfaceRefresh(CurvyCGEventArgs arg0)
    {
        this.MeshSurface.GetComponentInChildren<Renderer>().tag = "PieSurface";
    }

    private void UpdateColor()
    {
        // Zero HP fades the slice out. Any other value tweens it to that life's colour over 0.5
        // seconds.
        if (this.HP == 0)
        {
            this.StartDisappear();
        }
        else
        {
            SetMatColor(this.StageGenerate.GetColorOfLife(hp));
        }
    }

    /// <summary>
    /// Each slice gets its own material copy, so tweening one slice's colour leaves the shared
    /// material and the other slices alone; the copy it replaces is destroyed.
    /// </summary>
    public void SetMat(Material mat, string matColorName)
    {
        this.pieMatColorName = matColorName;
        if (this.pieMat != null)
        {
            Destroy(this.pieMat);
        }
        this.pieMat = new Material(mat);

        // The start cap shares the surface's material copy, so one colour tween changes both.
        this.VolumeSurface.SetMaterial(0, this.pieMat);
        this.VolumeCaps.StartMaterial = this.pieMat;
        this.VolumeCaps.CloneStartCap = true;
    }

    private Tweener SetMatColor(Color matColor, float duration = 0.5f)
    {
        // The tweener is returned so callers such as StartDisappear can attach onComplete.
        return this.pieMat.DOColor(matColor, this.pieMatColorName, duration);
    }

    /// <summary>
    /// StartDisappear turns colliders off, and SetPies calls this to turn them back on when a
    /// pooled slice is reused.
    /// </summary>
    public void EnableColliders()
    {
        this.MeshCaps.Collider = CGColliderEnum.Mesh;
        this.MeshSurface.Collider = CGColliderEnum.Mesh;
    }

    public void SetShow(bool show = true)
    {
        this.MeshCaps.RendererEnabled = show;
        this.MeshSurface.RendererEnabled = show;

        // Deactivating the GameObject also stops OnPlayerStand and the refresh callbacks from
        // reaching this slice.
        this.gameObject.SetActive(show);
    }

    void OnMeshCapsRefresh(CurvyCGEventArgs args)
    {
        this.MeshCaps.GetComponentInChildren<Renderer>().tag = "PieCaps";
    }

    void OnDestroy()
    {
        // Unsubscribes so the generator modules' events don't keep calling into a destroyed
        // component.
        this.MeshCaps.OnRefresh.RemoveListener(OnMeshCapsRefresh);
        this.MeshSurface.OnRefresh.RemoveListener(OnMeshSurfaceRefresh);
    }

    

    /// <summary>
    /// The slice runs from from to from + length.
    /// </summary>
    public void SetRange(float from, float length)
    {
        // For example, from 0.6 and length 0.3 give an extrusion from 0.6 to 0.9.
        this.ShapeExtrusion.From = from;
        this.ShapeExtrusion.To = from + length;
    }

    public void StartDisappear()
    {
        // The current colour is read before the material swap so the fade starts from the colour
        // the slice already shows.
        var originMatColor = this.pieMat.GetColor(this.pieMatColorName);
        // turn into another disappearing mat so it won't interfer other color changing behavior
        var disappearingMat = new Material(this.StageGenerate.PieDisappearingMat);
        disappearingMat.SetColor(this.StageGenerate.PieDisappearingMatColorName, originMatColor);
        this.SetMat(disappearingMat, this.StageGenerate.PieDisappearingMatColorName);
        // SetMat keeps its own copy, so this one is no longer needed.
        Destroy(disappearingMat);

        // disable collider from now
        this.MeshCaps.Collider = CGColliderEnum.None;
        // Colliders go off at the start of the fade, so the fading slice no longer collides.
        this.MeshSurface.Collider = CGColliderEnum.None;

        // Fades to fully transparent over one second. Only then are children told to hide, for
        // example FootStep, and the slice is deactivated.
        this.SetMatColor(Color.clear, 1f).onComplete = () =>
        {
            this.BroadcastMessage("OnStageWillDisappear", SendMessageOptions.DontRequireReceiver);
            this.SetShow(false);
        };
    }

    void OnPlayerStand()
    {
        // Reaching zero through the HP setter triggers StartDisappear.
        if (this.HP > 0)
        {
            this.HP -= 1;
        }
    }

}
