// Stand-in for the Unity engine's Application: opening a URL prints it, no browser is started.
using System;

namespace UnityEngine
{
    public class Application
    {
        public static void OpenURL(string url)
        {
            Console.Out.WriteLine("OpenURL " + url);
        }
    }
}
