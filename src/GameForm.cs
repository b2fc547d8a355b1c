/*
 * Declares part of the partial GameForm class, a form derived from MyFormBase, holding constants
 * for TMsgBox display kinds and the view origin along with a large set of fields, most of them
 * static. The static fields keep one set of values shared by every GameForm object and kept across
 * instances, while the instance fields such as the touch, build-drag and camera vectors belong to
 * each form. Construction runs the field initializers first, then the base constructor with
 * argument 2, then the body, which stores the AppData, Canvas and FormManager instances returned
 * by their GetInstance calls.
 */
namespace form {
	public partial class GameForm : MyFormBase {
		/// <summary>
		/// Public constant with the value 40; other code refers to it by this exact name, so
		/// renaming it means changing every reference.
		/// </summary>
		public const int PINCH_SACLE_PADDING = 40;

		/// <summary>
		/// Equals the default value of state_, so a newly built form reads as STATE_MAIN until some
		/// code assigns state_.
		/// </summary>
		public const int STATE_MAIN = 0;

		/**
		 * 『ゲーム』画面の初期位置 X 。
		 */
		public const int VIEW_X = 0;

		/**
		 * 『ゲーム』画面の初期位置 Y 。
		 */
		public const int VIEW_Y = 0;

		/**
		 * 共通コマンド(TMsgBox)：表示種類「大人買い」を表します。
		 */
		public const int FUKITYPE_TITLE_OTONAGAI = 0;

		/**
		 * 共通コマンド(TMsgBox)：表示種類「ボーナス」を表します。
		 */
		public const int FUKITYPE_TITLE_BONUS = 1;

		/**
		 * 共通コマンド(TMsgBox)：表示種類「マスター」を表します。
		 */
		public const int FUKITYPE_TITLE_MASTER = 2;

		/**
		 * 共通コマンド(TMsgBox)：表示種類「大当り」を表します。
		 */
		public const int FUKITYPE_TITLE_OOATARI = 3;

		/**
		 * 共通コマンド(TMsgBox)：表示種類「貯蓄(預金利息)」を表します。
		 */
		public const int FUKITYPE_TITLE_SAVINGS = 4;

		/**
		 * 共通コマンド(TMsgBox)：表示種類「決算」を表します。
		 */
		public const int FUKITYPE_TITLE_PROFIT = 5;

		/**
		 * 共通コマンド(TMsgBox)：表示種類「地価」を表します。
		 */
		public const int FUKITYPE_TITLE_LANDPRICE = 6;

		/**
		 * 共通コマンド(TMsgBox)：表示種類「専門外」を表します。
		 */
		public const int FUKITYPE_TITLE_SENMONGAI = 7;

		/**
		 * 共通コマンド(TMsgBox)：表示種類「移動」を表します。
		 */
		public const int FUKITYPE_TITLE_MOVE = 8;

		/**
		 * 共通コマンド(TMsgBox)：表示種類「価格」を表します。
		 */
		public const int FUKITYPE_TITLE_PRICE = 9;

		/// <summary>
		/// Takes the next value after FUKITYPE_TITLE_PRICE, so the title kinds run 0 through 10
		/// with no gaps.
		/// </summary>
		public const int FUKITYPE_TITLE_GOUKAU = 10;

		/**
		 * 共通コマンド(TMsgBox)：画面情報種類「貯蓄(預金利息)」を表します。
		 */
		private const int FUKITYPE_INFO_SAVINGS = 0;

		/**
		 * 共通コマンド(TMsgBox)：画面情報種類「決算」を表します。
		 */
		private const int FUKITYPE_INFO_PROFIT = 1;

		/// <summary>
		/// Instance fields, so each GameForm keeps its own pair; like every int field here without
		/// an initializer they start at 0.
		/// </summary>
		internal int TDownX;
		internal int TDownY;

		/// <summary>
		/// Static, yet every constructor call assigns it again, so it holds whatever
		/// AppData.GetInstance returned during the most recent construction and stays null until
		/// the first GameForm is built.
		/// </summary>
		private static main.AppData apdat_;
		/// <summary>
		/// Set in the constructor body, so it is still null while the MyFormBase constructor runs.
		/// </summary>
		private bririlin.unity.ui.Canvas canvas_;

