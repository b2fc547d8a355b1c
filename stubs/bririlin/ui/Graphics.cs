// Stand-in for the maker's framework (bririlin): a renderer that keeps the drawing state and records the texts drawn; it turns no pixels.
using System;
using System.Collections.Generic;
using bririlin.unity.graphics;

namespace bririlin.unity.ui {
    public class Graphics {
        public record DrawnText(string Text, int X, int Y);

        private const int HCENTER = 2;
        private const int RIGHT = 4;

        public static List<DrawnText> Texts = new List<DrawnText>();
        internal static List<DrawnText> pending_ = new List<DrawnText>();
        internal static HashSet<Action> marked_ = new HashSet<Action>();
        internal static Graphics current_;
        private static bool autoTextLayout_;

        private int color_;
        private int originX_;
        private int originY_;
        private int[] clip_;
        private int[] renderRect_;
        private Font font_ = new Font();
        private float scale_ = 100;
        private int renderMode_;
        private int srcAlpha_ = 255;
        private int dstAlpha_;
        private readonly Stack<int[]> renderModes_ = new Stack<int[]>();
        private int flipMode_;
        private bool linearFilter_;
        private readonly MeshManager meshManager_ = new MeshManager();

        public static void BeginFrame() {
            Texts.Clear();
            Texts.AddRange(pending_);
            pending_.Clear();
            foreach (Action render in marked_) {
                render();
            }
            marked_.Clear();
        }

        internal static void Record(string text, int x, int y) {
            if (text != null && text.Trim().Length > 0) {
                Texts.Add(new DrawnText(text, x, y));
            }
        }

        public static Graphics GetCurrent() {
            return current_;
        }

        public static int GetColorOfRGB(int r, int g, int b) {
            return ((r & 255) << 16) | ((g & 255) << 8) | (b & 255);
        }

        public static void SetAutoTextLayout(bool enable) {
            autoTextLayout_ = enable;
        }

        internal void Reset(int width, int height) {
            originX_ = 0;
            originY_ = 0;
            clip_ = null;
            renderRect_ = new int[] { 0, 0, width, height };
            SetRenderMode();
            renderModes_.Clear();
        }

        public void SetColor(int rgb) {
            color_ = rgb & 0xffffff;
        }

        public void SetColor(int r, int g, int b) {
            color_ = GetColorOfRGB(r, g, b);
        }

        public int GetColor() {
            return color_;
        }

        public void SetOrigin(int x, int y) {
            originX_ = x;
            originY_ = y;
        }

        public int GetOriginX() {
            return originX_;
        }

        public int GetOriginY() {
            return originY_;
        }

        public void SetClip(float x, float y, float w, float h) {
            clip_ = new int[] { originX_ + (int) x, originY_ + (int) y, (int) w, (int) h };
        }

        public void ClearClip() {
            clip_ = null;
        }

        public void SetRenderRect(int x, int y, int w, int h) {
            renderRect_ = new int[] { x, y, w, h };
        }

        public int[] GetRenderRect() {
            return renderRect_ ?? new int[4];
        }

        public void ClearRenderRect() {
            renderRect_ = null;
        }

        public void Scale(float percent) {
            scale_ = percent;
        }

        public float GetScale() {
            return scale_;
        }

        public void SetFont(Font font) {
            font_ = font ?? new Font();
        }

        public Font GetFont() {
            return font_;
        }

        public Font GetFont(TextFormat format) {
            return format == null ? font_ : format.GetFont(font_);
        }

        public void SetRenderMode() {
            SetRenderMode(0, 255, 0);
        }

        public void SetRenderMode(int mode, int srcAlpha) {
            SetRenderMode(mode, srcAlpha, 255 - srcAlpha);
        }

        public void SetRenderMode(int mode, int srcAlpha, int dstAlpha) {
            renderMode_ = mode;
            srcAlpha_ = srcAlpha;
            dstAlpha_ = dstAlpha;
        }

        public void PushRenderMode(int mode, int srcAlpha, int dstAlpha) {
            renderModes_.Push(new int[] { renderMode_, srcAlpha_, dstAlpha_ });
            SetRenderMode(mode, srcAlpha, dstAlpha);
        }

        public void PopRenderMode() {
            if (renderModes_.Count > 0) {
                int[] m = renderModes_.Pop();
                SetRenderMode(m[0], m[1], m[2]);
            }
        }

        public void SetFlipMode(int mode) {
            flipMode_ = mode;
        }

        public void LinearFilter(bool enable) {
            linearFilter_ = enable;
        }

        public bool IsLinearFilter() {
            return linearFilter_;
        }

        public MeshManager GetMeshManager() {
            return meshManager_;
        }

        public void FillRect(float x, float y, float w, float h) {
        }

        public void DrawRect(float x, float y, float w, float h) {
        }

        public void DrawLine(float x1, float y1, float x2, float y2, float width) {
        }

        public void DrawImage(Image img, float x, float y, float u, float v, float w, float h) {
            img?.Prepare();
        }

        public void DrawScaledImage(Image img, float x, float y, float w, float h, float u, float v, float uw, float vh) {
            img?.Prepare();
        }

        public void DrawString(long value, float x, float y) {
            DrawString(value.ToString(), x, y, 0);
        }

        public void DrawString(long value, float x, float y, int anchor) {
            DrawString(value.ToString(), x, y, anchor);
        }

        public void DrawString(string text, float x, float y) {
            DrawString(text, x, y, 0);
        }

        public void DrawString(string text, float x, float y, int anchor) {
            DrawText(font_, text, x, y, anchor);
        }

        public void DrawString(TextFormat format, string text, float x, float y) {
            DrawString(format, text, x, y, 0);
        }

        public void DrawString(TextFormat format, string text, float x, float y, int anchor) {
            DrawText(GetFont(format), text, x, y, anchor);
        }

        internal void DrawText(Font font, string text, float x, float y, int anchor) {
            if (text == null || text.Trim().Length == 0) {
                return;
            }
            string[] lines = autoTextLayout_ ? text.Split('\n') : new string[] { text };
            for (int i = 0; i < lines.Length; i++) {
                if (lines[i].Trim().Length == 0) {
                    continue;
                }
                int w = font.StringWidth(lines[i]);
                int tx = originX_ + (int) x;
                int ty = originY_ + (int) y + i * font.GetLineHeight();
                if ((anchor & HCENTER) != 0) {
                    tx -= w / 2;
                } else if ((anchor & RIGHT) != 0) {
                    tx -= w;
                }
                if (clip_ != null && (tx + w <= clip_[0] || tx >= clip_[0] + clip_[2] || ty + font.GetSize() <= clip_[1] || ty >= clip_[1] + clip_[3])) {
                    continue;
                }
                Texts.Add(new DrawnText(lines[i], tx, ty));
            }
        }
    }
}
