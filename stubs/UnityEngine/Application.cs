// Stand-in for the Unity engine's static services: Application, Screen, Time, Input and Debug.
using System;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static int loadedLevel
        {
            get { return Engine.loadedLevel; }
        }

        /// <summary>Loads the scene at that build index at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        /// <summary>Not reachable while the setting GAME_OFFLINE is 1.</summary>
        public static NetworkReachability internetReachability
        {
            get
            {
                return Environment.GetEnvironmentVariable("GAME_OFFLINE") == "1"
                    ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }
    }

    public static class Screen
    {
        public static int width
        {
            // Fixed at 720 by 1280 in this stub, unlike Unity, which reports the real screen or
            // window size.
            get { return 720; }
        }

        public static int height
        {
            get { return 1280; }
        }
    }

    public static class Time
    {
        public static float time
        {
            get { return (float)Engine.time; }
        }

        public static float deltaTime
        {
            get { return Engine.FrameTime; }
        }
    }

    public static class Input
    {
        internal static bool down;
        internal static bool up;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            // Only the left button (0) can read as pressed in this stub; Unity also reports
            // buttons 1 and 2.
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        internal static void Clear()
        {
            down = up = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Engine.Errors.Add(message + "");
            Console.WriteLine("Error: " + message);
        }
    }
}
