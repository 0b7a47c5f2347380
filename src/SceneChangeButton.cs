/*
 * Loads the scene named in the inspector when the assigned button is clicked. The listener is
 * registered once, in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneChangeButton : MonoBehaviour
{
    [SerializeField]
    private Button _button;

    [SerializeField]
    private string _sceneName;

    void Awake()
    {
        _button.onClick.AddListener(() =>
        {
            SceneManager.LoadScene(_sceneName);
        });
    }
}