		/// <summary>
		/// Also assigned only in the constructor body, after base(2) has returned.
		/// </summary>
		private FormManager formMan_;

		/// <summary>
		/// Static, so one scale value is shared across all GameForm objects, while pinchScaleValue_
		/// below is per instance.
		/// </summary>
		public static int scale_;
		public int pinchScaleValue_;

		/// <summary>
		/// Static and null until some code assigns it; resetOffscreen_ next to it starts false.
		/// </summary>
		public static bririlin.unity.graphics.Offscreen offGameScreen_;
		private static bool resetOffscreen_;
		/// <summary>
		/// Public build-drag flags and coordinates belonging to each instance; the bools start
		/// false and the ints 0 until assigned.
		/// </summary>
		public bool buildTrackX_;
		public bool buildTrachY_;
		public bool isBuildTrack_;
		public int buildDownX_;
		public int buildDownY_;
		public bool buildLock_;
		public int touchBuildDragFrame_;
		public bool touchSkip_;

		/// <summary>
		/// Static image shared by all forms and null until assigned.
		/// </summary>
		public static bririlin.unity.ui.Image imgComTouch_;
		public bool autoSave_;

		/// <summary>
		/// Left without an initializer, so it starts at 0, which equals STATE_MAIN.
		/// </summary>
		public int state_;

		/// <summary>
		/// Static random source, null until some code assigns it, so any use before then throws a
		/// NullReferenceException.
		/// </summary>
		internal static java.util.JRandom Rnd;
		/// <summary>
		/// The internal static fields from here on can be read and written by any code in the
		/// assembly, not only by GameForm, and every int among them starts at 0.
		/// </summary>
		internal static int AppliMode;
		internal static int ScratchpadKeyDown;
		internal static int ScratchChangeMode;
		internal static int PointingDeviceOn;
		internal static int DebugTime;
		internal static int DebugCount;
		internal static int DebugEmulator;
		internal static int DebugBackForm;
		internal static int DebugCode;
		internal static int DebugBodyIndex;
		internal static int DebugFaceIndex;
		internal static int DebugVisNumber;
		internal static int DebugVisSyurui;
		internal static int DebugHumanFire;
		internal static int DebugZougakuX;
		internal static int DebugZougaku2X;
		internal static int DebugBodyX;
		internal static int DebugBodyY;
		internal static int DebugFishX;
		internal static int DebugFishY;
		internal static int DebugHumanPataX;
		internal static int DebugHumanPataY;
		internal static int DebugZenkaiMS;
		internal static int DebugMSMode;
		internal static int DebugMSTime;
		internal static int DebugNedan;
		internal static int DebugNonPointer;
		internal static int BodyFaceMax;
		internal static int FukiMax;
		internal static int DebugObjec;
		internal static int DebugInt;

		internal static int PanelMode;
		internal static int KeyAnimeT;
		internal static int KeyAnimeMain;
		/// <summary>
		/// Public, unlike the internal key-animation fields around it, so code outside the assembly
		/// can also reach it.
		/// </summary>
		public static int KeyAnimeBird;
		internal static long Time1;
		internal static long Time2;
		internal static long Time3;
		internal static long Time4;
		internal static long Time5;
		internal static long Time6;
		/// <summary>
		/// Private instance fields placed among the statics; each form has its own dialog_ and
		/// menu_, both null until assigned.
		/// </summary>
		private SubForm dialog_;
		private SubForm menu_;
		internal static int ErrorTime;

		/// <summary>
		/// String statics such as this one start as null until assigned.
		/// </summary>
		internal static string KisyuName;
		internal static int SoundBGM;
		internal static int SetDrawWall;
		internal static int PointingDevicePower;
		internal static int SoundNextBGM;
		internal static int GameBGM;

		internal static int SysZyuminOn;
		internal static int SysZyuminFace;
		internal static int SysZyuminBody;
		internal static int SysZyuminKentikuPoint;
		internal static int SysZyuminJob;
		internal static int SysZyuminWalkItem;
		internal static int SysZyuminWalkLong;
		internal static int SysSpeedLockOff;

