/*
 * Keeps one lazily built AppData that owns the system save and the current game header as Property
 * objects built from the def arrays, along with the resource packs and the forms. LoadSystem and
 * SaveSystem move record 0 of the record store: the Property first, then data read from and
 * written to GameForm's static fields in one fixed order, so both sides must change together. The
 * volume levels in the system save are pushed to SoundPlayer after each load or reset. The
 * remaining methods wrap shared soft-key checks, sound, drawing and HTTP requests built from
 * Config's addresses.
 */
using System;
using bririlin.common.cfg;
using bririlin.unity.form;
using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.util;
using form;
using java.io;

namespace main
{
    // The application's data: settings and system save, resource packs, sound, shared drawing and network calls.
    public partial class AppData
    {
        /// <summary>
        /// Sent as the "ver" parameter by CgiRegist and CgiGetScore.
        /// </summary>
        public const int APPLI_VERSION = 100;

        // record store 0: record 0 = the system save, 1..2 = save slots, 3..4 = autosave slots
        internal const int STORE = 0;
        internal const int RECORD_SYSTEM = 0;

        private static AppData instance_;

        // sysSave_: ints 0 version, 1 flags (1 = resources downloaded), 2/3 BGM/SE volume 0-5, 4 boots until registration,
        // 6..9 slot summaries (-1 empty), 11 cleared, 12 orientation, 13 currency; strs 2..9 slot names/money, 10 last error
        internal static readonly int[] defSysP_ = { 0 };
        /// <summary>
        /// Sixteen defaults: both volumes start at level 3 of 5, index 4 starts at 8, and index 12
        /// starts at 1.
        /// </summary>
        internal static readonly int[] defSysI_ = { 0, 0, 3, 3, 8, 0, -1, -1, -1, -1, 0, 0, 1, 0, 0, 0 };
        internal static readonly long[] defSysL_ = new long[2];
        /// <summary>
        /// Twelve entries, so string indices 0 to 11 exist; SetSummary writes indices 2 to 9.
        /// </summary>
        internal static readonly string[] defSysS_ = { "", "", "", "", "", "", "", "", "", "", "", "" };
        internal static readonly sbyte[] defSysB_ = new sbyte[0];

        // save_ (game header): ints 1 speed, 3 quality, 4..6 tutorial flags, 7..9 year/month/week; lngs 0 money; strs 0 name
        public static readonly int[] defSaveP_ = { 1 };
        /// <summary>
        /// Sixteen zeros; SaveGame fills indices 7 to 9 just before each write.
        /// </summary>
        public static readonly int[] defSaveI_ = new int[16];
        public static readonly long[] defSaveL_ = new long[2];
        public static readonly string[] defSaveS_ = { "", "" };
        public static readonly sbyte[] defSaveB_ = new sbyte[0];

        /// <summary>
        /// Index 0 is empty, so IsPushSoftLabel(0) always gives false; other entries are compared
        /// with the texts the top form shows on its two soft keys.
        /// </summary>
        public static readonly string[] softLabels_ = {
            "", "決定", "メニュー", "戻る", "中止", "詳細", "追跡", "セーブ", "回転", "改名", "均等", "ｻｲﾄ",
        };

        /// <summary>
        /// The twelve pack names are listed in the same order as the ResourceManager fields from
        /// resCom_ to resTitle_.
        /// </summary>
        public static readonly string[] strDatFileName_ = {
            "com.dat", "comtouch.dat", "animal.dat", "bill.dat", "body.dat", "body_op.dat",
            "event.dat", "face.dat", "map.dat", "other.dat", "season.dat", "title.dat",
        };

        // [0] the picture packs, [1] the packs the start needs ([1][4] = the sound pack)
        public static readonly string[][] RSFILENAMESS = {
            strDatFileName_,
            new string[] { "load.dat", "com.dat", "comtouch.dat", "title.dat", "sound.dat" },
        };

