/*
 * Holds fixed build switches as static readonly fields. The debug, print and frame-rate flags are
 * off, while the trial and registration flags are on. It also holds an application type number and
 * the addresses that the registration, score, download and other network calls use.
 */
namespace bririlin.common.cfg
{
    public class Config
    {
        public static readonly bool DEBUG = false;
        public static readonly bool DEBUG_CMD = false;
        public static readonly bool PRINT = false;
        public static readonly bool PTW = false;
        public static readonly bool SHOW_FPS = false;
        public static readonly bool TRIAL_VERSION = true;
        public static readonly bool REGIST_ENABLE = true;
        public static readonly int APPLI_TYPE = 2;
        /// <summary>
        /// AppData appends its query parameters directly after these addresses, starting with "?".
        /// </summary>
        public static readonly string URL_REGIST = "http://127.0.0.1:9/cgi/regist.cgi";
        public static readonly string URL_SCORE = "http://127.0.0.1:9/cgi/score.cgi";
        public static readonly string URL_DOWNLOAD = "http://127.0.0.1:9/php/dl2.php";
        public static readonly string URL_SP = "http://127.0.0.1:9/sp/sp.php?app=zaibatsu5lite";
        public static readonly string URL_VERSIONUP = "http://127.0.0.1:9/versionup";
    }
}