		internal static int PreLoadSlot;
		internal static int KirokuLoad;
		internal static int KidouKaisuu;
		internal static int KidouAnime;
		internal static int SaveNowLoad;
		internal static int SaveErr;
		internal static int ScrollTextTime;
		internal static int ScrollTextMode;
		internal static int ResourceVersion;

		internal static int GameSpeed;
		internal static int GameFrame;

		internal static int OffScreenMode;

		internal static int RefreshDay;
		internal static int RefreshShikin;
		internal static int RefreshTime;
		internal static int RefreshMain;

		internal static int HelpX;
		internal static int HelpBackForm;
		internal static int EventSuzi;
		internal static int EventSuzi2;
		internal static int EventMax;
		internal static int EventTextTime;
		internal static int EventNextGraph;
		internal static int EventNextShikin;
		internal static int EventNextShikinMode;
		internal static int EventNextLoad;
		internal static int EventActionMode;
		internal static int EventJumpPower;
		internal static int EventJumpY;
		internal static int EventStringCenter;
		internal static int EventGraphMode;
		internal static int EventAnimaIndex;
		internal static int EventTargetHuman;
		internal static int EventSuccess;
		internal static int EventAnime;
		internal static int EventAnimeMode;
		internal static int EventTime;
		internal static int EventChinpan;
		internal static int EventBomb;
		internal static int EventKentiku;
		internal static int EventZyumin;
		internal static int EventTaikai;
		internal static int EventDrawHuman;
		internal static int EventDrawBanzai;
		internal static int EventDrawHanabi;
		internal static int EventTownsNextGraph;

		internal static int NewsMax;

		internal static int TaikaiMax;
		internal static int TaikaiIndex;
		internal static int TaikaiCameraTime;
		internal static int TaikaiZikkoHuman;
		internal static int TaikaiZikkoStep;
		internal static int TaikaiZikkoTimeDay;
		internal static int TaikaiZikkoReport;
		internal static int TaikaiZikkoBillIndex;

		internal static int ItemDevNow;
		internal static int ItemDevMax;
		internal static int ItemDevIndex;
		internal static int ItemKoukaNow;
		internal static int ItemKoukaEnd;
		internal static int ItemKoukaFuki;
		internal static int ItemKigaeTimeDay;
		internal static int ItemKigaeFace;
		internal static int ItemKigaeBody;
		internal static int ItemMax;
		internal static int ItemIndex;
		internal static int ItemListMax;
		internal static int TikaListMax;

		internal static int BillMax;
		internal static int BillIndex;

		internal static int ObjecMax;
		internal static int ObjecRefresh;
		internal static int ObjecIndex;

		internal static int MenuListMax;

		internal static int ZaibatuKonkaiRank;
		internal static int ZaibatuKonkaiTikaNedan;

		internal static int TownIndex;
		internal static int TownScale;
		internal static int TownRocket;
		internal static int TownStart;
		internal static int TownDevItem;

		internal static int KenkyuKaitoriMax;
		internal static int KenkyuKaitoriNow;
		internal static int KenkyuKaitoriNedan;

		internal static int ZaibatuKenMax;
		internal static int ZaibatuClear;

		internal static int YatinKyonenMax;
		internal static int YatinMax;

		internal static int SenmonMode;
		internal static int MapListMax;

		internal static int GameSeason;
		internal static int YTemp;

		internal static int MapDrawFlag;

		/// <summary>
		/// Public statics, so code outside the assembly can also read and move these two values.
		/// </summary>
		public static int CameraX;
		public static int CameraY;
		internal static int CameraEndShot;

		internal static int PointX;
		internal static int PointY;
		internal static int PointerMode;
		internal static int PointerIndex;
		internal static int PointerTime;
		internal static int PointerZenkaiX;
		internal static int PointerZenkaiY;
		internal static int PointerTimeHuman;
		internal static int PointerInfoTime;
		internal static int PointerInfoOut;
		internal static int PointerInfoObjec;
		internal static int PointerInfoBill;

