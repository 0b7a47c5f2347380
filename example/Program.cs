// The start: plays Unity's part. It loads a scene, steps frames, gives the input and says what the screen would show.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
var scene = args.Length > 0 ? args[0] : "Title";
SceneManager.LoadScene(scene);
if (scene == "Stage")
{
    Host.Run(8);
    var player = Scenes.Player;
    var camera = Camera.main.transform;
    Console.WriteLine($"Screen: the player stands at {player.transform.position} facing {player.GetComponent<PlayerState>().Forward}; "
        + $"stage clear {(Scenes.StageClear.activeSelf ? "shows" : "hidden")}; camera at {camera.position} turned {camera.rotation.eulerAngles}");
}
