// Stand-in for the TalkingData analytics/ads SDK: records each call, shows no ad.
using System.Collections.Generic;

public class TalkingDataGA
{
    public static readonly List<string> Calls = new List<string>();

    private static void Record(string call)
    {
        lock (Calls) { Calls.Add(call); }
    }

    public static void DoCallAD(string arg)
    {
        Record("DoCallAD(" + arg + ")");
    }

    public static void DoSDKCallQuit()
    {
        Record("DoSDKCallQuit()");
    }

    public static void IsTapTapInstalled()
    {
        Record("IsTapTapInstalled()");
    }
}
