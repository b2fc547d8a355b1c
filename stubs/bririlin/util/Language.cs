// Stand-in for the maker's framework (bririlin): the phone's language, fixed to Japanese.
namespace bririlin.unity.util {
    public class Language {
        public static string GetLanguageCode() {
            return "ja-JP";
        }

        public static bool Japanese() {
            return GetLanguageCode() == "ja-JP";
        }

        public static bool English() {
            return GetLanguageCode() == "en-US";
        }

        public static string TranslateText(string text, bool replace) {
            return text;
        }
    }
}
