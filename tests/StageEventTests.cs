/*
 * Tests events in the stage. Coins are collected until the clear banner appears, and a trigger
 * moves the main camera only when the object tagged Player enters it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StageEventTests
{
    public StageEventTests()
    {
        Host.Reset();
        Scenes.Register();
    }

    [Fact]
    public void CoinsAreTakenAndTheClearShowsOnlyAfterTheLast()
    {
        SceneManager.LoadScene("Stage");
        // By 4.3 s the first two coins are expected to be taken but not the third. One more second
        // takes the third, and only then does StageClear show.
        Host.Run(4.3f);
        Assert.True(Scenes.Coins[0] == null && Scenes.Coins[1] == null);
        Assert.True(Scenes.Coins[2] != null);
        Assert.False(Scenes.StageClear.activeSelf);

        Host.Run(1);
        Assert.True(Scenes.Coins[2] == null);
        Assert.True(Scenes.StageClear.activeSelf);
    }

    [Fact]
    public void OnlyThePlayerSwingsTheCameraToTheDestination()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        var destination = new GameObject("View");
        destination.transform.position = new Vector3(3, 4, 5);
        destination.transform.rotation = Quaternion.Euler(30, 200, 0);
        var trigger = new GameObject("Trigger");
        trigger.AddComponent<BoxCollider>().isTrigger = true;
        Host.Set(trigger.AddComponent<ChangeCamera>(), "_destination", destination.transform);

        // Every object sits at the origin, so both boxes overlap the trigger and only the tag
        // differs.
        new GameObject("Other").AddComponent<BoxCollider>();
        Host.Run(1.5f);
        Assert.Equal(Vector3.zero.ToString(), camera.transform.position.ToString());

        new GameObject("Player") { tag = "Player" }.AddComponent<BoxCollider>();
        Host.Run(0.5f);
        // Half a second after the player enters, the camera is partway toward z 5, and it has
        // arrived by 1.1 s.
        Assert.InRange(camera.transform.position.z, 2, 3);
        Host.Run(0.6f);
        Assert.Equal("(3.00, 4.00, 5.00)", camera.transform.position.ToString());
        Assert.Equal(destination.transform.forward.ToString(), camera.transform.forward.ToString());
    }
}
