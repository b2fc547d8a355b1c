/*
 * Static drawing helpers for GameForm on a Graphics object: aligned money and number text, windows
 * and boxes, touch areas and a scroll bar, residents, building previews, bubble icons and
 * fireworks. Sprites come from fixed sheets, with a source offset computed from an index or an
 * animation time. Blit together with ImgAt skips null images and out-of-range indexes instead of
 * failing. Each helper that sets a colour saves the caller's first and restores it after. The
 * translucent paths set a render alpha and then set it back to 255.
 */
using java.lang;
using bririlin.unity.ui;

namespace form {
    public partial class GameForm {
        /// <summary>
        /// Indexed by DrawNumberText's color argument; NedanColor returns 2 (the red entry) for
        /// negatives and 0 otherwise.
        /// </summary>
        private static readonly int[][] NUM_COLORS_ = {
            new int[] { 30, 30, 30 }, new int[] { 40, 90, 220 }, new int[] { 220, 40, 40 }, new int[] { 230, 140, 0 }
        };
        /// <summary>
        /// Picked by param modulo 4 in DrawFukiParam, so param 5 uses the second entry.
        /// </summary>
        private static readonly int[][] PARAM_COLORS_ = {
            new int[] { 220, 60, 60 }, new int[] { 60, 100, 200 }, new int[] { 40, 160, 60 }, new int[] { 200, 120, 0 }
        };

        /// <summary>
        /// Returns null for a null array or an index outside it, which Blit turns into drawing
        /// nothing.
        /// </summary>
        private static Image ImgAt(Image[] imgs, int index) {
            return (imgs != null && index >= 0 && index < imgs.Length) ? imgs[index] : null;
        }

        /// <summary>
        /// Draws only when img is non-null; the callers pass u and v as the offset into a sprite
        /// sheet and w, h as the frame size.
        /// </summary>
        private static void Blit(Graphics g, Image img, int x, int y, int u, int v, int w, int h) {
            if (img != null) {
                g.DrawImage(img, x, y, u, v, w, h);
            }
        }

        private static int TextWidth(Graphics g, string text) {
            Font font = g.GetFont();
            // Without a font, the width is estimated at 12 per character: "1,234" counts as 60.
            return font != null ? font.StringWidth(text) : text.Length * 12;
        }

        private static void SetColor(Graphics g, int[] rgb) {
            g.SetColor(rgb[0], rgb[1], rgb[2]);
        }

        // align: 1 = x is the right end, 0 = the left end, -1 = the centre; returns the width drawn
        private static int DrawNumberText(Graphics g, int x, int y, string text, int align, int color) {
            int saved = g.GetColor();
            int w = TextWidth(g, text);
            // With x = 100 and w = 40, align 1 starts at 60, align -1 at 80, and any other value
            // at 100.
            int left = align == 1 ? x - w : (align == -1 ? x - w / 2 : x);
            // An unknown color falls back to entry 0.
            SetColor(g, NUM_COLORS_[color >= 0 && color < NUM_COLORS_.Length ? color : 0]);
            g.DrawString(text, left, y);
            g.SetColor(saved);
            return w;
        }

        private static string Signed(long value, int type, string text) {
            // A "+" is prefixed only when bit 2 of type is set and value is zero or more: type 2
            // with 0 gives "+0", while type 1 with 5 gives the plain text. Negatives keep whatever
            // sign the text carries.
            return ((type & 2) != 0 && value >= 0 ? "+" : "") + text;
        }

        /// <summary>
        /// Same as the full overload with color 0.
        /// </summary>
        internal static int DrawYen(Graphics g, int x, int y, int value, int type, int align) {
            return DrawYen(g, x, y, value, type, align, 0);
        }

        internal static int DrawYen(Graphics g, int x, int y, int value, int type, int align, int color) {
            return DrawNumberText(g, x, y, Signed(value, type, MyFormBase.Comma(value)), align, color);
        }

        internal static int DrawUSYen(Graphics g, int x, int y, int value, int type, int align, int color) {
            return DrawCurrency(g, x, y, value, type, align, color, "¥");
        }

        internal static int DrawDollar(Graphics g, int x, int y, int value, int type, int align, int color) {
            return DrawCurrency(g, x, y, value, type, align, color, "$");
        }

