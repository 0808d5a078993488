// Stand-in for the game engine's scene loading (UnityEngine.SceneManagement) and its pointer
// events (UnityEngine.EventSystems). Scenes are built from the scene data (see SceneLoader.cs).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Drops the current scene's objects (those kept by DontDestroyOnLoad stay) and builds scene i.
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (var go in Host.objects.Where(g => g.transform.parent == null && g.InScene && !g.persistent).ToList())
                Host.DestroyNow(go);
            Host.Print("[scene] " + sceneBuildIndex + " " + SceneLoader.SceneNames[sceneBuildIndex]);
            SceneLoader.Load(sceneBuildIndex);
        }

        // Loads at the end of the current frame.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Host.pendingScene = sceneBuildIndex;
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        static readonly EventSystem instance = new EventSystem();
        public static EventSystem current => instance;

        // No UI is hit here: the results stay empty.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { }
    }

    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
    }
}
