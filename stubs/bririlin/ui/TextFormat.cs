// Stand-in for the maker's framework (bririlin): a text format "size,dx,dy,..." (only the font size is applied).
namespace bririlin.unity.ui {
    public class TextFormat {
        private readonly int size_;
        private readonly string format_;

        private TextFormat(string format, int size) {
            format_ = format;
            size_ = size;
        }

        public static TextFormat Create(string format) {
            string[] fields = (format ?? "").Split(',');
            int size;
            if (!int.TryParse(fields[0].Trim(), out size)) {
                size = 0;
            }
            return new TextFormat(format, size);
        }

        internal Font GetFont(Font current) {
            return size_ > 0 ? new Font(size_) : current;
        }

        public override string ToString() {
            return format_;
        }
    }
}
