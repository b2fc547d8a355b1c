/*
 * Base form that caches shared singletons in Init, which every other member then uses, so Init
 * must run before drawing or touch handling. It also provides number and currency text helpers
 * that follow the language and the saved money unit, plus dialog push/pop helpers. DrawWindow
 * draws a centered window and returns its layout as an index array. The touch-value protocol maps
 * the upper 16 bits of a type code to save slots, and writing a slot can change volume,
 * orientation or filtering and redraw every form.
 */
using java.lang;
using bririlin.common.cfg;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;
using TouchEvent = bririlin.unity.surface.TouchEvent;

namespace form {
    public class MyFormBase : FormBase {
        internal IApplication app_;
        internal AppData apdat_;
        internal Canvas canvas_;
        internal FormManager formMan_;
        internal surface.GameView view_;
        internal surface.GamePad pad_;
        /// <summary>
        /// Call counters for Update and Draw; DrawWindow reads draw_ to animate the page arrows.
        /// </summary>
        internal int update_;
        internal int draw_;
        /// <summary>
        /// dialog_ holds the last dialog made by the Push overloads that take commands; result_ is
        /// set by Pop(int) and is -1 after Init.
        /// </summary>
        internal SubForm dialog_;
        internal int result_;
        internal static readonly int TITLE_HEIGHT = 16;
        /// <summary>
        /// Flag bits for DrawWindow, which tests the same values 1, 2 and 4 directly.
        /// </summary>
        internal static readonly int WNDFLAG_LEFT_ARW = 1;
        internal static readonly int WNDFLAG_RIGHT_ARW = 2;
        internal static readonly int WNDFLAG_BOX = 4;
        /// <summary>
        /// Indices into the array DrawWindow returns, for example drawWindow_tmp[WNDRET_LEFT].
        /// </summary>
        internal static readonly int WNDRET_RIGHT = 1;
        internal static readonly int WNDRET_BOTTOM = 2;
        internal static readonly int WNDRET_LEFT = 3;
        internal static readonly int WNDRET_WIDTH = 4;
        internal static readonly int WNDRET_HEIGHT = 5;
        internal static readonly int WNDRET_TOP = 0;
        internal static readonly int WNDRET_BOX_TOP = 6;
        internal static readonly int WNDRET_BOX_RIGHT = 7;
        internal static readonly int WNDRET_BOX_BOTTOM = 8;
        internal static readonly int WNDRET_BOX_LEFT = 9;
        internal static readonly int WNDRET_BOX_WIDTH = 10;
        internal static readonly int WNDRET_BOX_HEIGHT = 11;
        internal static readonly int WNDRET_BOX_END = 12;
        /// <summary>
        /// A single buffer reused by every DrawWindow call, so an array a caller kept from an
        /// earlier call changes on the next one.
        /// </summary>
        internal int[] drawWindow_tmp;
        internal int loopCounter_;

        internal MyFormBase(int id) : base(id) {
        }

        /// <summary>
        /// Besides caching the singletons, Init detaches the game view from TouchEffectManager and
        /// sets result_ to -1, meaning no result yet.
        /// </summary>
        public override bool Init() {
            this.app_ = IApplication.GetCurrentApp();
            this.apdat_ = AppData.GetInstance();
            this.canvas_ = Canvas.GetInstance();
            this.formMan_ = FormManager.GetInstance();
            this.view_ = surface.SurfaceManager.view_;
            this.pad_ = surface.SurfaceManager.gpad_;
            this.result_ = -1;
            this.canvas_.DecideKeyState();
            surface.TouchEffectManager.GetInstance().RemoveSurface(this.view_);
            return false;
        }

        public override bool Update() {
            this.update_ = (this.update_ + 1) % int.MaxValue;
            return false;
        }

        public override void Draw(Graphics g) {
            this.draw_ = (this.draw_ + 1) % int.MaxValue;
        }

        public override bool Resume() {
            return true;
        }

        public override bool Finish() {
            return false;
        }

        /// <summary>
        /// Works on the absolute value and adds the sign back at the end. With cs set, it walks the
        /// digits from the right and puts a comma before every third, so 1234 becomes "1,234" and
        /// -1234567 becomes "-1,234,567"; without cs the digits are plain.
        /// </summary>
        public static string Unit(long value, bool cs) {
            bool minus = value < 0;
            string str = JString.ValueOf(JMath.Abs(value));
            string unit;
            int length;
            int sCnt;
            if (cs) {
                unit = str;
                str = "";
                sCnt = 0;
                for (length = unit.Length - 1; length >= 0; length--) {
                    if (sCnt > 0 && sCnt % 3 == 0) {
                        str = ',' + str;
                    }
                    str = unit[length] + str;
                    sCnt++;
                }
            }
            if (minus) {
                return "-" + str;
            }
            return str;
        }

