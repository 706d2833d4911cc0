// Stand-in for Unity's UI Button, TextMesh Pro's TextMeshProUGUI and the SceneManager: a click
// invokes the button's listeners, and loading a scene drops every object of the current one and
// builds the named scene again with the builder that the start hands in.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            public void Invoke()
            {
                listeners.ForEach(call => call());
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Action sceneBuilder;
        private static Scene active;

        public static void LoadScene(string sceneName)
        {
            GameObject.scene.Clear();
            active.name = sceneName;
            sceneBuilder();
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}