		internal static int HosokuTime;
		internal static int HosokuSX;
		internal static int HosokuSY;
		internal static int HosokuGX;
		internal static int HosokuGY;

		internal static int KenkyuIndex;
		internal static int KenkyuNow;

		internal static int KeikokuTime;
		internal static int KeikokuMode;

		internal static int JobChosenMax;

		internal static int SenmonListMax;
		internal static int SenmonMax;

		internal static int SyohinKakakuLow;
		internal static int SyohinKakakuMax;

		internal static int KentikuStep;
		internal static int KentikuHanten;
		internal static int KentikuX;
		internal static int KentikuY;
		internal static int KentikuX2;
		internal static int KentikuY2;
		internal static int KentikuIndex;
		internal static int KentikuMax;
		internal static int KenPlusMax;

		/// <summary>
		/// Starts as null until assigned.
		/// </summary>
		internal static string MessageText;
		internal static int MessageColor;
		internal static int MessageIcon;
		internal static int MessageAnime;

		internal static int BombTime;
		internal static int BombKatati;
		internal static int BombX;
		internal static int BombY;

		internal static int IzyuTime;

		internal static int JobIndex;
		internal static int JobMax;
		internal static int JobNextIndex;
		internal static int JobNextOK;
		internal static int JobNextDown;
		internal static int JobChangePer;
		internal static int JobChangeHiyou;
		internal static int JobListMax;

		internal static int ZyuminMax;
		internal static int ZyuminIndex;

		internal static int MeetListMax;
		internal static int MeetIndex;

		internal static int GyoretuIndex;

		internal static int HumanSceneMax;
		internal static int HumanIndex;

		internal static int PetMax;

		internal static int CarMax;

		internal static int TTakaOK;

		internal static int KeyFlag;
		internal static int KeyTime;
		internal static int KeyPointerPower;
		internal static int KeyCameraTime;
		internal static int KeyPress;
		internal static int KeyRunOK;
		internal static int KeyNext107;
		internal static int gy;
		/// <summary>
		/// Static font reference, null until assigned.
		/// </summary>
		internal static bririlin.unity.ui.Font font;
		internal static int GameStart;

		internal static int GamenInstall;
		internal static int GameDownload;

		internal static int NewGameSet;

		internal static int ImageSizeMax;
		internal static int ImageSizeTotal;

		internal static int DDCount;

		internal static int KaiwaMax;
		internal static int KaiwaTime;
		internal static int KaiwaPage;
		internal static int KaiwaGraph;
		internal static int KaiwaMoforiForm;
		internal static int KaiwaNextAction;
		internal static int KaiwaFaceG;
		internal static int KaiwaBodyG;
		internal static string KaiwaName;

		internal static int StatusX;
		internal static int StatusY;

		internal static int TListMax;
		internal static int ListMax;
		internal static int HumanListMax;
		internal static int ListHaveMax;
		/// <summary>
		/// Declared short, unlike the neighbouring int counts, so storing an int expression here
		/// needs an explicit cast.
		/// </summary>
		internal static short KentikuListMax;

		/// <summary>
		/// Static image references shared by all forms; each stays null until code assigns it.
		/// </summary>
		internal static bririlin.unity.ui.Image imgFence;
		internal static bririlin.unity.ui.Image imgFence2;
		internal static bririlin.unity.ui.Image imgFuki;
		internal static bririlin.unity.ui.Image imgFuki2_;
		internal static bririlin.unity.ui.Image imgGold_;
		internal static bririlin.unity.ui.Image imgFloorEdge;
		internal static bririlin.unity.ui.Image imgCursorNo;
		internal static bririlin.unity.ui.Image imgYorokobi;
		internal static bririlin.unity.ui.Image imgCloud;
		internal static bririlin.unity.ui.Image imgDestruct;
		internal static bririlin.unity.ui.Image imgDataIcon;
		internal static bririlin.unity.ui.Image imgBririlin;
		internal static bririlin.unity.ui.Image imgFire;
		/// <summary>
		/// Public, unlike the internal image fields around it.
		/// </summary>
		public static bririlin.unity.ui.Image imgMain;
		internal static bririlin.unity.ui.Image imgMatiokosi;
		internal static bririlin.unity.ui.Image imgKouzi;
		internal static bririlin.unity.ui.Image imgSeason;
		internal static bririlin.unity.ui.Image imgSeasonB;
		internal static bririlin.unity.ui.Image imgItem;
		internal static bririlin.unity.ui.Image imgNum;