        private static int DrawCurrency(Graphics g, int x, int y, int value, int type, int align, int color, string sign) {
            // The minus goes before the symbol, and the digits come from the absolute value,
            // widened to long first so int.MinValue does not overflow: -1234 with "$" builds "-$"
            // followed by the comma form of 1234.
            string text = (value < 0 ? "-" : "") + sign + MyFormBase.Comma(JMath.Abs((long)value));
            return DrawNumberText(g, x, y, Signed(value, type, text), align, color);
        }

        internal static int NedanColor(int value) {
            return value < 0 ? 2 : 0;
        }

        internal static void DrawWindow(Graphics g, int w, int h, int type, string title) {
            int saved = g.GetColor();
            // Centred on the point (120, 120) whatever w and h are: w = 200, h = 100 puts the
            // window at left 20, top 70.
            int left = 120 - w / 2;
            int top = 120 - h / 2;
            g.SetColor(50, 60, 110);
            g.FillRect(left, top, w, h);
            // Any non-zero type gets the lighter title bar.
            if (type != 0) {
                g.SetColor(90, 120, 200);
            } else {
                g.SetColor(70, 90, 160);
            }
            // The title bar and the body sit 2 inside the frame, split at MyFormBase.TITLE_HEIGHT
            // from the top.
            g.FillRect(left + 2, top + 2, w - 4, MyFormBase.TITLE_HEIGHT - 2);
            g.SetColor(240, 236, 226);
            g.FillRect(left + 2, top + MyFormBase.TITLE_HEIGHT, w - 4, h - MyFormBase.TITLE_HEIGHT - 2);
            if (title != null) {
                g.SetColor(255, 255, 255);
                // The title is also centred on x = 120, 2 below the top edge.
                g.DrawString(title, 120 - TextWidth(g, title) / 2, top + 2);
            }
            g.SetColor(saved);
        }

        internal static void DrawBox(Graphics g, int left, int top, int right, int bottom) {
            int saved = g.GetColor();
            g.SetColor(170, 160, 190);
            // Right and bottom are inclusive: left 10 and right 19 give a 10-wide frame with an
            // 8-wide inner fill, leaving a 1-pixel border.
            g.FillRect(left, top, right - left + 1, bottom - top + 1);
            g.SetColor(255, 253, 248);
            g.FillRect(left + 1, top + 1, right - left - 1, bottom - top - 1);
            g.SetColor(saved);
        }

        // the touchable area in the caller's colour: its outline, filled every other 20 frames of time
        internal static void DrawFillTouch(Graphics g, int x, int y, int w, int h, int time) {
            // The outline is inset so that a w × h area ends at x + w - 1.
            g.DrawRect(x, y, w - 1, h - 1);
            // Filled for times 0–19 of each 40 and outline only for 20–39; negative times give a
            // remainder below 20, so they fill.
            if (time % 40 < 20) {
                g.FillRect(x + 1, y + 1, w - 2, h - 2);
            }
        }

        internal static void DrawScrollBarY(Graphics g, int x, int y, int h, int disp, int pos, int max) {
            // Registers a 3-wide, h-tall touch strip with GameView whose option carries max and
            // disp; Flag(4) is added only when max exceeds disp.
            bririlin.unity.surface.TouchOption opt = bririlin.unity.surface.TouchOption.Create(new int[] { max, disp, 131072 });
            if (max > disp) {
                opt = opt.Flag(4);
            }
            surface.GameView.AddTouch(g, surface.GameView.ID_VSCROLLBAR, x, y, 3, h, 262144, opt);
        }

        internal static void DrawPlus(Graphics g, int x, int y, int level) {
            int saved = g.GetColor();
            // Level 3 gives "+++" and -2 gives "--" in red; 0 gives "±0", drawn in blue like
            // positive levels.
            string text = level > 0 ? new string('+', level) : (level < 0 ? new string('-', -level) : "±0");
            if (level < 0) {
                g.SetColor(220, 40, 40);
            } else {
                g.SetColor(60, 100, 200);
            }
            g.DrawString(text, x, y - 4);
            g.SetColor(saved);
        }

        /// <summary>
        /// Both shorter overloads fill the missing fire and alpha with 0: no aura, fully opaque.
        /// </summary>
        internal static void DrawHuman(Graphics g, int x, int y, int face, int body, int anime) {
            DrawHuman(g, x, y, face, body, anime, 0, 0);
        }

