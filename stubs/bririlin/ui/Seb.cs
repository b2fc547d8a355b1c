// Stand-in for the maker's framework (bririlin): a sprite animation of blank frames that knows its frame count and size.
namespace bririlin.unity.ui {
    public class Seb {
        private static int[] clip_;

        private readonly int frames_;
        private readonly short[] rect_;
        private int frame_;

        public Seb(int frames, int width, int height) {
            frames_ = frames < 1 ? 1 : frames;
            rect_ = new short[] { 0, 0, (short) width, (short) height };
        }

        public static void SetClip(int x, int y, int w, int h) {
            clip_ = new int[] { x, y, w, h };
        }

        public static void ClearClip() {
            clip_ = null;
        }

        public short[] GetBoundingRect(int frame) {
            return (short[]) rect_.Clone();
        }

        public void Frame() {
            frame_ = (frame_ + 1) % frames_;
        }

        public void Draw(Graphics g, int x, int y, Image[] images, int anime) {
            DrawFrame(g, x, y, images, frame_, -1);
        }

        public void DrawFrame(Graphics g, int x, int y, Image[] images, int frame, int option) {
            DrawFrame(g, x, y, images, frame, -1, -1);
        }

        public void DrawFrame(Graphics g, int x, int y, Image[] images, int frame, int w, int h) {
            w = w < 0 ? rect_[2] : w;
            h = h < 0 ? rect_[3] : h;
            if (images == null || images.Length == 0 || (clip_ != null && (x + w <= clip_[0] || x >= clip_[0] + clip_[2] || y + h <= clip_[1] || y >= clip_[1] + clip_[3]))) {
                return;
            }
            g.DrawScaledImage(images[(frame % images.Length + images.Length) % images.Length], x, y, w, h, 0, 0, rect_[2], rect_[3]);
        }
    }
}
