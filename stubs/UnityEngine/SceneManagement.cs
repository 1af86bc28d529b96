// Stands in for Unity's scene loading.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; public int buildIndex; }

    public static class SceneManager
    {
        // The build's scenes in order, each with what fills it.
        public static (string name, Action fill)[] scenes;
        internal static int? next;
        static int current;
        public static Scene GetActiveScene() => new Scene { name = scenes[current].name, buildIndex = current };
        /// <summary>
        /// An unknown name queues -1 here; Unity logs an error and loads nothing.
        /// </summary>
        public static void LoadScene(string sceneName) => next = Array.FindIndex(scenes, s => s.name == sceneName);
        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;
        public static void Load()
        {
            (current, next, GUI.text) = (next.Value, null, "");
            Engine.objects.Clear();
            Engine.invokes.Clear();
            scenes[current].fill();
        }
    }
}
