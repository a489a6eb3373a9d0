// Stand-in for UnityEngine.Screen: the size the host sets (1280 x 800) and the sleep setting.
namespace UnityEngine
{
    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width { get { return StandIn.Engine.ScreenWidth; } }
        public static int height { get { return StandIn.Engine.ScreenHeight; } }
        public static int sleepTimeout { get; set; }
    }
}
