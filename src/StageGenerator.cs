/*
 * Stacks pooled stages upward. Each call places a stage at the generator's current height, has it
 * generate, and moves the generator up by one interval. It links the stage after the previous one
 * and numbers it one level higher.
 */
using UnityEngine;

public class StageGenerator : MonoBehaviour, ItemPool<StageGenerate>.IsItemAvailable
{
    [SerializeField]
    private GameObject[] stagePrefabs;

    private ItemPool<StageGenerate> stages;

    public float stageIntervalY = 10;

    private StageGenerate lastGenerated;

    public bool IsItemAvailable(StageGenerate item)
    {
        // A stage is free for reuse once it is deactivated, for example when PieSpline hides it
        // below the death area.
        return !item.gameObject.activeSelf;
    }

    void Awake()
    {
        this.stages = new ItemPool<StageGenerate>(this.stagePrefabs.Length, 10, this);
    }

    public void GenerateStage(bool firstStage = false)
    {
        var stage = GetStageItem();
        // The stage is activated first so the pool no longer counts it as free.
        stage.gameObject.SetActive(true);

        var localPosition = stage.transform.localPosition;
        localPosition.y = this.transform.localPosition.y;
        stage.transform.localPosition = localPosition;

        stage.GenerateStage(firstStage);
        var position = this.transform.localPosition;
        // For example, with the default interval, stages go to y 0, 10, 20 and so on from a start
        // of 0.
        position.y += this.stageIntervalY;
        this.transform.localPosition = position;

        if (lastGenerated != null)
        {
            lastGenerated.next = stage;
            stage.level = lastGenerated.level + 1;
        }
        else
        {
            // Only the first stage this generator makes gets level 0. Later stages, including
            // reused ones, take the previous level plus one.
            stage.level = 0;
        }
        lastGenerated = stage;
    }

    StageGenerate GetStageItem()
    {
        var stage = this.stages.GetAvailableItem(0);
        if (stage == null)
        {
            // Only the first prefab is instantiated. Parenting it to the generator's parent keeps
            // the stage from moving when the generator climbs.
            stage = Instantiate(this.stagePrefabs[0], this.transform.parent).GetComponent<StageGenerate>();
            this.stages.PushNewItemInstance(0, stage);
        }
        return stage;
    }
}
