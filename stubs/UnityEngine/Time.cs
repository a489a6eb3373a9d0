// Stand-in for UnityEngine.Time: game time advanced by the engine loop in steps of 0.02 s.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = StandIn.Engine.FrameTime;
        public static float fixedDeltaTime { get { return StandIn.Engine.FrameTime; } }
    }
}
