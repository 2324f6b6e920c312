// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity engine, not available off-device):
// the game has one scene, so loading a scene restarts it through the engine stand-in's Reset.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { UnityEngine.StandIn.Engine.Reset(); }
    }
}
