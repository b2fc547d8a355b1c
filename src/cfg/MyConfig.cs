/*
 * Two fixed site addresses, each ending in "?" so query parameters can follow.
 */
namespace cfg
{
    public class MyConfig
    {
        public static readonly string URL_GETSELFSITE = "http://127.0.0.1:9/site/getselfsite.php?";
        public static readonly string URL_SITECLICK = "http://127.0.0.1:9/site/siteclick.php?";
    }
}
