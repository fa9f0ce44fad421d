/*
 * Builds the example scene in code as a scene file would. Each root GameObject is created
 * inactive, wired by reflection on its serialized fields, and only then activated, so every
 * component wakes with its fields already set. Load also registers one inactive skin prefab per
 * skin under Resources and creates the matching shop items. It records the parentless objects so
 * that the next Load can destroy them. Run drives frames at 60 per second, and the other helpers
 * read back active stages, shown pies, pie colours and the visible lock label.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Generator;
using FluffyUnderware.Curvy.Generator.Modules;
using UnityEngine;
using UnityEngine.UI;
using LockState = GameSkinItemBase.LockState;
using AppearType = SkinItemPreview.AppearType;

/// <summary>
/// The engine's part: loads the scene as Unity does, building its GameObjects and components,
/// setting their serialized fields and registering the skin prefabs before anything wakes, and
/// runs its frames. Loading again removes the scene loaded before.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Shader property that the pie material's colour is set and read under; GameScene.Colour reads
    /// it back from a pie's cap material.
    /// </summary>
    public const string PieColor = "_Color";
    public const string DisappearingColor = "_TintColor";
    /// <summary>
    /// Four entries each, handed together with PieColors to PieStageGenerate.
    /// </summary>
    public static readonly int[] PieLifes = { -1, 1, 2, 3 };
    public static readonly Color[] PieColors = { new Color(0.5f, 0.5f, 0.5f), new Color(1, 0, 0), new Color(1, 1, 0), new Color(0, 1, 0) };

    /// <summary>
    /// Every parentless object made by Make, kept across loads.
    /// </summary>
    private static readonly List<GameObject> roots = new List<GameObject>();

    public GameObject Game;
    public StageGenerator Generator;
    public Transform DeathArea;
    public MainGameController Main;
    public List<BallSkinItem> SkinItems = new List<BallSkinItem>();
    public ObserveMoneyCountText MoneyText;

    public static GameScene Load()
    {
        // Earlier scenes are destroyed before anything new is built, so repeated loads do not pile
        // up.
        roots.ForEach(Object.Destroy);
        roots.Clear();
        // Setting money raises playerAssetChanged; 120 is at least the Striped price of 100, which
        // SkinValueTaskFinishedChecker compares against.
        PlayerWarehouse.PlayerMoney = 120;
        var scene = new GameScene();
        var footstep = new AudioClip { name = "Footstep" };
        // Shared by every skin prefab as its footstep prefab; it stays inactive.
        var footStepPrefab = Make("FootStep", null, false);

        var game = scene.Game = Make("Game", null, false);
        game.AddComponent<AudioSource>();
        game.AddComponent<AudioManager>();
        scene.DeathArea = Make("DeathArea", game.transform).transform;
        scene.DeathArea.localPosition = new Vector3(0, -15, 0);
        scene.Generator = Make("StageGenerator", game.transform).AddComponent<StageGenerator>();
        Set(scene.Generator, "stagePrefabs", new[] { MakeStagePrefab() });
        // The controller's fields are set while game is inactive, so its Start finds the generator
        // and death area.
        Set(game.AddComponent<HelixGameController>(), "stageGenerator", scene.Generator, "deathArea", scene.DeathArea);

        var shop = Make("SkinShop", null, false);
        shop.AddComponent<SkinCollectionView>();
        // Each tuple is name, lock state, lock info and preview appear type. Lock info is kept as
        // text; for Money it is the price, which GetSkinLockInfoObject<int> converts.
        var skins = new (string, LockState, string, AppearType)[]
        {
            ("Ball", LockState.Unlocked, null, AppearType.Both),
            ("Striped", LockState.Money, "100", AppearType.OnlyLocked),
            ("Star", LockState.ShareToSns, "Facebook", AppearType.OnlyUnlocked),
            ("Moon", LockState.ShareToSns, null, AppearType.Both),
            ("Planet", LockState.DownloadGame, "{\"appId\":\"1\"}", AppearType.Both),
            ("Rocket", LockState.DownloadGame, "{\"tapUrl\":\"tap://rocket\"}", AppearType.Both),
            ("Gold", LockState.TotalScore, "500", AppearType.OnlyLocked),
        };
        foreach (var (name, lockState, lockInfo, appearType) in skins)
        {
            var skinPrefab = Make(name, null, false);
            Set(skinPrefab.AddComponent<PlayerFootStep>(), "footstepAudioEffect", footstep, "footStepPrefab", footStepPrefab);
            // Registered before any item wakes, so a path such as Skins/Star resolves when the
            // player is instantiated below.
            Resources.Add("Skins/" + name, skinPrefab);
            scene.SkinItems.Add(MakeSkinItem(name, shop.transform, lockState, lockInfo, appearType));
        }

        var main = Make("MainGame", null, false);
        scene.Main = main.AddComponent<MainGameController>();
        // The prefab is inactive, so the copy is activated explicitly; its parent main stays
        // inactive until the end of Load.
        var player = Object.Instantiate(Resources.Load<GameObject>("Skins/Ball"), main.transform);
        player.SetActive(true);
        Set(scene.Main, "player", player);

        var money = Make("MoneyText", null, false);
        money.AddComponent<Text>();
        scene.MoneyText = money.AddComponent<ObserveMoneyCountText>();

        // Activated last and in this order, once all fields are set, so game's controllers wake
        // before the shop and the main game.
        foreach (var root in new[] { game, shop, main, money })
        {
            root.SetActive(true);
        }
        return scene;
    }

    /// <summary>
    /// Runs frames of 1/60 s for that many seconds.
    /// </summary>
    public static void Run(float seconds)
    {
        // The loop runs while i < seconds * 60, so fractions round up: 2 s gives 120 frames and
        // 0.01 s gives one.
        for (var i = 0; i < seconds * 60; i++)
        {
            Time.RunFrame(1f / 60);
        }
    }

    public List<PieStageGenerate> ActiveStages()
    {
        // Only direct children of Game are searched; children without a PieStageGenerate yield
        // null and are dropped.
        var stages = Children(this.Game.transform).Select(child => child.GetComponent<PieStageGenerate>());
        return stages.Where(stage => stage != null && stage.gameObject.activeSelf).OrderBy(stage => stage.level).ToList();
    }

    /// <summary>
    /// The name of the lock label that the item shows, or null.
    /// </summary>
    public static string ShownLabel(GameSkinItemBase item)
    {
        // Only direct children named LockLabel… count, so Checked and Preview never do; with
        // several active, the first in child order wins.
        return Children(item.transform).FirstOrDefault(child => child.name.StartsWith("LockLabel") && child.gameObject.activeSelf)?.name;
    }

    public static List<CurvyPieExtrusion> ShownPies(PieStageGenerate stage)
    {
        // Pies come from the stage's PieSpline, keeping those whose own active flag is set.
        return stage.GetComponent<PieSpline>().Pies.Where(pie => pie.gameObject.activeSelf).ToList();
    }

    public static Color Colour(CurvyPieExtrusion pie)
    {
        return pie.VolumeCaps.StartMaterial.GetColor(PieColor);
    }

    public static IEnumerable<Transform> Children(Transform parent)
    {
        // childCount is read when Children is called, not when the result is enumerated.
        return Enumerable.Range(0, parent.childCount).Select(parent.GetChild);
    }

    /// <summary>
    /// Sets serialized fields, given as name and value pairs, as the scene file does.
    /// </summary>
    private static void Set(object target, params object[] fieldsAndValues)
    {
        // DeclaredOnly with NonPublic finds the private fields of one type only, so the loop below
        // climbs BaseType until a type declares the name.
        var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        // Arguments are name and value pairs; an odd count throws on the missing value.
        for (var i = 0; i < fieldsAndValues.Length; i += 2)
        {
            var type = target.GetType();
            // A name that no type in the chain declares ends the walk at null and throws.
            while (type.GetField((string)fieldsAndValues[i], flags) == null)
            {
                type = type.BaseType;
            }
            type.GetField((string)fieldsAndValues[i], flags).SetValue(target, fieldsAndValues[i + 1]);
        }
    }

    private static GameObject Make(string name, Transform parent, bool active = true)
    {
        var gameObject = new GameObject(name);
        // Active state is set before parenting; parentless objects go into roots for the next
        // Load.
        gameObject.SetActive(active);
        gameObject.transform.SetParent(parent);
        if (parent == null)
        {
            roots.Add(gameObject);
        }
        return gameObject;
    }

    private static GameObject MakeStagePrefab()
    {
        // The stage root stays inactive, so its own components do not wake.
        var stage = Make("Stage", null, false);
        var pieSpline = stage.AddComponent<PieSpline>();
        var generator = Make("Generator", stage.transform);
        // Spline, generator and the two input modules are made children of the stage and wired
        // into its PieSpline.
        Set(
            pieSpline,
            "spline", Make("Spline", stage.transform).AddComponent<CurvySpline>(),
            "curvyGenerator", generator.AddComponent<CurvyGenerator>(),
            "inputSplinePath", Make("Path", generator.transform).AddComponent<InputSplinePath>(),
            "inputSplineShape", Make("Shape", generator.transform).AddComponent<InputSplineShape>());

        // The pie material starts white, and pieMatColorName is given the same PieColor property.
        var pieMat = new Material { name = "Pie" };
        pieMat.SetColor(PieColor, new Color(1, 1, 1));
        var coin = Make("Coin", null, false);
        coin.AddComponent<Coin>();
        Set(
            stage.AddComponent<PieStageGenerate>(),
            "coinPrefab", coin,
            "pieMat", pieMat,
            "pieMatColorName", PieColor,
            "pieDisappearingMat", new Material { name = "PieDisappearing" },
            "pieDisappearingMatColorName", DisappearingColor,
            "pieMatColors", PieColors,
            "pieLifes", PieLifes);
        return stage;
    }

    private static BallSkinItem MakeSkinItem(string name, Transform shop, LockState lockState, string lockInfo, AppearType appearType)
    {
        // Made active but under the inactive shop, so it wakes only when the shop is activated.
        var item = Make(name, shop);
        item.AddComponent<Image>();
        item.AddComponent<SkinItem>();
        // ShownLabel later reports whichever LockLabel child is active.
        foreach (var label in new[] { "Checked", "LockLabelLocked", "LockLabelVideoAd" })
        {
            Make(label, item.transform);
        }
        var share = Make("LockLabelShareToSns", item.transform).AddComponent<LockLabelShareToSns>();
        Make("Twitter", share.transform);
        Make("Facebook", share.transform);
        Make("Preview", item.transform).AddComponent<SkinItemPreview>().appearType = appearType;

        // Added after all its children exist, with its fields set while the shop is still
        // inactive.
        var skinItem = item.AddComponent<BallSkinItem>();
        Set(
            skinItem,
            "skinPrefabResPath", "Skins/" + name,
            "borderNormalColor", new Color(1, 1, 1),
            "borderFlashingColor", new Color(1, 0.8f, 0),
            "lockState", lockState,
            "lockInfo", lockInfo);
        return skinItem;
    }
}
