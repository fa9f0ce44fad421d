/*
 * Tests the tower of pie stages, each test on a scene newly built by GameScene.Load. The tests
 * cover the start of the game, how the generator stacks and reuses stages, slice layout, colours
 * and coins, slice lives and fading, retirement below the death area, footstep marks and the prize
 * roulette. Time moves through Time.RunFrame or GameScene.Run, and OnPlayerStand arrives by
 * SendMessage. The assembly attribute turns off parallel test runs, since GameObject.all,
 * GameController.Instance and PlayerWarehouse.PlayerMoney are static and shared by every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using CGColliderEnum = FluffyUnderware.Curvy.Generator.CGColliderEnum;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tower: start, stage generator, pie stages, slice life, retirement and footsteps, each
/// through a newly loaded scene.
/// </summary>
public class StageTests
{
    [Fact]
    public void StartBuildsTheTowerAndPlays()
    {
        var scene = GameScene.Load();
        Assert.Equal(GameController.GameState.Ready, GameController.Instance.State);
        // No stage is active until play starts. After two seconds of frames the state is Gaming,
        // and four stages stand 10 apart from y 0.
        Assert.Empty(scene.ActiveStages());

        GameScene.Run(2);

        Assert.Equal(GameController.GameState.Gaming, GameController.Instance.State);
        Assert.Equal(new[] { 0f, 10, 20, 30 }, scene.ActiveStages().Select(stage => stage.transform.position.y));
    }

    [Fact]
    public void GeneratorStacksStagesAndReusesOnlyInactiveOnes()
    {
        var scene = GameScene.Load();
        Time.RunFrame(0);
        var stages = scene.ActiveStages();
        for (var i = 0; i < stages.Count; i++)
        {
            // Stage i has level i, stands at y 10·i and links to the stage above it through next;
            // the top stage's next is null.
            Assert.Equal((i, 10f * i), (stages[i].level, stages[i].transform.position.y));
            Assert.Equal(i + 1 < stages.Count ? stages[i + 1] : null, stages[i].next);
        }
        // The four stages sit at 0, 10, 20 and 30, so the generator waits at 40, where the next
        // stage goes.
        Assert.Equal(40, scene.Generator.transform.position.y);

        // The first call adds a new object, the fifth, level 4 at 40. Stage 1 is then deactivated,
        // and the next call reuses it as level 5 at 50, linked after the added stage.
        scene.Generator.GenerateStage();
        var added = scene.ActiveStages().Last();
        Assert.DoesNotContain(added, stages);
        stages[1].gameObject.SetActive(false);
        scene.Generator.GenerateStage();

        Assert.True(stages[1].gameObject.activeSelf);
        Assert.Equal((5, 50f), (stages[1].level, stages[1].transform.position.y));
        Assert.Same(stages[1], added.next);
    }

    [Fact]
    public void FirstStageHasOneFixedSliceAndLaterOnesAreRolled()
    {
        var scene = GameScene.Load();
        Time.RunFrame(0);
        // Sixty more stages make it all but certain that every slice count and at least one coin
        // turn up among the random rolls.
        for (var i = 0; i < 60; i++)
        {
            scene.Generator.GenerateStage();
        }
        GameScene.Run(1.1f);

        var stages = scene.ActiveStages();
        var first = GameScene.ShownPies(stages[0]).Single();
        // The first stage has one slice, from 0.6 to 0.9. Its HP of -1 is not lowered by standing
        // on it, as the life test shows.
        Assert.Equal((0.6f, 0.9f, -1), (first.ShapeExtrusion.From, MathF.Round(first.ShapeExtrusion.To, 4), first.HP));
        Assert.Null(stages[0].GetComponentInChildren<Coin>());
        var counts = new HashSet<int>();
        var coins = 0;
        foreach (var stage in stages.Skip(1))
        {
            var pies = GameScene.ShownPies(stage);
            counts.Add(pies.Count);
            for (var i = 0; i < pies.Count; i++)
            {
                // Each slice leaves a 0.1 gap. With 3 slices, slice i starts at i/3 and spans (1 −
                // 0.3)/3 ≈ 0.2333, so slice 1 runs from 0.3333 to 0.5667.
                Assert.Equal((float)i / pies.Count, pies[i].ShapeExtrusion.From, 4);
                Assert.Equal(pies[i].ShapeExtrusion.From + (1 - 0.1f * pies.Count) / pies.Count, pies[i].ShapeExtrusion.To, 4);
                // The colour is the PieColors entry at the index of the slice's HP in PieLifes.
                Assert.Equal(GameScene.PieColors[Array.IndexOf(GameScene.PieLifes, pies[i].HP)], GameScene.Colour(pies[i]));
            }
            if (stage.GetComponentInChildren<Coin>() != null)
            {
                coins++;
                // Coins appear only on stages with two or three slices.
                Assert.InRange(pies.Count, 2, 3);
            }
            // Each later stage is turned by between one and two full turns.
            Assert.InRange(stage.transform.localYaw, 360, 720);
        }
        Assert.Equal(new[] { 1, 2, 3 }, counts.Order());
        Assert.NotEqual(0, coins);
    }

    [Fact]
    public void SliceLosesLivesAndFadesAwayAtZero()
    {
        var scene = GameScene.Load();
        Time.RunFrame(0);
        var pie = GameScene.ShownPies(scene.ActiveStages()[1])[0];
        var noLives = GameScene.ShownPies(scene.ActiveStages()[0])[0];
        // With HP 2, two stands break the slice.
        pie.HP = 2;
        var footStep = PlaceFootStep(scene, pie);
        GameScene.Run(0.6f);
        Assert.Equal("PieSurface", pie.MeshSurface.GetComponentInChildren<Renderer>().tag);
        Assert.Equal("PieCaps", pie.MeshCaps.GetComponentInChildren<Renderer>().tag);

        pie.gameObject.SendMessage("OnPlayerStand");
        noLives.gameObject.SendMessage("OnPlayerStand");
        GameScene.Run(0.6f);
        // One stand takes the slice from 2 to 1 and recolours it to PieColors[1]; the -1 slice is
        // left as it was.
        Assert.Equal((1, -1), (pie.HP, noLives.HP));
        Assert.Equal(GameScene.PieColors[1], GameScene.Colour(pie));

        pie.gameObject.SendMessage("OnPlayerStand");
        // At zero lives both colliders are removed at once, before any frame runs.
        Assert.Equal((0, CGColliderEnum.None, CGColliderEnum.None), (pie.HP, pie.MeshCaps.Collider, pie.MeshSurface.Collider));
        // 0.5 s later the slice is still active. After 1.1 s in all, its fade colour has reached
        // clear, the slice is off and the footstep on it is hidden.
        GameScene.Run(0.5f);
        Assert.True(pie.gameObject.activeSelf);
        GameScene.Run(0.6f);
        Assert.Equal(Color.clear, pie.VolumeCaps.StartMaterial.GetColor(GameScene.DisappearingColor));
        Assert.False(pie.gameObject.activeSelf || footStep.IsVisible);
        Assert.True(noLives.gameObject.activeSelf);
    }

    [Fact]
    public void StagesNearTheDeathAreaRetireWhilePlayingAndComeBackOnTop()
    {
        var scene = GameScene.Load();
        Time.RunFrame(0);
        var stages = scene.ActiveStages();
        var footStep = PlaceFootStep(scene, GameScene.ShownPies(stages[0])[0]);

        // With the death area at -5, stage 0 at y 0 retires and its footstep hides, while stage 1
        // at 10 stays.
        scene.DeathArea.localPosition = new Vector3(0, -5, 0);
        Time.RunFrame(0);
        Assert.False(stages[0].gameObject.activeSelf || footStep.IsVisible);
        Assert.True(stages[1].gameObject.activeSelf);

        // Raising the death area to 5 brings stage 0 back on top as level 5 at 50.
        scene.DeathArea.localPosition = new Vector3(0, 5, 0);
        Time.RunFrame(0);
        Assert.True(stages[0].gameObject.activeSelf);
        Assert.Equal((5, 50f), (stages[0].level, stages[0].transform.position.y));

        // In the Ready state no stage retires, even with the death area at 100.
        GameController.Instance.State = GameController.GameState.Ready;
        scene.DeathArea.localPosition = new Vector3(0, 100, 0);
        Time.RunFrame(0);
        Assert.True(stages[0].gameObject.activeSelf);
    }

    [Fact]
    public void FootStepMarksTheSliceWithSoundAndReusesHiddenMarks()
    {
        var scene = GameScene.Load();
        Time.RunFrame(0);
        var pie = GameScene.ShownPies(scene.ActiveStages()[0])[0];
        // Console output is captured only around the three steps. It is restored before the
        // asserts, so a failing assert leaves the console as it was.
        var stdout = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);

        var first = PlaceFootStep(scene, pie);
        var second = PlaceFootStep(scene, pie);
        first.IsVisible = false;
        var third = PlaceFootStep(scene, pie);
        Console.SetOut(stdout);

        Assert.Same(pie.transform, first.transform.parent);
        // The mark hangs under the slice and sits at y 3.5, not at the 3.8 that was passed.
        Assert.Equal((1f, 3.5f, 2f), (first.transform.position.x, first.transform.position.y, first.transform.position.z));
        Assert.NotSame(first, second);
        // Once the first mark is hidden, the third step reuses it instead of making a new one.
        Assert.Same(first, third);
        // Splitting on a text that appears n times gives n + 1 parts, so 3 means one sound for
        // each step.
        Assert.Equal(3, output.ToString().Split("Game plays Footstep at volume 1").Length - 1);
    }

    [Fact]
    public void RouletteDrawsOnlyWeightedPrizes()
    {
        // A prize with Poll 0 must never come up. With two equal weights, the chance that 200
        // draws miss one of them is 2·0.5^200.
        var prizes = new List<Prize> { new Prize { Key = "0", Poll = 0 }, new Prize { Key = "1", Poll = 1 }, new Prize { Key = "2", Poll = 1 } };
        Assert.Equal(new[] { "1", "2" }, Enumerable.Range(0, 200).Select(i => Prize.Roulette(prizes)).Distinct().Order());
    }

    /// <summary>
    /// Has the player step on the slice at (1, 3.8, 2), and returns the mark that it shows.
    /// </summary>
    private static FootStep PlaceFootStep(GameScene scene, CurvyPieExtrusion pie)
    {
        // Single throws unless exactly one mark is newly visible after the step, whether a new
        // mark or a reused one.
        var visible = VisibleFootSteps(pie);
        // The PlayerFootStep is searched for among the main controller's children, where the
        // player sits.
        scene.Main.GetComponentInChildren<PlayerFootStep>().SetFootStepOn(pie.transform, new Vector3(1, 3.8f, 2));
        return VisibleFootSteps(pie).Except(visible).Single();
    }

    private static List<FootStep> VisibleFootSteps(CurvyPieExtrusion pie)
    {
        // The null check drops slice children that are not footstep marks.
        return GameScene.Children(pie.transform).Select(child => child.GetComponent<FootStep>()).Where(step => step != null && step.IsVisible).ToList();
    }
}
