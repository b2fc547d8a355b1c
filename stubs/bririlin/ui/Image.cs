// Stand-in for the maker's framework (bririlin): a blank image that knows its width and height only.
using System;

namespace bririlin.unity.ui {
    public class Image {
        public enum Format { Default, ARGB32 }

        public enum Filter { Default, Point }

        private readonly int width_;
        private readonly int height_;
        private bool disposed_;
        internal Action prepare_;

        public Image(int width, int height) {
            width_ = width;
            height_ = height;
        }

        public static Image Load(byte[] png, Format format, Filter filter) {
            if (png == null || png.Length < 24 || png[0] != 0x89 || png[1] != 'P' || png[2] != 'N' || png[3] != 'G') {
                throw new UIException(UIException.ILLEGAL_DATA, "Image.Load: not a PNG");
            }
            return new Image(ReadInt(png, 16), ReadInt(png, 20));
        }

        private static int ReadInt(byte[] b, int off) {
            return (b[off] << 24) | (b[off + 1] << 16) | (b[off + 2] << 8) | b[off + 3];
        }

        public float GetWidth() {
            return width_;
        }

        public float GetHeight() {
            return height_;
        }

        internal void Prepare() {
            if (!disposed_ && prepare_ != null) {
                Graphics.marked_.Add(prepare_);
            }
        }

        public void Dispose() {
            disposed_ = true;
        }
    }
}
