/*
 * Base for stage builders: GenerateStage forwards to the overridable Generate, and StageGenerator
 * fills in next and level.
 */
using UnityEngine;

public class StageGenerate : MonoBehaviour
{
    public StageGenerate next;
    public int level;

    public void GenerateStage(bool firstStage)
    {
        this.Generate(firstStage);
    }

    protected virtual void Generate(bool firstStage)
    {

    }
}
