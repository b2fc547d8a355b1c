/*
 * Static settings for the form namespace: read-only ids and flags, two mutable fields
 * (canclickbutton, nowScreen), a siteArr that stays null until assigned, and two site URL strings.
 */
namespace form
{
    public class GameDefines
    {
        public static readonly int GAME_ID = 5;
        public static readonly int IsForeign = 0;
        public static readonly bool ISForShenHe = false;
        public static readonly bool B_NeedCallSDKQuit = false;
        public static readonly bool isshowbutton = false;
        public static bool canclickbutton = false;
        public static int nowScreen = 0;
        public static string[] siteArr;
        public static string ButtonsURL_SeltSite = "http://127.0.0.1:9/site/shop";
        public static readonly string URL_SITE = "http://127.0.0.1:9/site/";
    }
}
