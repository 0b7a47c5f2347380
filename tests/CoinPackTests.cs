using System;
using CoinPack1;
using UnityEngine;
using Xunit;

public class CoinPackTests
{
    public CoinPackTests()
    {
        Host.Reset();
    }

    private static GameObject Make(string name, float x, float y, float z)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    [Fact]
    public void SpinStartsFromItsOffsetThenTurnsAboutY()
    {
        // The coin sits at (1, 2, 3), so the By_Position cases are trig functions of those
        // coordinates. For example, X_Axis expects sin 1 and X_Y_Axis expects sin 1 · cos 2.
        float sin1 = MathF.Sin(1), sin3 = MathF.Sin(3), cos2 = MathF.Cos(2), cos3 = MathF.Cos(3);
        var cases = new (CoinSpinOffsetType, CoinSpinPositionOffsetAxis, float)[]
        {
            (CoinSpinOffsetType.No_Offset, CoinSpinPositionOffsetAxis.X_Axis, 0),
            (CoinSpinOffsetType.Custom, CoinSpinPositionOffsetAxis.X_Axis, 50),
            (CoinSpinOffsetType.By_Position, CoinSpinPositionOffsetAxis.X_Axis, sin1),
            (CoinSpinOffsetType.By_Position, CoinSpinPositionOffsetAxis.Y_Axis, MathF.Sin(2)),
            (CoinSpinOffsetType.By_Position, CoinSpinPositionOffsetAxis.Z_Axis, sin3),
            (CoinSpinOffsetType.By_Position, CoinSpinPositionOffsetAxis.X_Y_Axis, sin1 * cos2),
            (CoinSpinOffsetType.By_Position, CoinSpinPositionOffsetAxis.Z_Y_Axis, sin3 * cos2),
            (CoinSpinOffsetType.By_Position, CoinSpinPositionOffsetAxis.X_Z_Axis, sin1 * cos3),
            (CoinSpinOffsetType.By_Position, CoinSpinPositionOffsetAxis.X_Y_Z_Axis, sin1 * cos2 * MathF.Tan(3)),
        };
        foreach (var (offset, axis, expected) in cases)
        {
            var spin = Make("Coin", 1, 2, 3).AddComponent<CoinSpin>();
            spin.offset = offset;
            spin.axis = axis;
            // spinOffset starts at 50, so the Custom case must keep it and every other case must
            // overwrite it. spinSpeed 0 keeps the rotation at the offset alone.
            spin.spinOffset = 50;
            spin.spinSpeed = 0;
            Host.Step();
            Assert.Equal(expected, spin.spinOffset, 4);
            // Euler angles come back in [0, 360), so a negative offset such as sin 3 · cos 2 ≈
            // -0.059 is compared after adding 360 and taking the remainder.
            Assert.Equal((expected + 360) % 360, spin.transform.rotation.eulerAngles.y, 2);
        }

        var random = Make("Coin", 0, 0, 0).AddComponent<CoinSpin>();
        random.offset = CoinSpinOffsetType.Random_Offset;
        random.spinSpeed = 0.5f;
        Host.Run(0.5f);
        Assert.InRange(random.spinOffset, 0, 360);
        // With spinSpeed 0.5 over 0.5 s the coin is expected to have turned 90 degrees past its
        // random offset, that is 0.5 × 0.5 × 360.
        Assert.Equal((random.spinOffset + 90) % 360, random.transform.rotation.eulerAngles.y, 1);
    }

    [Fact]
    public void LevelOfDetailShowsTheChildOfTheCameraDistance()
    {
        var camera = Make("Camera", 0, 0, -30);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var coin = Make("Coin", 0, 0, 0);
        var children = new GameObject[4];
        for (int i = 0; i < children.Length; i++)
        {
            children[i] = new GameObject($"LOD{i}");
            children[i].transform.SetParent(coin.transform);
        }
        var lod = coin.AddComponent<CoinLOD>();

        // Steps one frame, then checks that only child number level is active. Level -1 means
        // every child is expected hidden.
        void Shows(int level)
        {
            Host.Step();
            for (int i = 0; i < children.Length; i++)
            {
                Assert.Equal(i == level, children[i].activeSelf);
            }
        }

        // The camera is 30 units from the coin. Doubling lodBias moves it from level 2 to level 1,
        // and raising maximumLODLevel to 3 expects level 3.
        Shows(2);
        QualitySettings.lodBias = 2;
        Shows(1);
        QualitySettings.maximumLODLevel = 3;
        Shows(3);
        QualitySettings.maximumLODLevel = 0;
        camera.transform.position = new Vector3(0, 0, -300);
        // At 300 units no child is expected to show, and neverCull then keeps the last level
        // visible instead.
        Shows(-1);
        lod.neverCull = true;
        Shows(3);
    }

