// The start: plays Unity's part. It loads a scene, steps frames, gives the input and says what the screen would show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
var scene = args.Length > 0 ? args[0] : "Title";
SceneManager.LoadScene(scene);
if (scene == "Title")
{
    Input.Press(KeyCode.Space);
    Host.Run(2.5f);
    Console.WriteLine($"Screen: \"press Space\" at alpha {Scenes.PressSpace.color.a:F2}, the logo turned {Scenes.Logo.transform.rotation.eulerAngles}; the start button is clicked");
    Scenes.StartButton.onClick.Invoke();
    scene = "Stage";
}
if (scene == "Stage")
{
    Host.Run(8);
    var player = Scenes.Player;
    var camera = Camera.main.transform;
    Console.WriteLine($"Screen: the player stands at {player.transform.position} facing {player.GetComponent<PlayerState>().Forward}; "
        + $"stage clear {(Scenes.StageClear.activeSelf ? "shows" : "hidden")}; camera at {camera.position} turned {camera.rotation.eulerAngles}");
}
else if (scene == "CoinDemo")
{
    var camera = Camera.main.transform;
    Console.WriteLine($"Screen: camera at {camera.position}");
    Input.Hold("d");
    Host.Run(1);
    Input.Release("d");
    Input.SetAxis("Mouse X", 45);
    Input.SetAxis("Mouse Y", -10);
    Host.Step();
    Console.WriteLine($"Screen: camera at {camera.position} turned {camera.rotation.eulerAngles}");
    Input.SetAxis("Mouse X", -45);
    Input.SetAxis("Mouse Y", 10);
    Host.Step();
    Input.Click();
    Host.Run(6);
    var coins = Scenes.Coins.Where(coin => coin != null)
        .Select(coin => $"{coin.name} shows {coin.transform.Cast<Transform>().FirstOrDefault(child => child.gameObject.activeSelf)?.gameObject.name ?? "nothing"}");
    Console.WriteLine($"Screen: camera at {camera.position} turned {camera.rotation.eulerAngles}; {string.Join(", ", coins)}");
}