        // sound pack indices: BGM 0-5 (5 = title), SE and jingles 6-14
        public static readonly int[] BGM = { 0, 1, 2, 3, 4, 5 };
        /// <summary>
        /// PlayBgm maps its argument through BGM, but PlaySe and PlayJingle take the pack index
        /// itself, so an SE entry is passed by its value, not its position in this array.
        /// </summary>
        public static readonly int[] SE = { 6, 7, 8, 9, 10, 11, 12, 13, 14 };

        /// <summary>
        /// Replaced with a new object by LoadSystem and InitSystemSaveData, so a reference kept
        /// across those calls goes stale.
        /// </summary>
        public Property sysSave_;
        /// <summary>
        /// Replaced by NewGame and LoadGame.
        /// </summary>
        public Property save_;

        public TitleForm frmTitle_;
        public GameForm frmGame_;

        public ResourceManager resCom_;
        public ResourceManager resComTouch_;
        public ResourceManager resAnimal_;
        public ResourceManager resBill_;
        public ResourceManager resBody_;
        public ResourceManager resBodyOp_;
        public ResourceManager resEvent_;
        public ResourceManager resFace_;
        public ResourceManager resMap_;
        public ResourceManager resOther_;
        public ResourceManager resSeason_;
        public ResourceManager resTitle_;
        public ResourceManager resSound_;

        /// <summary>
        /// Read once, in the constructor.
        /// </summary>
        public string platform_;

        public string[] manualTexts_ = {
            "【遊び方】\n財閥の社長となり、町を発展させましょう。\n建物を建てると住民が集まり、会社が利益を生みます。",
            "【建設】\nﾒﾆｭｰの建設から建物を選び、\n場所を決めてAで建てます。\nLで向きを変え、Cでやめます。",
            "【住民と産業】\n住民は働いて町を育てます。\n研究ﾎﾟｲﾝﾄで新しい産業を発掘し、\nｱｲﾃﾑを作って住民に使いましょう。",
            "【セーブ】\nﾒﾆｭｰのｾｰﾌﾞで記録できます。\n毎月の始めに中断ﾃﾞｰﾀも\n自動で記録されます。",
        };

        /// <summary>
        /// The BGM index last started, or -1 when none is playing; PlayBgm uses it to avoid
        /// restarting the current track.
        /// </summary>
        private int bgm_ = -1;

        public static AppData GetInstance()
        {
            if (instance_ == null)
            {
                instance_ = new AppData();
            }
            return instance_;
        }

        /// <summary>
        /// Private, so GetInstance is the only way to get an AppData; both saves start from their
        /// defaults.
        /// </summary>
        private AppData()
        {
            sysSave_ = new Property(defSysP_, defSysI_, defSysL_, defSysS_, defSysB_);
            save_ = new Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);
            platform_ = IApplication.GetProperty("Platform");
        }

        // ---- system save ----

        public bool LoadSystem()
        {
            byte[] data;
            try
            {
                // Any read failure is logged and gives false, leaving sysSave_ unchanged.
                data = RecordStore.ReadRecord(STORE, RECORD_SYSTEM);
            }
            catch (Exception e)
            {
                Log.Info("AppData.LoadSystem()", e);
                return false;
            }
            // A missing or empty record means there is no system save yet, so the current values
            // stay.
            if (data == null || data.Length == 0)
            {
                return false;
            }
            ByteArrayInputStream stream = new ByteArrayInputStream(data);
            // Loading into a fresh Property and assigning it only after Load returns means an
            // exception from Load leaves sysSave_ as it was.
            Property p = new Property(defSysP_, defSysI_, defSysL_, defSysS_, defSysB_);
            p.Load(stream);
            sysSave_ = p;
            try
            {
                // A failure here is only logged and the load still counts as successful; GameForm
                // fields read before the failure keep their new values.
                LoadCarried(stream);
            }
            catch (Exception e)
            {
                Log.Info("AppData.LoadSystem() carried data", e);
            }
            stream.Close();
            // Applies the loaded volume levels to SoundPlayer.
            ReflectVolume();
            return true;
        }

