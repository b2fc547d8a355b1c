// Stand-in for the TalkingData analytics/ads SDK: takes the calls, shows no ad.
public class TalkingDataGA
{
    public static void DoCallAD(string arg)
    {
    }

    public static void DoSDKCallQuit()
    {
    }

    public static void IsTapTapInstalled()
    {
    }
}