        internal static string Comma(long value) {
            return Unit(value, true);
        }

        internal static string Format(string str, int len) {
            return StringUtil.FormatString(str, len);
        }

        internal static string Format(string str, int len, char c) {
            return StringUtil.FormatString(str, len, c);
        }

        internal static string Format(int v, int len) {
            return StringUtil.FormatString(JString.ValueOf(v), len);
        }

        internal static string Format(int v, int len, char c) {
            return StringUtil.FormatString(JString.ValueOf(v), len, c);
        }

        internal static string Format(long v, int len) {
            return StringUtil.FormatString(JString.ValueOf(v), len);
        }

        internal static string Format(long v, int len, char c) {
            return StringUtil.FormatString(JString.ValueOf(v), len, c);
        }

        public static string Replace(string text, string arg) {
            return StringUtil.Replace(text, arg);
        }

        public static string Replace(string text, string oldStr, string newStr) {
            return StringUtil.Replace(text, oldStr, newStr);
        }

        /// <summary>
        /// Default anchor 17.
        /// </summary>
        internal void DrawStringShadow(Graphics g, string str, int x, int y) {
            DrawStringShadow(g, str, x, y, 17);
        }

        /// <summary>
        /// Draws a black copy one pixel right and down first, then restores the caller's color and
        /// draws on top, so the shadow sits under the text.
        /// </summary>
        internal void DrawStringShadow(Graphics g, string str, int x, int y, int anchor) {
            int col = g.GetColor();
            g.SetColor(0, 0, 0);
            g.DrawString(str, (float) (x + 1), (float) (y + 1), anchor);
            g.SetColor(col);
            g.DrawString(str, (float) x, (float) y, anchor);
        }

        internal bool Active() {
            return this.apdat_.IsTopForm(this);
        }

        /// <summary>
        /// Unlike the overloads below, this one does not store the dialog in dialog_.
        /// </summary>
        internal bool Push(string text) {
            return Push(SubForm.MakeDialog(text));
        }

        internal bool Push(string text, string cmds) {
            this.dialog_ = SubForm.MakeDialog(text, cmds);
            return Push(this.dialog_);
        }

        internal bool Push(string text, string cmds, int defaultSelect) {
            this.dialog_ = SubForm.MakeDialog(text, cmds, defaultSelect);
            return Push(this.dialog_);
        }

        /// <summary>
        /// The result is stored before popping so that it can be read once this form is gone.
        /// </summary>
        internal bool Pop(int result) {
            this.result_ = result;
            return Pop();
        }

        internal bool Check(int flag, int bit) {
            return (flag & bit) != 0;
        }

        internal static bool Jp() {
            return Language.Japanese();
        }

        internal static bool En() {
            return Language.English();
        }

        /// <summary>
        /// left and right are indices into AppData.softLabels_.
        /// </summary>
        public void SetSoftLabel(int left, int right) {
            SetSoftLabel(AppData.softLabels_[left], AppData.softLabels_[right], null, null);
        }

        public static string YEN(string text, long value) {
            return YEN(text, value, true);
        }

        /// <summary>
        /// Same as YEN(text, value) with the arguments in the other order.
        /// </summary>
        public static string YEN(long value, string text) {
            return YEN(text, value, true);
        }

        /// <summary>
        /// The third language always gets the 币 suffix, whatever text or money unit is set.
        /// Otherwise sysSave_.ints[13] == 1 selects dollars, and that is the slot the MONEY_UNIT
        /// touch code writes.
        /// </summary>
        public static string YEN(string text, long value, bool comma) {
            if (AppData.IsLanguageThird()) {
                return (comma ? Comma(value) : "" + value) + "币";
            }
            bool dollar = AppData.GetInstance().sysSave_.ints[13] == 1;
            // For 万円 or 万, dollars multiply by 100 (5 gives "$500"), other non-Japanese languages
            // get "¥", the value times 10 and 币, and Japanese falls through to value plus text.
            if (text.Equals("万円") || text.Equals("万")) {
                if (dollar) {
                    return "$" + (comma ? Comma(value * 100) : "" + (value * 100));
                } else if (!Jp()) {
                    return "¥" + (comma ? Comma(value * 10) : "" + (value * 10)) + "币";
                }
            } else if (text.Equals("円")) {
                if (dollar) {
                    return "$" + (comma ? Comma(value / 100) : "" + (value / 100));
                } else if (!Jp()) {
                    return "¥" + (comma ? Comma(value) : "" + value);
                }
            } else if (text.Equals("\\")) {
                if (dollar) {
                    return "$" + (comma ? Comma(value / 100) : "" + (value / 100));
                } else if (!Jp()) {
                    return "¥" + (comma ? Comma(value) : "" + value);
                }
                return "\\" + (comma ? Comma(value) : "" + value);
            }
            // Any other unit text is kept as a suffix, with the value divided by 100 in dollar
            // mode.
            if (dollar) {
                return (comma ? Comma(value / 100) : "" + (value / 100)) + text;
            }
            return (comma ? Comma(value) : "" + value) + text;
        }