        // Record 0: sysSave_, then what outlives a game (unlocked resident pictures, high scores, the first resident).
        public void SaveSystem()
        {
            ByteListOutputStream stream = new ByteListOutputStream();
            sysSave_.Save(stream);
            // The write order below must match LoadCarried exactly, because nothing in the record
            // marks where one part ends.
            WriteInts(stream, GameForm.ZyuminGraphList);
            // A count comes first, then each name, with null written as an empty string.
            StreamUtil.WriteInt(stream, GameForm.KirokuName.Length);
            foreach (string name in GameForm.KirokuName)
            {
                StreamUtil.WriteString(stream, name ?? "");
            }
            WriteInts(stream, GameForm.KirokuSuzi);
            WriteInts(stream, GameForm.KirokuTouroku);
            StreamUtil.WriteString(stream, GameForm.SysZyuminName ?? "");
            // The six single values are packed into one array and unpacked in the same positions
            // by LoadCarried.
            int[] sys = { GameForm.SysZyuminFace, GameForm.SysZyuminBody, GameForm.SysZyuminKentikuPoint, GameForm.SysZyuminJob,
                GameForm.SysZyuminWalkItem, GameForm.SysZyuminWalkLong };
            WriteInts(stream, sys);
            WriteInts(stream, GameForm.SysZyuminHaveCar);
            WriteInts(stream, GameForm.SysZyuminPara);
            WriteInts(stream, GameForm.SysZyuminKizyunPara);
            // Overwrites the whole record, system settings and carried data together.
            RecordStore.WriteRecord(STORE, RECORD_SYSTEM, stream.ToByteArray());
        }

        private void LoadCarried(InputStream stream)
        {
            // The destination arrays keep their own lengths; a stored count only decides how many
            // values are read.
            ReadInts(stream, GameForm.ZyuminGraphList);
            int n = StreamUtil.ReadInt(stream);
            for (int i = 0; i < n; i++)
            {
                string name = StreamUtil.ReadString(stream);
                // Names past the array's end are still read and thrown away so the stream stays in
                // step for the next part.
                if (i < GameForm.KirokuName.Length)
                {
                    GameForm.KirokuName[i] = name;
                }
            }
            ReadInts(stream, GameForm.KirokuSuzi);
            ReadInts(stream, GameForm.KirokuTouroku);
            GameForm.SysZyuminName = StreamUtil.ReadString(stream);
            int[] sys = new int[6];
            ReadInts(stream, sys);
            GameForm.SysZyuminFace = sys[0];
            GameForm.SysZyuminBody = sys[1];
            GameForm.SysZyuminKentikuPoint = sys[2];
            GameForm.SysZyuminJob = sys[3];
            GameForm.SysZyuminWalkItem = sys[4];
            GameForm.SysZyuminWalkLong = sys[5];
            ReadInts(stream, GameForm.SysZyuminHaveCar);
            ReadInts(stream, GameForm.SysZyuminPara);
            ReadInts(stream, GameForm.SysZyuminKizyunPara);
        }

        private static void WriteInts(ByteListOutputStream stream, int[] values)
        {
            // Writes a count prefix, then the values; for example, {5, 7} is written as 2, 5, 7.
            StreamUtil.WriteInt(stream, values.Length);
            foreach (int v in values)
            {
                StreamUtil.WriteInt(stream, v);
            }
        }

        // Reads a count and that many ints into values (extra ones are dropped).
        private static void ReadInts(InputStream stream, int[] values)
        {
            int n = StreamUtil.ReadInt(stream);
            for (int i = 0; i < n; i++)
            {
                int v = StreamUtil.ReadInt(stream);
                // Every stored value is read even when the array is shorter, keeping the stream
                // aligned; entries past the stored count keep their earlier values.
                if (i < values.Length)
                {
                    values[i] = v;
                }
            }
        }