        internal static void DrawHuman(Graphics g, int x, int y, int face, int body, int anime, int fire) {
            DrawHuman(g, x, y, face, body, anime, fire, 0);
        }

        // fire: aura (0 none, else its first frame); alpha: 1 = half transparent
        internal static void DrawHuman(Graphics g, int x, int y, int face, int body, int anime, int fire, int alpha) {
            if (alpha != 0) {
                // Alpha 128 stays set for the aura, body and face, and is reset to 255 only under
                // the same alpha != 0 test at the end.
                g.SetRenderMode(0, 128, 0);
            }
            if (fire > 0) {
                // The aura column (fire + KeyAnimeT / 4 % 3) × 24 cycles over three frames, one
                // step per 4 of KeyAnimeT: fire 1 at KeyAnimeT 10 gives (1 + 2) × 24 = 72.
                Blit(g, imgFire, x - 4, y - 6, (fire + KeyAnimeT / 4 % 3) * 24, 0, 24, 32);
            }
            // The body is drawn first, then the face over it.
            DrawHuman2(g, x, y, face, body, anime, 0);
            // Animations 0–11 carry the facing in anime / 3 (0–3), and from 12 up the face uses
            // direction 0: face 18 with anime 7 reads u = 32, v = 64 + 32 = 96.
            int direc = anime < 12 ? anime / 3 : 0;
            Blit(g, ImgAt(imgFace, 0), x, y, face % 16 * 16, face / 16 * 64 + direc * 16, 16, 16);
            if (alpha != 0) {
                g.SetRenderMode(0, 255, 0);
            }
        }

        // the body only (the wall pass draws it as a silhouette)
        internal static void DrawHuman2(Graphics g, int x, int y, int face, int body, int anime, int mode) {
            // Body sheets hold 12 frames of 16 × 24 per row: anime 14 reads u = 32, v = 24. An
            // out-of-range body draws nothing.
            Blit(g, ImgAt(imgBody, body), x, y, anime % 12 * 16, anime / 12 * 24, 16, 24);
        }

        internal static void DrawBillSample(Graphics g, int x, int y, int kentiku) {
            DrawBillSample(g, x, y, kentiku, 0);
        }

        // mode 1: the half transparent preview while placing
        internal static void DrawBillSample(Graphics g, int x, int y, int kentiku, int mode) {
            // Only KentikuGraph's length is checked; the other Kentiku tables are read with the
            // same index.
            if (kentiku < 0 || kentiku >= KentikuGraph.Length) {
                return;
            }
            if (mode == 1) {
                // The preview uses alpha 160, restored to 255 after drawing.
                g.SetRenderMode(0, 160, 0);
            }
            int graph = KentikuGraph[kentiku];
            int bx = x + KentikuZX[kentiku];
            int by = y + KentikuZY[kentiku];
            // A non-negative graph indexes imgBill. The values -12 and -14 cut a KentikuHX ×
            // KentikuHY piece from the two season sheets at the offset stored in KentikuShort. Any
            // other negative value draws nothing.
            if (graph >= 0) {
                Blit(g, ImgAt(imgBill, graph), bx, by, 0, 0, KentikuHX[kentiku], KentikuHY[kentiku]);
            } else if (graph == -12 || graph == -14) {
                Blit(g, graph == -12 ? imgSeason : imgSeasonB, bx, by, KentikuShort[kentiku][0], KentikuShort[kentiku][1], KentikuHX[kentiku], KentikuHY[kentiku]);
            }
            if (mode == 1) {
                g.SetRenderMode(0, 255, 0);
            }
        }

        internal static void DrawKentiku(Graphics g, int x, int y, int kentiku) {
            Blit(g, ImgAt(imgInterface, 6), x, y - 3, 0, 0, 110, 75);
            if (kentiku >= 0 && kentiku < KentikuHX.Length) {
                // Subtracting ZX and ZY cancels DrawBillSample adding them back, so the image is
                // centred on x + 55 with its bottom at y + 68: HX = 40, HY = 50 and ZX = ZY = 0
                // draw at (x + 35, y + 18).
                DrawBillSample(g, x + 55 - KentikuHX[kentiku] / 2 - KentikuZX[kentiku], y + 68 - KentikuHY[kentiku] - KentikuZY[kentiku], kentiku);
            }
        }

