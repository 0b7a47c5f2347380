// Stand-in for Unity's UI Text and Button, UnityEvent and SceneManager (Unity is not installed here).
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction _calls;

        public void AddListener(UnityAction call) => _calls += call;

        public void Invoke() => _calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class Button : Component
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Clears the scene and builds the one that the start registered under that name.
        public static void LoadScene(string sceneName)
        {
            if (!Host.Scenes.TryGetValue(sceneName, out var build))
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been registered");
                return;
            }
            Host.Clear();
            Debug.Log($"Load scene {sceneName}");
            build();
        }
    }
}