        public void InitSystemSaveData()
        {
            // Resets only the copy in memory; the record keeps the old settings until SaveSystem
            // runs.
            sysSave_ = new Property(defSysP_, defSysI_, defSysL_, defSysS_, defSysB_);
            ReflectVolume();
        }

        private void ReflectVolume()
        {
            SoundPlayer player = SoundPlayer.GetInstance();
            // Levels 0 to 5 are scaled by 51 onto 0 to 255 (3 gives 153, 5 gives 255), and level 0
            // also mutes the channel; channel 0 is the BGM level and channel 1 the SE level.
            player.SetVolume(0, sysSave_.ints[2] * 51);
            player.SetMute(0, sysSave_.ints[2] == 0);
            player.SetVolume(1, sysSave_.ints[3] * 51);
            player.SetMute(1, sysSave_.ints[3] == 0);
            player.ReflectVolumeAndMute();
        }

        // ---- forms and keys ----

        public bool IsTopForm(FormBase form)
        {
            // Compares references, so only this very form instance counts.
            return FormManager.GetInstance().GetTopForm() == form;
        }

        // Pops the menu windows (SubForm menus) above the form under them.
        public bool RemoveAllMenuForms()
        {
            FormManager formMan = FormManager.GetInstance();
            // Never pops the last form, and stops at the first top form that is not a menu
            // SubForm; the result is always true.
            while (formMan.GetFormsNum() > 1)
            {
                SubForm top = formMan.GetTopForm() as SubForm;
                if (top == null || !top.IsMenu())
                {
                    break;
                }
                formMan.Pop();
            }
            return true;
        }

        // True when a soft key showing softLabels_[label] was pressed this frame.
        public bool IsPushSoftLabel(int label)
        {
            // label must be a valid index of softLabels_, otherwise the lookup throws.
            string text = softLabels_[label];
            FormBase top = FormManager.GetInstance().GetTopForm();
            if (text.Length == 0 || top == null)
            {
                return false;
            }
            Canvas canvas = Canvas.GetInstance();
            // Soft key 0 is key bit 1 << 21 and soft key 1 is bit 1 << 22, which the player maps
            // to "L" and "C". The label only counts when its own key is pulsed.
            return (text == top.GetSoftLabel(0) && canvas.CheckKeyPulse(1 << 21))
                || (text == top.GetSoftLabel(1) && canvas.CheckKeyPulse(1 << 22));
        }

        // ... or one of the keys in keys was pressed.
        public bool IsPushSoftLabel(int label, int keys)
        {
            // Any key in keys counts first, so the soft label check only runs when none of those
            // keys was pressed.
            return Canvas.GetInstance().CheckKeyPulse(keys) || IsPushSoftLabel(label);
        }

        // ---- sound ----

        public void PlayBgm(int index)
        {
            // An out-of-range index, a missing sound pack, or the track already recorded as
            // playing does nothing. bgm_ is left untouched, so the same call works again once the
            // pack is loaded.
            if (index == bgm_ || resSound_ == null || index < 0 || index >= BGM.Length)
            {
                return;
            }
            bgm_ = index;
            SoundPlayer.GetInstance().Play(resSound_.sound[BGM[index]]);
        }

        public void PlaySe(int index)
        {
            if (resSound_ != null && index >= 0 && index < resSound_.sound.Length)
            {
                SoundPlayer.GetInstance().Play(resSound_.sound[index]);
            }
        }

        // A jingle interrupts the music; the next PlayBgm starts it again.
        public void PlayJingle(int index)
        {
            PlaySe(index);
            // Clearing bgm_ makes the next PlayBgm start even the track that was playing before.
            bgm_ = -1;
        }

        // ---- helpers ----

        public static string CommaSeparate(long value)
        {
            return MyFormBase.Comma(value);
        }