        private static void DrawFukiText(Graphics g, int x, int y, int index) {
            // Skipped for a missing table, an index out of range, or a null or empty entry; the
            // text is centred on x, 8 above y.
            if (FukiText != null && index >= 0 && index < FukiText.Length && !string.IsNullOrEmpty(FukiText[index])) {
                int saved = g.GetColor();
                g.SetColor(30, 30, 30);
                g.DrawString(FukiText[index], x - TextWidth(g, FukiText[index]) / 2, y - 8);
                g.SetColor(saved);
            }
        }

        internal static void DrawFuki2(Graphics g, int x, int y, int index) {
            // Draws a 24 × 24 icon centred on (x, y) from a sheet of 10 per row: index 23 reads u
            // = 72, v = 48.
            Blit(g, imgFuki2_, x - 12, y - 12, index % 10 * 24, index / 10 * 24, 24, 24);
            DrawFukiText(g, x, y, index);
        }

        internal static void DrawFuki2_OLD(Graphics g, int x, int y, int index) {
            // Same layout, taken from imgFuki.
            Blit(g, imgFuki, x - 12, y - 12, index % 10 * 24, index / 10 * 24, 24, 24);
            DrawFukiText(g, x, y, index);
        }

        // type 0: the resident's savings, 1: the shop's profit
        internal static void DrawFukiInfo(Graphics g, int type, int x, int y, int value, bool dollar) {
            int saved = g.GetColor();
            Blit(g, imgDataIcon, x, y, 28, 124, 53, 17);
            g.SetColor(30, 30, 30);
            // Any type other than 0 gets the profit label; the value is formatted by
            // MyFormBase.YEN with the unit string.
            g.DrawString((type == 0 ? "貯金 " : "利益 ") + MyFormBase.YEN("万円", value), x + 6, y + 3);
            g.SetColor(saved);
        }

        internal static void DrawFukiParam(Graphics g, int x, int y, int param) {
            // Both flags false.
            DrawFukiParam(g, x, y, param, false, false);
        }

        // the label of parameter param (SeikakuName) in its colour
        internal static void DrawFukiParam(Graphics g, int x, int y, int param, bool b1, bool b2) {
            // Icons sit 15 apart in the sheet row at y = 72, one per param.
            Blit(g, imgDataIcon, x, y, 15 * param, 72, 15, 15);
            if (SeikakuName != null && param >= 0 && param < SeikakuName.Length && SeikakuName[param] != null) {
                int saved = g.GetColor();
                // The colour cycles every four params.
                SetColor(g, PARAM_COLORS_[param % PARAM_COLORS_.Length]);
                g.DrawString(SeikakuName[param], x, y - 2);
                g.SetColor(saved);
            }
        }

        /// <summary>
        /// One 11-tall row per type, starting at y = 140: type 2 reads v = 162.
        /// </summary>
        internal static void DrawFukiTitle(Graphics g, int type, int x, int y) {
            Blit(g, imgDataIcon, x, y, 0, 140 + 11 * type, 52, 11);
        }

        internal static void DrawYorokobi(Graphics g, int x, int y, int kind, int type, int time) {
            // Bobs 2 up for 6 of every 12 ticks and alternates between frames kind × 2 and kind ×
            // 2 + 1 every 8 ticks: kind 1 at time 10 draws 2 up (10 / 6 = 1) with u = 17 × (2 + 1)
            // = 51.
            Blit(g, imgYorokobi, x, y - time / 6 % 2 * 2, 17 * (kind * 2 + time / 8 % 2), 26 * type, 17, 26);
        }

        // fireworks: frame time/3 of size 2..4 until it burns out
        internal static void DrawHanabi(Graphics g, int x, int y, int time, int size) {
            int frame = time / 3;
            // Frames run 0–7, so times 0 to 23 draw and any other time draws nothing.
            if (time < 0 || frame > 7) {
                return;
            }
            // Size 2, 3 or 4 gives a 24, 36 or 48 frame taken from imgEffect[size - 2], which
            // matches its three images; other sizes find no image. Time 10 with size 3 draws frame
            // 3 at u = 108, centred 18 left of and above (x, y).
            int s = size * 12;
            Blit(g, ImgAt(imgEffect, size - 2), x - s / 2, y - s / 2, frame * s, 0, s, s);
        }
    }
}
