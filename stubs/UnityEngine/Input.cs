// Stand-in for Unity's Input, Touch, TouchPhase and KeyCode (UnityEngine): fed by EngineHost's queues, one entry a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public sealed class Input
    {
        static readonly Queue<Touch[]> s_TouchQueue = new Queue<Touch[]>();
        static Touch[] s_Touches = new Touch[0];
        static readonly List<KeyCode> s_PendingKeys = new List<KeyCode>();
        static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();

        public static int touchCount { get { return s_Touches.Length; } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length) throw new ArgumentException("Index out of bounds.");
            return s_Touches[index];
        }

        public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }

        internal static void QueueTouches(Touch[] frame) { s_TouchQueue.Enqueue(frame == null ? new Touch[0] : (Touch[])frame.Clone()); }
        internal static void QueueKey(KeyCode key) { s_PendingKeys.Add(key); }

        internal static void Reset()
        {
            s_TouchQueue.Clear();
            s_Touches = new Touch[0];
            s_PendingKeys.Clear();
            s_KeysDown.Clear();
        }

        internal static void BeginFrame()
        {
            s_KeysDown.Clear();
            foreach (KeyCode k in s_PendingKeys) s_KeysDown.Add(k);
            s_PendingKeys.Clear();

            // Each frame's touches are just the next queued array, or none. No finger carries over
            // and phases stay as queued, whereas Unity tracks fingers across frames and sets their
            // phases itself.
            s_Touches = s_TouchQueue.Count > 0 ? s_TouchQueue.Dequeue() : new Touch[0];
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }
}
