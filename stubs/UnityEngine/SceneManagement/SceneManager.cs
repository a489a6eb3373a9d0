// Stand-in for UnityEngine.SceneManagement: LoadScene asks the engine loop to build scene i at the
// end of the frame; GetActiveScene tells which one is running.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { StandIn.Engine.LoadScene(sceneBuildIndex); }
        public static Scene GetActiveScene() { return new Scene { buildIndex = StandIn.Engine.ActiveScene }; }
    }
}
