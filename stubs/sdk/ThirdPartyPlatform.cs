// Stand-in for the third-party platform SDK: the distribution channel id sent with the site queries.
public class ThirdPartyPlatform
{
    public static string ChannelId = "0";
}