		internal static int TitleMode;
		internal static int TitleMenu;
		internal static int TitleTime;
		internal static int TitleKuziraX;
		internal static int TitleShipX;

		internal static int ModeFormBack;
		internal static int MainForm;
		internal static int ModeForm;
		internal static int ModeFormZenkai;
		internal static int ZenkaiFormTime;
		internal static int RefreshMode;
		internal static int FormPageMax;
		internal static int FormPageNow;
		internal static int FormX;
		internal static int FormY;
		internal static int FormScrollMax;
		internal static int FormTime;
		internal static int FormTime2;
		internal static int FormUnload;

		internal static int MenuSubY;
		internal static int MenuSubTime;
		internal static int ModeMenu;
		internal static int ModeCaption;
		internal static int YesNoX;

		internal static int MainMode;
		internal static int MainTime;
		internal static int MessageTime;
		internal static int MessageMode;

		internal static string NetRank;
		internal static int NetTime;
		internal static int NetPage;
		internal static int NetMode;
		internal static int NetPageNow;
		internal static int NetPageNext;
		internal static int NetPageZibun;
		internal static int NetPageOnZibun;
		internal static int NetPageBackNow;
		internal static int NetPageBackNext;
		internal static int NetPageBackZibun;
		internal static int NetListMax;

		/// <summary>
		/// Private per-instance counter that starts at 0.
		/// </summary>
		private int frame_;
		internal bool touchDragCamera_;
		internal bool touchBuildDrag_;

		/// <summary>
		/// Instance fields kept alongside the static GameWidth and GameHeight; all four start at 0.
		/// </summary>
		private int oldGameWidth_;
		private int oldGameHeight_;
		internal static int GameWidth;
		internal static int GameHeight;

		internal int TDragOn;
		internal int TDragStart;
		internal int TDown;
		/// <summary>
		/// The initializer runs before the base constructor, so this array already exists while
		/// MyFormBase's constructor runs; it passes dimensions 4 and 4 to JTool.MakeArray.
		/// </summary>
		internal int[][] TDownPo = java.util.JTool.MakeArray<int[][]>(new int[] { 4, 4 });

		/// <summary>
		/// Per-instance int that starts at 0.
		/// </summary>
		internal int TRoadSkip;

		/// <summary>
		/// These initializers build fresh objects for each form before base(2) runs, so the fields
		/// are non-null from construction onward unless some code replaces them.
		/// </summary>
		internal bririlin.unity.m3d4.util3d.Vector3D touchCameraSpeed_ = new bririlin.unity.m3d4.util3d.Vector3D();
		internal bririlin.unity.m3d4.util3d.Vector3D touchCameraDecimal_ = new bririlin.unity.m3d4.util3d.Vector3D();
		internal bririlin.unity.util.FastVector touchCameraPoint_ = new bririlin.unity.util.FastVector();

		/// <summary>
		/// A two-element array allocated once per instance; any code that writes into it reuses the
		/// same storage on every call instead of allocating.
		/// </summary>
		private int[] getScaleRange_tmp = new int[2];
		/// <summary>
		/// Starts at -1, unlike the other int fields here that start at 0.
		/// </summary>
		public int select_ = -1;

		/// <summary>
		/// The base constructor receives 2 and runs before this body, so during it canvas_ and
		/// formMan_ are null and apdat_ holds either null or the value from an earlier
		/// construction.
		/// </summary>
		public GameForm() : base(2) {
			// Overwrites the static field on each construction, so every GameForm shares the
			// latest result.
			apdat_ = main.AppData.GetInstance();
			// These two are instance fields, so each form stores its own references, taken from
			// the GetInstance calls made during its construction.
			canvas_ = bririlin.unity.ui.Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
		}
	}
}