    [Fact]
    public void OnlyACollectorLayerCollectsTheCoin()
    {
        var effect = Host.Prefab(new GameObject("Effect") { tag = "Finish" });
        var coin = Make("Coin", 5, 0, 0);
        coin.AddComponent<BoxCollider>().isTrigger = true;
        var collectCoin = coin.AddComponent<CollectCoin>();
        collectCoin.collectionEffect = effect;
        // Only layer 8 collects. Both other boxes overlap the coin's box (z -0.5 to 0.5 against 0
        // to 1 and -1 to 0), so the layer is the only difference between them.
        collectCoin.collectors = 1 << 8;

        Make("Other", 5, 0, 0.5f).AddComponent<BoxCollider>().gameObject.layer = 9;
        Host.Step();
        Assert.True(coin != null);

        Make("Collector", 5, 0, -0.5f).AddComponent<BoxCollider>().gameObject.layer = 8;
        Host.Step();
        Assert.True(coin == null);
        // The collection effect is expected to be spawned where the coin was.
        Assert.Equal("(5.00, 0.00, 0.00)", GameObject.FindGameObjectsWithTag("Finish")[0].transform.position.ToString());
    }

    [Fact]
    public void SelfDestructRemovesFallenObjectsAndStoppedEffects()
    {
        // A height of -101 is expected to count as fallen within one step, while a height of 0 is
        // kept.
        var fallen = Make("Fallen", 0, -101, 0).AddComponent<SelfDestruct>();
        var kept = Make("Kept", 0, 0, 0).AddComponent<SelfDestruct>();
        var effect = Make("Effect", 0, 0, 0);
        effect.AddComponent<ParticleSystem>().duration = 0.5f;
        effect.AddComponent<SelfDestruct>();

        Host.Step();
        Assert.True(fallen == null);
        // The effect's particles last 0.5 s, so it survives 0.4 s and is gone by 0.6 s.
        Host.Run(0.4f);
        Assert.True(effect != null);
        Host.Run(0.2f);
        Assert.True(effect == null);
        Assert.True(kept != null);
    }

    [Fact]
    public void FloatingCameraMovesLooksWithinItsPitchAndShoots()
    {
        var bullet = Host.Prefab(new GameObject("Ball") { tag = "Finish" });
        bullet.AddComponent<Rigidbody>();
        var cam = Make("Camera", 0, 1, 0).AddComponent<FloatingCam>();
        cam.bullet = bullet;

        Input.Hold("w");
        Input.Hold("d");
        // Holding W and D for one second is expected to move the camera 2 units along both x and
        // z.
        Host.Run(1);
        Input.Release("w");
        Input.Release("d");
        Assert.Equal("(2.00, 1.00, 2.00)", cam.transform.position.ToString());

        Input.Click();
        Host.Run(0.5f);
        var ball = GameObject.FindGameObjectsWithTag("Finish")[0].transform.position;
        // After 0.5 s the ball should be 11 to 12 units ahead of the camera's z of 2, and below
        // its starting height of 1.
        Assert.InRange(ball.z, 13, 14);
        Assert.InRange(ball.y, -0.5f, 0);

        Input.SetAxis("Mouse X", 30);
        Input.SetAxis("Mouse Y", -200);
        Host.Step();
        // A mouse Y of -200 would pitch past straight down, so the pitch is expected to be held at
        // 89 while the yaw takes the 30 directly.
        Assert.Equal("(89.00, 30.00, 0.00)", cam.transform.rotation.eulerAngles.ToString());
    }

    [Fact]
    public void EffectEndsWithItsParticlesOrAtItsForcedTime()
    {
        GameObject Effect(float duration, float forceDestroyTime)
        {
            var effect = new GameObject("Effect");
            effect.AddComponent<ParticleSystem>().duration = duration;
            var checker = effect.AddComponent<ParticleLifeChecker>();
            // A force time of 0 leaves only the particles to end the effect, since that effect is
            // still alive at 0.45 s.
            Host.Set(checker, "_target", effect.GetComponent<ParticleSystem>());
            Host.Set(checker, "_forceDestroyTime", forceDestroyTime);
            return effect;
        }

        var byParticles = Effect(0.5f, 0);
        var byTime = Effect(5, 1);
        // The run times add up: 0.45 s and 0.55 s bracket the 0.5 s particle life, and 0.95 s and
        // 1.05 s bracket the forced 1 s end of the effect whose particles would last 5 s.
        Host.Run(0.45f);
        Assert.True(byParticles != null);
        Host.Run(0.1f);
        Assert.True(byParticles == null);
        Host.Run(0.4f);
        Assert.True(byTime != null);
        Host.Run(0.1f);
        Assert.True(byTime == null);
    }
}
