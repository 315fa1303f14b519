// Stand-ins for Unity's UI, SceneManagement and TextMeshPro.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color;
        public bool enabled = true;

        public override string ToString() => $" image alpha {color.a:0.###} {(enabled ? "shown" : "disabled")}";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        /// <summary>
        /// Unlike Unity's Scene, this one carries only buildIndex, with no name or path.
        /// </summary>
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static System.Action<int> builder;
        public static int active, next = -1;

        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text = "";

        public override string ToString() => $" text \"{text}\"";
    }
}
