// Stand-in for the Unity engine's Debug log: writes to standard error.
using System;

namespace UnityEngine
{
    public class Debug
    {
        public static void LogWarning(object message)
        {
            Exception e = message as Exception;
            Console.Error.WriteLine("Warning: " + (message == null ? "Null" : e != null ? e.Message : message.ToString()));
        }
    }
}
