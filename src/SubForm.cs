/*
 * Builds and draws secondary forms of several kinds (talk windows, dialogs, menus, manual pages,
 * and save and wait screens), with the kind fixed by type_. Static factories or constructors set
 * type_ and the dialog or text fields. Init must then run before Draw: it fetches the AppData,
 * Canvas and FormManager singletons, sets soft labels from configData_, and fills menus or text
 * layouts by type. Draw computes a graphics origin from the first form held by FormManager, the
 * screen size and the platform, calls _draw, and then restores the origin. errorFunc_ records how
 * far Draw has progressed.
 */
using bririlin.unity.form;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.ui;
using bririlin.unity.util;
using System;
using main;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// These values index rows of configData_ and choose the branch taken in Init. A form built
        /// with the parameterless constructor keeps 0, TYPE_TALK, until a factory assigns another
        /// type.
        /// </summary>
        public const int TYPE_TALK = 0;
        public const int TYPE_DIALOG = 1;
        public const int TYPE_NO_MYMENU = 2;
        public const int TYPE_MAIN_MENU = 3;
        public const int TYPE_SYSTEM_MENU = 4;
        public const int TYPE_CONFIG = 5;
        public const int TYPE_MANUAL = 6;
        public const int TYPE_SAVE = 7;
        public const int TYPE_WAIT = 8;
        public const int TYPE_DEFAULT = 9;
        public const int TYPE_TEST = 10;
        public const int TYPE_TEST2 = 11;
        public const int TYPE_SAVE_MENU = 12;
        /// <summary>
        /// These are indices into MENU_STR that are passed to AddMenu, so their order must stay
        /// aligned with the ten strings there.
        /// </summary>
        private const int MENU_SYSTEM = 0;
        private const int MENU_SAVE = 1;
        private const int MENU_CONFIG = 2;
        private const int MENU_TUTORIAL = 3;
        private const int MENU_RANKING = 4;
        private const int MENU_EXIT = 5;
        private const int MENU_INFO = 6;
        private const int MENU_CONTINUE = 7;
        private const int MENU_NEWGAME = 8;
        private const int MENU_DELETE = 9;
        /// <summary>
        /// Static, so all instances share it; Draw overwrites it with a step code before each
        /// stage, leaving the code of the last stage reached. The new modifier hides an inherited
        /// member of the same name.
        /// </summary>
        public new static int errorFunc_ = 0;
        /// <summary>
        /// One row per TYPE_ value, 13 rows for types 0 to 12. Columns 0 and 1 pick the left and
        /// right entries of AppData.softLabels_ in Init, and column 2 is the vertical offset Draw
        /// adds over the game form. A type_ outside 0 to 12 throws IndexOutOfRangeException in
        /// Init.
        /// </summary>
        private static readonly int[][] configData_ = new int[][]
        {
            new int[] { 0, 0, 13, 0 },
            new int[] { 0, 3, 13, 0 },
            new int[] { 0, 0, 13, 0 },
            new int[] { 7, 3, 3, 1 },
            new int[] { 11, 3, 3, 1 },
            new int[] { 0, 3, 13, 0 },
            new int[] { 0, 3, 13, 0 },
            new int[] { 0, 3, 13, 0 },
            new int[] { 0, 0, 13, 0 },
            new int[] { 0, 0, 13, 0 },
            new int[] { 0, 0, 13, 0 },
            new int[] { 0, 0, 13, 0 },
            new int[] { 0, 3, 13, 0 }
        };
        /// <summary>
        /// Indexed by the MENU_ constants.
        /// </summary>
        private static readonly string[] MENU_STR = new string[] { "ｼｽﾃﾑ", "セーブ", "設定変更", "遊び方", "Netﾗﾝｷﾝｸﾞ", "ｹﾞｰﾑ終了", "情報", "続きから", "最初から", "削除する" };
        private AppData apdat_;
        private bririlin.unity.ui.Canvas canvas_;
        private FormManager formMan_;
        public int type_;
        private int scrollMaximum_;
        private int scrollValue_;
        public bool untilActiveHide_;
        private int select_;
        private int x_;
        private int y_;
        private int loopCounter_;
        private int frame_;
        private int frame2_;
        private TextLayout textLay_;
        private int[][] menus_;
        private string[] selectButtons_;
        public int value1_;
        private int ZenkaiForm;
        public int dialogId_;
        private string text_;
        private string[] textAry_;
        private int textIdx_;
        public int result_;
        public int page_;
        private SubForm dialog_;
        private int saveState_;
        public int arg1_;
        public int arg2_;
        public int wait_;
        public long touchInvalidTime_;
        internal bririlin.unity.m3d4.util3d.Vector3D touchCameraSpeed_;
        internal bririlin.unity.m3d4.util3d.Vector3D touchCameraDecimal_;
        internal bririlin.unity.util.FastVector touchCameraPoint_;
        internal bool touchDragCamera_;
        internal bool touchBuildDrag_;
        internal int TDragOn;
        internal int TDragStart;
        public int TSubMenuX;
        public int TSubMenuY;
        /// <summary>
        /// These indices are shared by CONFIG_NAMES, CONFIG_VALUE_NAMES, CONFIG_VALUES,
        /// CONFIG_VALUE_REVERSE and CONFIG_VALUE_MAX, which are parallel arrays of six entries
        /// each.
        /// </summary>
        internal static readonly int CONFIG_QUALITY = 0;
        internal static readonly int CONFIG_SPEED = 1;
        internal static readonly int CONFIG_BGM = 2;
        internal static readonly int CONFIG_SE = 3;
        internal static readonly int CONFIG_CURRENCY = 4;
        internal static readonly int CONFIG_ORIENTATION = 5;
        internal static readonly string[] CONFIG_NAMES = new string[] { "画面", "ｽﾋﾟｰﾄﾞ", "BGM", "効果音", "通貨単位", "画面回転" };
        /// <summary>
        /// BGM and SE have no named values while their CONFIG_VALUE_MAX is 6; each of the other
        /// four settings has two names and a maximum of 2.
        /// </summary>
        internal static readonly string[][] CONFIG_VALUE_NAMES = new string[][]
        {
            new string[] { "描画優先", "速度優先" },
            new string[] { "高速", "普通" },
            new string[0],
            new string[0],
            new string[] { "円", "ドル" },
            new string[] { "自動", "固定" }
        };
        internal static readonly int[] CONFIG_VALUES = new int[] { 393216, 458752, 524288, 589824, 655360, 720896 };
        internal static readonly bool[] CONFIG_VALUE_REVERSE = new bool[] { true, true, false, false, false, false };
        internal static readonly int[] CONFIG_VALUE_MAX = new int[] { 2, 2, 6, 6, 2, 2 };
        /// <summary>
        /// InitDialog splits this on the tab into two buttons.
        /// </summary>
        public const string BUTTONSTR_HAI_IIE = "はい\tいいえ";
        public const int TITLE_HEIGHT = 16;
        /// <summary>
        /// All three constructors set the same defaults; this one leaves type_, x_, y_ and select_
        /// at 0 for the factories to overwrite.
        /// </summary>
        public SubForm() : base(4)
        {
            ZenkaiForm = -1;
            dialogId_ = -1;
            result_ = -1;
            touchCameraSpeed_ = new Vector3D();
            touchCameraDecimal_ = new Vector3D();
            touchCameraPoint_ = new FastVector();
            untilActiveHide_ = true;
        }

        public SubForm(int type) : base(4)
        {
            ZenkaiForm = -1;
            dialogId_ = -1;
            result_ = -1;
            touchCameraSpeed_ = new Vector3D();
            touchCameraDecimal_ = new Vector3D();
            touchCameraPoint_ = new FastVector();
            type_ = type;
            select_ = 0;
            untilActiveHide_ = true;
        }

        public SubForm(int type, int x, int y) : base(4)
        {
            ZenkaiForm = -1;
            dialogId_ = -1;
            result_ = -1;
            touchCameraSpeed_ = new Vector3D();
            touchCameraDecimal_ = new Vector3D();
            touchCameraPoint_ = new FastVector();
            type_ = type;
            x_ = x;
            y_ = y;
            select_ = 0;
            untilActiveHide_ = true;
        }

        public override string ToString()
        {
            return "SubForm:" + type_;
        }

        /// <summary>
        /// An empty buttons string falls back to a single label, so MakeDialog(text) yields a
        /// one-button dialog. select_ is reset here, so any chosen default selection has to be
        /// assigned afterwards.
        /// </summary>
        public void InitDialog(string text, string buttons)
        {
            x_ = 0;
            y_ = 0;
            select_ = 0;
            text_ = text;
            if (java.lang.StringEx.Length(buttons) == 0)
            {
                buttons = "了解";
            }
            selectButtons_ = bririlin.unity.util.StringUtil.Split(buttons, "\t");
        }

        public static SubForm MakeDialog(string text, string buttons)
        {
            SubForm form = new SubForm();
            form.type_ = 1;
            form.InitDialog(text, buttons);
            return form;
        }

        public static SubForm MakeDialog(string text)
        {
            SubForm form = MakeDialog(text, string.Empty);
            return form;
        }

        /// <summary>
        /// select_ is assigned after MakeDialog because InitDialog resets it to 0.
        /// </summary>
        public static SubForm MakeDialog(string text, string buttons, int defaultSelect)
        {
            SubForm form = MakeDialog(text, buttons);
            form.select_ = defaultSelect;
            return form;
        }

        /// <summary>
        /// type_ is overwritten after InitDialog, so the form keeps the two-button dialog setup but
        /// uses the TYPE_NO_MYMENU row of configData_.
        /// </summary>
        public static SubForm MakeNoMymenu(string text)
        {
            SubForm form = MakeDialog(text, BUTTONSTR_HAI_IIE);
            form.type_ = 2;
            return form;
        }

        public static SubForm MakeWait(int wait)
        {
            SubForm form = new SubForm(8);
            form.wait_ = wait;
            return form;
        }

        /// <summary>
        /// The text is split on tabs into pages held in textAry_, and the first page is loaded into
        /// a 172 by 60 layout; a text with no tab gives exactly one page.
        /// </summary>
        public static SubForm MakeTalkForm(string text)
        {
            SubForm form = new SubForm();
            form.type_ = 0;
            form.x_ = 0;
            form.y_ = 0;
            form.select_ = 0;
            form.textAry_ = bririlin.unity.util.StringUtil.Split(text, "\t");
            form.textIdx_ = 0;
            form.textLay_ = new TextLayout();
            form.textLay_.SetSize(172, 60);
            form.textLay_.SetSpeed(3000);
            form.textLay_.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
            form.textLay_.SetLineSpace(4);
            form.textLay_.SetText(form.textAry_[form.textIdx_]);
            return form;
        }

        /// <summary>
        /// Expects type_, and for TYPE_MANUAL also page_, to be set beforehand. Draw relies on
        /// apdat_ and formMan_, which are assigned only here, so Init must run first.
        /// </summary>
        public override bool Init()
        {
            base.Init();
            apdat_ = AppData.GetInstance();
            canvas_ = bririlin.unity.ui.Canvas.GetInstance();
            formMan_ = FormManager.GetInstance();
            canvas_.DecideKeyState();
            frame_ = 0;
            SetSoftLabel(AppData.softLabels_[configData_[type_][0]], AppData.softLabels_[configData_[type_][1]], null, null);

            if (type_ == TYPE_MAIN_MENU)
            {
                // Only the main menu clears menus_ before adding entries; the system and save
                // menus append to whatever menus_ already holds.
                menus_ = null;
                AddMenu(MENU_INFO, 1);
                AddMenu(MENU_SYSTEM, 1);
            }
            else if (type_ == TYPE_SYSTEM_MENU)
            {
                AddMenu(MENU_SAVE, 1);
                AddMenu(MENU_CONFIG, 1);
                AddMenu(MENU_TUTORIAL, 1);
                AddMenu(MENU_RANKING, 1);
                AddMenu(MENU_EXIT, 1);
            }
            else if (type_ == TYPE_MANUAL)
            {
                textLay_ = new TextLayout();
                textLay_.SetSize(146, 124);
                textLay_.SetLineSpace(6);
                textLay_.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                // page_ selects the manual text, so it must be a valid index into manualTexts_.
                textLay_.SetText(apdat_.manualTexts_[page_]);
                textLay_.Flush();
            }
            else if (type_ == TYPE_SAVE_MENU)
            {
                int left = configData_[type_][0];
                int right = configData_[type_][1];
                SetSoftLabel(AppData.softLabels_[left], AppData.softLabels_[right], null, null);
                AddMenu(MENU_CONTINUE, 1);
                AddMenu(MENU_NEWGAME, 1);
                AddMenu(MENU_DELETE, 1);
            }
            else if (type_ == TYPE_CONFIG)
            {
            }
            else if (type_ == TYPE_DEFAULT)
            {
                // In GameForm mode 9 the default form starts with save_.ints[3] as value1_;
                // otherwise value1_ keeps its earlier value.
                if (GameForm.ModeForm == 9)
                {
                    value1_ = apdat_.save_.ints[3];
                }
            }
            else if (type_ == TYPE_SAVE)
            {
                // The empty button string gives the save screen the single default button.
                InitDialog("ゲームセーブ中", string.Empty);
            }
            return true;
        }

        public override void  Draw(bririlin.unity.ui.Graphics g)
        {
            base.Draw(g);
            int x = x_;
            int y = y_;
            errorFunc_ = 1010;

            // For example, a TYPE_DIALOG form over the game form gets 3 added to y.
            if (formMan_.GetForm(0) == apdat_.frmGame_)
            {
                y += configData_[type_][2];
            }

            errorFunc_ = 1011;
            int defPlan = 0;

            // When the screen exceeds 240 in either dimension, the content is centred unless the
            // first form has id 2 and this form is a menu. For a 480 by 400 screen, x grows by 120
            // and y by (400 - 240 - 12) / 2 = 74, where 12 is the value of TYPE_SAVE_MENU.
            if (view_.GetGameWidth() > 240 || view_.GetGameHeight() > 240)
            {
                errorFunc_ = 1015;
                FormBase bottomForm = formMan_.GetForm(0);
                int id = bottomForm.GetId();
                errorFunc_ = 1020;

                if (id == 2 && IsMenu())
                {
                    defPlan = 1;
                }
                else
                {
                    defPlan = 3;
                    x += (view_.GetGameWidth() - 240) / 2;
                    y += (view_.GetGameHeight() - 240 - TYPE_SAVE_MENU) / 2;
                }

                errorFunc_ = 1030;
            }

            errorFunc_ = 1040;
            // On dual-side apps not on Android 3, rows whose offset is 3 move up by 3. Over the
            // game form this cancels the +3 added earlier; otherwise it gives a net -3.
            bool android3 = bririlin.unity.ui.IApplication.GetProperty("Platform").IndexOf("Android 3") != -1;
            bool dual = bririlin.unity.ui.IApplication.GetCurrentApp().IsSide();

            if (!android3)
            {
                if (dual && configData_[type_][2] == 3)
                {
                    y -= 3;
                }
            }

            errorFunc_ = 1070;
            FormBase topForm = formMan_.GetTopForm();
            g.SetOrigin(x, y);
            errorFunc_ = 1080;
            // The finally block restores the origin even if _draw throws, so later drawing is not
            // shifted.
            try
            {
                _draw(g);
            }
            finally
            {
                g.SetOrigin(0, 0);

                // Within 500 ms of a nonzero touchInvalidTime_, every Draw clears the game view's
                // touch component.
                if (touchInvalidTime_ != 0 && java.lang.JSystem.CurrentTimeMillis() - touchInvalidTime_ < 500)
                {
                    surface.GameView.GetInstance().ClearTouchComponent();
                }
            }
        }
    }
}
