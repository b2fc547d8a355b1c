// Stand-in for the maker's framework (bririlin): text laid out in a box, line by line; drawing records the lines.
using System.Collections.Generic;

namespace bririlin.unity.ui {
    public class TextLayout {
        private int width_ = 240;
        private int height_;
        private int speed_;
        private int color_;
        private int lineSpace_;
        private string text_ = "";
        private List<string> lines_ = new List<string>();
        private int shown_;

        public void SetSize(int width, int height) {
            width_ = width;
            height_ = height;
        }

        public void SetSpeed(int speed) {
            speed_ = speed;
        }

        public void SetColor(int color) {
            color_ = color;
        }

        public void SetLineSpace(int space) {
            lineSpace_ = space;
        }

        public void SetText(string text) {
            text_ = text ?? "";
            lines_ = Wrap(new Font(), text_, width_);
            shown_ = 0;
        }

        public void Flush() {
            shown_ = text_.Length;
        }

        public static void Draw(Graphics g, string text, float x, float y, float w, float h, int color, int lineSpace, int anchor) {
            Font font = g.GetFont();
            List<string> lines = Wrap(font, text ?? "", (int) w);
            int lineHeight = font.GetSize() + lineSpace;
            for (int i = 0; i < lines.Count; i++) {
                g.DrawString(lines[i], x, y + i * lineHeight);
            }
        }

        internal static List<string> Wrap(Font font, string text, int width) {
            List<string> lines = new List<string>();
            foreach (string para in text.Split('\n')) {
                int start = 0;
                for (int i = 1; i <= para.Length; i++) {
                    if (i - start > 1 && font.StringWidth(para.Substring(start, i - start)) > width) {
                        lines.Add(para.Substring(start, i - 1 - start));
                        start = i - 1;
                    }
                }
                lines.Add(para.Substring(start));
            }
            return lines;
        }
    }
}