        public static int Clamp(int value, int min, int max)
        {
            // The min check comes first, so when min > max any value below min gives min; for
            // example, Clamp(5, 10, 0) gives 10.
            return value < min ? min : (value > max ? max : value);
        }

        public static int ClampMin(int value, int min)
        {
            return value < min ? min : value;
        }

        public static bool IsJapaneseStyle()
        {
            // Every language other than English counts as Japanese style.
            return !Language.English();
        }

        public static bool IsLanguageThird()
        {
            string code = Language.GetLanguageCode();
            // Only these two exact codes are excluded, so any other code, including an empty one,
            // counts as third.
            return code != "ja-JP" && code != "en-US";
        }

        public static bool IsSC()
        {
            return Language.GetLanguageCode() == "zh-CN";
        }

        // The left and right x of cell index of count equal cells between left and right, gap apart.
        public int[] GetEvenlyDivisionArea(int left, int right, int count, int index, int gap)
        {
            // The gaps are taken out first, then the rest is split evenly. For example, left 0,
            // right 100, count 3, gap 5 gives cell (100 - 10) / 3 = 30, and index 2 gives {70,
            // 100}. A remainder from the integer division is left at the right, and count must be
            // at least 1.
            int cell = (right - left - gap * (count - 1)) / count;
            int x = left + index * (cell + gap);
            return new int[] { x, x + cell };
        }

        // ---- drawing ----

        public void DrawWindow(Graphics g, int width, int height, int type, string title)
        {
            GameForm.DrawWindow(g, width, height, type, title);
        }

        public void DrawBox(Graphics g, int left, int top, int right, int bottom)
        {
            GameForm.DrawBox(g, left, top, right, bottom);
        }

        // Draws frame of seb stretched to width w and height h (-1 = its own size).
        public void DrawSebScale(Graphics g, int x, int y, Seb seb, int frame, int w, int h)
        {
            // A Seb found in resComTouch_'s list is drawn with resComTouch_'s images; any other
            // Seb uses resCom_'s, so a frame is always drawn from the pack that owns the Seb.
            ResourceManager res = resComTouch_ != null && Array.IndexOf(resComTouch_.seb, seb) >= 0 ? resComTouch_ : resCom_;
            seb.DrawFrame(g, x, y, res.img, frame, w, h);
        }

        // ---- network (every URL is the settings' own; see Config) ----

        public byte[] CgiRegist(string id, string score)
        {
            // id and score go into the query exactly as given.
            byte[] data = Http.Connect(Config.URL_REGIST + "?id=" + id + "&score=" + score + "&ver=" + APPLI_VERSION, null, false);
            string[] lines = StringUtil.Split(java.lang.JString.New(data), "\n");
            // The reply counts as accepted only when it has at least two lines and the first line,
            // trimmed, is "OK". Otherwise an IOException is thrown; exceptions from Http.Connect
            // pass through unchanged.
            if (lines.Length < 2 || lines[0].Trim() != "OK")
            {
                throw new System.IO.IOException("registration refused");
            }
            return data;
        }

        public byte[] CgiGetScore(string id)
        {
            return Http.Connect(Config.URL_SCORE + "?id=" + id + "&ver=" + APPLI_VERSION, null, false);
        }

        public byte[] PhpDlFile2(string dir, string file)
        {
            return Http.Connect(Config.URL_DOWNLOAD + "?dir=" + dir + "&file=" + file, null, false);
        }

        public string GetHttpErrorText()
        {
            // Appends the last HTTP error code in brackets after the fixed message.
            return "通信に失敗しました。\n電波状態の良い所で\n再度起動してください。\n(" + Http.GetErrorCode() + ")";
        }

        // Forgets the downloaded resources so that the next start fetches them again.
        public void ResourceReDownload()
        {
            // Clears only bit 0 of the flags and writes record 0 straight away, so other flags
            // survive.
            sysSave_.ints[1] &= ~1;
            SaveSystem();
        }
    }
}
