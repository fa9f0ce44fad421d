using UnityEngine;

/// <summary>
/// Starts the tower: the first stage and the Gaming state, then new stages on top while the
/// generator stands too near the death area.
/// </summary>
public class HelixGameController : GameController
{
    [SerializeField]
    private StageGenerator stageGenerator;
    [SerializeField]
    private Transform deathArea;
    /// <summary>
    /// Stages are generated while the generator stands less than this many stage intervals above
    /// the death area.
    /// </summary>
    [SerializeField]
    private int stageIntervalsAhead = 5;

    public static new HelixGameController Instance
    {
        get
        {
            return GameController.Instance as HelixGameController;
        }
    }

    public float DeathAreaY
    {
        get
        {
            return this.deathArea.position.y;
        }
    }

    private void Start()
    {
        this.stageGenerator.GenerateStage(true);
        this.State = GameState.Gaming;
        this.GenerateStages();
    }

    private void Update()
    {
        this.GenerateStages();
    }

    private void GenerateStages()
    {
        while (this.stageGenerator.transform.position.y - this.DeathAreaY < this.stageIntervalsAhead * this.stageGenerator.stageIntervalY)
        {
            this.stageGenerator.GenerateStage();
        }
    }
}
