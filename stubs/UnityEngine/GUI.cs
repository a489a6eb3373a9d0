// Stand-in for UnityEngine.GUI and GUIUtility (the immediate-mode GUI that OnGUI draws with):
// the GUI matrix, DrawTexture and RotateAroundPivot. Nothing is drawn: each DrawTexture is
// recorded in StandIn.GuiDraws so a run can read what the current frame drew.
using System.Collections.Generic;
using StandIn;
using UnityEngine;

namespace UnityEngine
{
    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void DrawTexture(Rect position, Texture image) { GuiDraws.Record(position, image, matrix); }
    }

    public static class GUIUtility
    {
        // Turns the GUI by angle degrees (clockwise on screen, y pointing down) around pivot.
        public static void RotateAroundPivot(float angle, Vector2 pivot)
        {
            Matrix4x4 rotate = Matrix4x4.TRS(new Vector3(pivot.x, pivot.y, 0f), Quaternion.Euler(0f, 0f, angle), Vector3.one)
                * Matrix4x4.TRS(new Vector3(-pivot.x, -pivot.y, 0f), Quaternion.identity, Vector3.one);
            GUI.matrix = rotate * GUI.matrix;
        }
    }
}

namespace StandIn
{
    // What GUI.DrawTexture was asked to draw in the current frame (not a Unity API).
    public static class GuiDraws
    {
        public struct Draw
        {
            public Rect position;
            public Texture image;
            public Matrix4x4 matrix;
            // The matrix's turn in the screen plane, in degrees.
            public float angle;
        }

        static readonly List<Draw> draws = new List<Draw>();
        static int frame = -1;

        // The draws of the frame now running or just run; empty when that frame drew nothing.
        public static IReadOnlyList<Draw> ThisFrame
        {
            get { return frame == Engine.FrameCount ? draws : (IReadOnlyList<Draw>)new Draw[0]; }
        }

        internal static void Record(Rect position, Texture image, Matrix4x4 m)
        {
            if (frame != Engine.FrameCount) { draws.Clear(); frame = Engine.FrameCount; }
            draws.Add(new Draw { position = position, image = image, matrix = m, angle = Mathf.Atan2(m.m10, m.m00) * Mathf.Rad2Deg });
        }
    }
}
