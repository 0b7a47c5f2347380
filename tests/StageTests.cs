/*
 * Tests the walking player: a full run of the Stage scene, then PlayerState's turns and
 * StageManager's route over a floor block built by hand. Each test resets the static scene and
 * registers the scenes again in its constructor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StageTests
{
    public StageTests()
    {
        Host.Reset();
        Scenes.Register();
    }

    [Fact]
    public void WalkTurnsRightAtTheWallAndEndsWhereTheFloorStops()
    {
        SceneManager.LoadScene("Stage");
        // Eight seconds of the Stage scene should leave the player at (2, 0, 3), facing east with
        // yaw 90 and its animator at speed 1.
        Host.Run(8);

        var player = Scenes.Player;
        Assert.Equal(new Vector3(2, 0, 3).ToString(), player.transform.position.ToString());
        Assert.Equal(PlayerState.Direction.East, player.GetComponent<PlayerState>().Forward);
        Assert.Equal(90, player.transform.rotation.eulerAngles.y, 3);
        Assert.Equal(1, player.GetComponent<Animator>().speed);
    }

    [Fact]
    public void WalkRules()
    {
        var state = new GameObject("Player").AddComponent<PlayerState>();
        // While facing west, a relative east (a right turn) gives north and a relative west gives
        // south.
        state.Turn(PlayerState.Direction.West);
        Assert.Equal(PlayerState.Direction.North, state.GetRotatedForward(PlayerState.Direction.East));
        Assert.Equal(PlayerState.Direction.South, state.GetRotatedForward(PlayerState.Direction.West));
        state.TurnRight();
        Assert.Equal(PlayerState.Direction.North, state.Forward);
        state.TurnLeft();
        Assert.Equal(PlayerState.Direction.West, state.Forward);

        var manager = new GameObject("GameController").AddComponent<StageManager>();
        var floor = new GameObject("Floor") { layer = LayerMask.NameToLayer("Gimmic") };
        floor.transform.position = new Vector3(0, -0.5f, 1);
        // The floor box spans z -0.5 to 2.5 with its top at y 0, on the layer that
        // TagManager.asset names Gimmic.
        floor.AddComponent<BoxCollider>().size = new Vector3(1, 1, 3);
        floor.AddComponent<StageGimmic>();

        var route = manager.GetRoute(new Vector3(0, 0, 0), new Vector3(0, 0, 2), 1);
        Assert.Equal(2, route.Count);
        // Each one-unit step lasts 0.5 s here. GetCurrentPosition takes the time into that step,
        // so 0.25 s is halfway, at z 0.5.
        Assert.Equal(0.5f, route[0].Duration);
        Assert.Equal("(0.00, 0.00, 0.50)", route[0].GetCurrentPosition(0.25f).ToString());
        Assert.Equal("(0.00, 0.00, 1.00)", route[1].GetCurrentPosition(0).ToString());
        Assert.Equal("(0.00, 0.00, 2.00)", route[1].GetCurrentPosition(0.5f).ToString());
        // A target at z 3 lies past the floor's end at 2.5, and no route is expected.
        Assert.Empty(manager.GetRoute(new Vector3(0, 0, 0), new Vector3(0, 0, 3), 1));
    }
}