        public static string UNI(string text, long value) {
            return UNI(text, value, true);
        }

        /// <summary>
        /// Like YEN without currency handling: optional comma grouping, then text as a suffix.
        /// </summary>
        public static string UNI(string text, long value, bool comma) {
            string str;
            if (comma) {
                str = Comma(value);
            } else {
                str = "" + value;
            }
            return JString.ValueOf((object) str) + text;
        }

        /// <summary>
        /// Only the upper 16 bits matter. Codes map to slots: 393216 to save_.ints[3], 458752 to
        /// save_.ints[1], and 524288, 589824, 655360 and 720896 to sysSave_.ints[2], [3], [13] and
        /// [12]. Codes 65536 and 1048576 read as 0, and an unknown code throws only when
        /// Config.PRINT is set, otherwise it returns 0.
        /// </summary>
        public override int GetTouchValue(int type, int index) {
            type &= -65536;
            switch (type) {
                case 65536:
                    return 0;
                case 393216:
                    return this.apdat_.save_.ints[3];
                case 458752:
                    return this.apdat_.save_.ints[1];
                case 524288:
                    return this.apdat_.sysSave_.ints[2];
                case 589824:
                    return this.apdat_.sysSave_.ints[3];
                case 655360:
                    return this.apdat_.sysSave_.ints[13];
                case 720896:
                    // MODE_L_OR_R
                    return this.apdat_.sysSave_.ints[12];
                case 1048576:
                    return 0;
                default:
                    if (Config.PRINT) {
                        throw new System.ArgumentException("getTouchValue() : not found value type (" + type + ")");
                    }
                    return 0;
            }
        }

        public override void SetTouchValue(int type, int value) {
            SoundPlayer player = SoundPlayer.GetInstance();
            type &= -65536;
            switch (type) {
                case 65536:
                    // Here value is a bit position, so value 3 clicks key 8.
                    this.canvas_.KeyClick(1 << value);
                    return;
                case 393216:
                    // LINEAR_FILTER_ENABLE
                    this.apdat_.save_.ints[3] = value;
                    this.canvas_.SetLinearFilterEnable(value == 1);
                    // Resetting ModeFormZenkai and the game's offscreen image makes the game
                    // screen redraw with the new filter.
                    GameForm.ModeFormZenkai = -1;
                    this.apdat_.frmGame_.ResetOffscreenImage();
                    this.formMan_.DrawAllForms();
                    return;
                case 458752:
                    this.apdat_.save_.ints[1] = value;
                    return;
                case 524288:
                    // SOUND_BGM
                    if (this.apdat_.sysSave_.ints[2] == value) {
                        return;
                    }
                    this.apdat_.sysSave_.ints[2] = value;
                    player.SetVolume(0, this.apdat_.sysSave_.ints[2] * 51);
                    player.SetMute(0, this.apdat_.sysSave_.ints[2] == 0);
                    player.ReflectVolumeAndMute();
                    return;
                case 589824:
                    // SOUND_SE
                    if (this.apdat_.sysSave_.ints[3] == value) {
                        return;
                    }
                    this.apdat_.sysSave_.ints[3] = value;
                    player.SetVolume(1, this.apdat_.sysSave_.ints[3] * 51);
                    player.SetMute(1, this.apdat_.sysSave_.ints[3] == 0);
                    player.ReflectVolumeAndMute();
                    // Plays one sound on the effects channel right after the change, so the new
                    // level is heard.
                    player.Play(this.apdat_.resSound_.sound[6]);
                    return;
                case 655360:
                    // MONEY_UNIT
                    this.apdat_.sysSave_.ints[13] = value;
                    this.formMan_.DrawAllForms();
                    return;
                case 720896:
                    // MODE_L_OR_R
                    this.apdat_.sysSave_.ints[12] = value;
                    // -1 is passed to SetOrientation as is; any other value applies the app's
                    // current orientation again.
                    if (value == -1) {
                        this.app_.SetOrientation(-1);
                    } else {
                        this.app_.SetOrientation(this.app_.GetOrientation());
                    }
                    GameForm.ModeFormZenkai = -1;
                    this.formMan_.DrawAllForms();
                    // Screen rotation is checked with true only when a surface manager exists.
                    if (this.canvas_.GetSurfaceManager() != null) {
                        this.canvas_.GetSurfaceManager().CheckScreenRotation(true);
                        return;
                    }
                    return;
                default:
                    if (Config.PRINT) {
                        throw new System.ArgumentException("setTouchValue() : not found value type (" + type + ")");
                    }
                    return;
            }
        }

