// Stand-in for the maker's framework (bririlin): a font that measures text with fixed widths (full-width chars twice the half-width ones).
namespace bririlin.unity.ui {
    public class Font {
        private readonly int size_;

        public Font() : this(12) {
        }

        internal Font(int size) {
            size_ = size;
        }

        internal int GetSize() {
            return size_;
        }

        internal int GetLineHeight() {
            return size_ + 2;
        }

        public float StringWidthF(string text) {
            if (text == null) {
                return 0;
            }
            int units = 0;
            foreach (char c in text) {
                units += IsHalfWidth(c) ? 1 : 2;
            }
            return units * size_ / 2f;
        }

        public int StringWidth(string text) {
            return (int) System.Math.Ceiling(StringWidthF(text));
        }

        private static bool IsHalfWidth(char c) {
            return c < 0x1100 || (c >= 0xff61 && c <= 0xffdc) || (c >= 0xffe8 && c <= 0xffee);
        }
    }
}
