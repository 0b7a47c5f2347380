// The start's scenes: what Unity's scene files would hold, built from the game's classes.
using System.Collections.Generic;
using CoinPack1;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static GameObject Player;
    public static GameObject StageClear;
    public static List<GameObject> Coins = new List<GameObject>();
    public static Text PressSpace;
    public static GameObject Logo;
    public static Button StartButton;

    public static void Register()
    {
        Host.RegisterScene("Title", BuildTitle);
        Host.RegisterScene("Stage", BuildStage);
        Host.RegisterScene("CoinDemo", BuildCoinDemo);
    }

    private static void BuildTitle()
    {
        var controller = Make("GameController", Vector3.zero, "GameController");
        Host.Set(controller.AddComponent<SoundManager>(), "_audioSource", controller.AddComponent<AudioSource>());
        controller.AddComponent<TalraRex.ConsoleProRemoteServer>();
        Host.Set(Make("Title", Vector3.zero).AddComponent<Title>(), "_decideSound", new AudioClip { name = "decide" });

        var text = Make("Press Space", Vector3.zero);
        PressSpace = text.AddComponent<Text>();
        var blinker = text.AddComponent<TextBlinker>();
        Host.Set(blinker, "_text", PressSpace);
        Host.Set(blinker, "_animationCurve", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)));

        Logo = Make("Logo", Vector3.zero);
        Host.Set(Logo.AddComponent<ObjectRotator>(), "_rotateSpeed", new Vector3(0, 90, 0));

        var button = Make("Start Button", Vector3.zero);
        StartButton = button.AddComponent<Button>();
        var sceneChange = button.AddComponent<SceneChangeButton>();
        Host.Set(sceneChange, "_button", StartButton);
        Host.Set(sceneChange, "_sceneName", "Stage");
    }

    // The walk goes north to the wall, turns right (east) before left, and ends where the floor stops.
    // It crosses the camera trigger on its first step and takes a coin on the third, fifth and last.
    private static void BuildStage()
    {
        var controller = Make("GameController", Vector3.zero, "GameController");
        controller.AddComponent<StageManager>();
        StageClear = Make("StageClear", Vector3.zero);
        StageClear.SetActive(false);
        var mission = controller.AddComponent<StageMission>();
        Host.Set(mission, "_stageClear", StageClear);
        Host.Set(mission, "_remainCoin", 3);
        Host.Set(controller.AddComponent<SoundManager>(), "_audioSource", controller.AddComponent<AudioSource>());

        var camera = Make("Main Camera", new Vector3(0, 8, -6), "MainCamera");
        camera.transform.rotation = Quaternion.Euler(50, 0, 0);
        camera.AddComponent<Camera>();

        foreach (var (x, z) in new[] { (0, 0), (0, 1), (0, 2), (0, 3), (-1, 3), (1, 3), (2, 3) })
        {
            var floor = Make("Floor", new Vector3(x, 0, z));
            floor.layer = LayerMask.NameToLayer("Gimmic");
            Box(floor, new Vector3(0, -0.5f, 0), new Vector3(1, 1, 1), false);
            floor.AddComponent<StageGimmic>();
        }
        var wall = Make("Wall", new Vector3(0, 0, 4));
        wall.layer = LayerMask.NameToLayer("Obstacle");
        wall.AddComponent<BoxCollider>();

        Coins.Clear();
        foreach (var (x, z) in new[] { (0, 2), (1, 3), (2, 3) })
        {
            var coin = Make("Coin", new Vector3(x, 0, z));
            coin.AddComponent<ItemObject>();
            Box(coin, new Vector3(0, 0.5f, 0), new Vector3(0.5f, 0.5f, 0.5f), true);
            Coins.Add(coin);
        }

        var view = Make("Camera View", new Vector3(4, 6, -1));
        view.transform.rotation = Quaternion.Euler(45, 330, 0);
        var trigger = Make("Camera Trigger", new Vector3(0, 0, 1));
        Box(trigger, new Vector3(0, 0.5f, 0), new Vector3(0.5f, 1, 0.5f), true);
        Host.Set(trigger.AddComponent<ChangeCamera>(), "_destination", view.transform);

        Player = Make("Player", Vector3.zero, "Player");
        Player.AddComponent<PlayerState>();
        Player.AddComponent<PlayerMover>();
        Player.AddComponent<Animator>();
        Player.AddComponent<PlayerAnimation>();
        Player.AddComponent<PlayerItemGetter>();
        Box(Player, new Vector3(0, 0.5f, 0), new Vector3(0.5f, 1, 0.5f), false);
    }

    // The camera starts to the left of the first coin; the models of each level of detail are blank placeholders.
    private static void BuildCoinDemo()
    {
        var ball = Host.Prefab(Make("Ball", Vector3.zero));
        ball.AddComponent<Rigidbody>();
        Box(ball, Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f), false);
        ball.AddComponent<SelfDestruct>();

        var effect = Host.Prefab(Make("Coin Effect", Vector3.zero));
        var lifeChecker = effect.AddComponent<ParticleLifeChecker>();
        Host.Set(lifeChecker, "_target", effect.AddComponent<ParticleSystem>());
        Host.Set(lifeChecker, "_forceDestroyTime", 3f);

        var camera = Make("Main Camera", new Vector3(-2, 1, -6), "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<FloatingCam>().bullet = ball;

        Coins.Clear();
        var offsets = new[] { CoinSpinOffsetType.No_Offset, CoinSpinOffsetType.Random_Offset, CoinSpinOffsetType.By_Position };
        var positions = new[] { new Vector3(0, 1, 0), new Vector3(3, 1, 0), new Vector3(0, 1, 30) };
        for (int i = 0; i < offsets.Length; i++)
        {
            var coin = Make($"Coin {i}", positions[i]);
            coin.AddComponent<CoinSpin>().offset = offsets[i];
            coin.AddComponent<CoinLOD>();
            var collectCoin = coin.AddComponent<CollectCoin>();
            collectCoin.collectionEffect = effect;
            collectCoin.collectors = 1 << ball.layer;
            Box(coin, Vector3.zero, new Vector3(1, 1, 1), true);
            for (int level = 0; level < 4; level++)
            {
                Make($"LOD{level}", positions[i]).transform.SetParent(coin.transform);
            }
            Coins.Add(coin);
        }
    }

    private static GameObject Make(string name, Vector3 position, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = position;
        return gameObject;
    }

    private static void Box(GameObject gameObject, Vector3 center, Vector3 size, bool isTrigger)
    {
        var box = gameObject.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        box.isTrigger = isTrigger;
    }
}