        /// <summary>
        /// The default returns true without looking at the event.
        /// </summary>
        public virtual bool OnTouchEvent(TouchEvent e) {
            return true;
        }

        /// <summary>
        /// Packs a code with the low 16 bits of value, so Tv(131072, 3) gives 131075, which the
        /// touch-value methods mask back to 131072; -1 becomes 65535 in the low bits.
        /// </summary>
        public int Tv(int type, int value) {
            return type | (65535 & value);
        }

        internal int[] DrawWindow(Graphics g, int width, int height, string title, int sideSpace, int topSpace, int bottomSpace, int flag) {
            return DrawWindow(g, width, height, title, sideSpace, topSpace, bottomSpace, flag, 0, -1);
        }

        internal int[] DrawWindow(Graphics g, int width, int height, string title, int sideSpace, int topSpace, int bottomSpace, int flag, int page, int pageMax) {
            if (this.drawWindow_tmp == null) {
                this.drawWindow_tmp = new int[12];
            }
            // A pageMax of 1 or more adds " page/pageMax" to the title, using a 1-based page, and
            // more than one page forces both arrow bits on.
            if (pageMax >= 1) {
                title = title + " " + (page + 1) + "/" + pageMax;
            }
            if (pageMax > 1) {
                flag |= 3;
            }
            // Draws the window 2 px wider than the layout below; the arrows are drawn only while
            // this form is on top.
            this.apdat_.DrawWindow(g, width + 2, height, 0, title);
            if (this.apdat_.IsTopForm(this)) {
                if (BitUtil.Check(flag, 1)) {
                    // Arrow x moves 0 to 3 px with (draw_ % 20) / 5, one step every five draws.
                    this.apdat_.resCom_.seb[0].DrawFrame(g, ((120 - (width / 2)) + 15) - ((this.draw_ % 20) / 5), ((240 - height) / 2) + 8, this.apdat_.resCom_.img, 3, -1);
                }
                if (BitUtil.Check(flag, 2)) {
                    this.apdat_.resCom_.seb[0].DrawFrame(g, ((120 + (width / 2)) - 15) + ((this.draw_ % 20) / 5) - 5, ((240 - height) / 2) + 8, this.apdat_.resCom_.img, 1, -1);
                }
            }
            // The window is centered on 120,120, and the top edge starts below the title. Width
            // 200 and height 100 give top 86, left 20, right 220, bottom 170, WIDTH 201 and HEIGHT
            // 85.
            this.drawWindow_tmp[0] = (TITLE_HEIGHT - (height / 2)) + 120;
            this.drawWindow_tmp[3] = 120 - (width / 2);
            this.drawWindow_tmp[1] = this.drawWindow_tmp[3] + width;
            this.drawWindow_tmp[2] = this.drawWindow_tmp[0] + (height - TITLE_HEIGHT);
            this.drawWindow_tmp[4] = (this.drawWindow_tmp[1] - this.drawWindow_tmp[3]) + 1;
            this.drawWindow_tmp[5] = (this.drawWindow_tmp[2] - this.drawWindow_tmp[0]) + 1;
            // The inner box is inset by sideSpace, topSpace and bottomSpace; from the example,
            // insets 8, 4 and 4 give left 28, right 212, top 90, bottom 166, width 185 and height
            // 77.
            this.drawWindow_tmp[9] = this.drawWindow_tmp[3] + sideSpace;
            this.drawWindow_tmp[7] = this.drawWindow_tmp[1] - sideSpace;
            this.drawWindow_tmp[6] = this.drawWindow_tmp[0] + topSpace;
            this.drawWindow_tmp[8] = this.drawWindow_tmp[2] - bottomSpace;
            this.drawWindow_tmp[10] = (this.drawWindow_tmp[7] - this.drawWindow_tmp[9]) + 1;
            this.drawWindow_tmp[11] = (this.drawWindow_tmp[8] - this.drawWindow_tmp[6]) + 1;
            // The box is drawn only when flag bit 4 is set; the layout is filled in either way.
            if (BitUtil.Check(flag, 4)) {
                this.apdat_.DrawBox(g, this.drawWindow_tmp[9], this.drawWindow_tmp[6], this.drawWindow_tmp[7], this.drawWindow_tmp[8]);
            }
            return this.drawWindow_tmp;
        }

        public static string LT(string text) {
            return Language.TranslateText(text, true);
        }

        /// <summary>
        /// Translates first, then puts arg into the translated text through StringUtil.Replace.
        /// </summary>
        public static string LT(string text, string arg) {
            return Replace(Language.TranslateText(text, true), arg);
        }

        public static string LT(string text, long arg) {
            return Replace(Language.TranslateText(text, true), JString.ValueOf(arg));
        }

        public TextFormat LF(string format) {
            return TextFormat.Create(format);
        }
    }
}
