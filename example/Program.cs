/*
 * Builds the scene and runs two seconds of frames, 120 at 1/60 s. It then prints the game state,
 * each active stage with its shown pie slices, every skin's lock state, visible label and
 * selection, and the money text.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the scene, runs two seconds of frames and prints what the screen shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Keeps decimals printed with a point, for example 0.5 rather than 0,5, whatever the
        // machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var scene = GameScene.Load();
        GameScene.Run(2);

        Console.WriteLine("Game state: " + GameController.Instance.State);
        foreach (var stage in scene.ActiveStages())
        {
            // GetComponentInChildren skips inactive objects, so only a coin in an active hierarchy
            // is reported.
            var coin = stage.GetComponentInChildren<Coin>() != null ? ", coin" : string.Empty;
            Console.WriteLine($"Stage level {stage.level}, y {stage.transform.position.y}{coin}");
            foreach (var pie in GameScene.ShownPies(stage))
            {
                var color = GameScene.Colour(pie);
                Console.WriteLine($"  slice From {pie.ShapeExtrusion.From:0.###} To {pie.ShapeExtrusion.To:0.###}, hit points {pie.HP}, colour ({color.r}, {color.g}, {color.b}, {color.a})");
            }
        }
        foreach (var item in scene.SkinItems)
        {
            var selected = item.GetComponent<SkinItem>().Selected ? "selected" : "not selected";
            Console.WriteLine($"Skin {item.name}: {item.SkinLockState}, label {GameScene.ShownLabel(item) ?? "none"}, {selected}");
        }
        Console.WriteLine("Money: " + scene.MoneyText.GetComponent<Text>().text);
    }
}
