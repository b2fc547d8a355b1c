/*
 * Checks text against a fixed list of banned words through one lazily created instance.
 */
namespace data
{
    public class StreamingData
    {
        private static StreamingData instance_;

        private static readonly string[] BAN_WORDS = {
            "傻逼", "煞笔", "操你", "妈的", "他妈", "贱人", "婊子", "色情", "赌博", "毒品", "fuck", "shit",
        };

        public static StreamingData GetInstance()
        {
            if (instance_ == null)
            {
                instance_ = new StreamingData();
            }
            return instance_;
        }

        public bool CheckIfHaveBanWord(string text)
        {
            if (text == null)
            {
                return false;
            }
            // Matching is by substring on the lower-cased text, so a listed word inside a longer
            // word also gives true, and uppercase Latin letters match too; null text gives false.
            string lower = text.ToLowerInvariant();
            foreach (string word in BAN_WORDS)
            {
                if (lower.Contains(word))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
