// Stands in for the Unity engine, which is not here: the open scene is the list of its objects,
// and loading a scene drops them.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;

        // The name that the host's build list gives this index.
        public string name
        {
            get { return buildIndex < EngineHost.buildScenes.Length ? EngineHost.buildScenes[buildIndex] : ""; }
        }
    }

    public static class SceneManager
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static Scene active;

        public static void LoadScene(int sceneBuildIndex)
        {
            objects.Clear();
            active = new Scene { buildIndex = sceneBuildIndex };
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}

// Named by the scripts' using directives; the UI components themselves are not used.
namespace UnityEngine.UI
{
}
