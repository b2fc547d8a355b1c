/*
 * Declares GameForm's static data: array capacities, screen and debug settings, art images, values
 * kept across games, lookup tables, and parallel arrays for buildings, map objects, walkers,
 * meetings, parades, birds and clouds, where one index across a group's arrays describes one slot.
 * NewGamePara calls InitTables, then resets the scalars and allocates the map, bill, object,
 * walker, meeting, parade, bird and cloud arrays afresh at fixed capacities, filling "none"
 * indexes with -1. The images and cross-game values are left as they were. SeadonChange derives
 * GameSeason from TimeDay and hands it to EventGChange, and the helpers at the end build the
 * jagged and pre-filled arrays.
 */
using bririlin.unity.ui;

namespace form
{
    public partial class GameForm
    {
        // Capacities of the game-state arrays (the *Max counters are the high-water marks inside them).
        private const int BILL_CAP = 400;
        /// <summary>
        /// Both object fukidasi grid shapes are OBJEC_CAP rows of FUKI_CAP, so each grid holds 1500
        /// × 5 = 7500 entries.
        /// </summary>
        private const int OBJEC_CAP = 1500;
        private const int HUMAN_CAP = 120;
        /// <summary>
        /// NewGamePara allocates the map grids at 48 × 48 but sets MapMaxX and MapMaxY to 30,
        /// leaving room beyond the starting 30 × 30.
        /// </summary>
        private const int MAP_CAP = 48;
        private const int BIRD_CAP = 6;
        private const int CLOUD_CAP = 6;
        private const int MEET_CAP = 20;
        private const int MEET_HUMAN_CAP = 10;
        /// <summary>
        /// Each of the ten parade slots holds up to GYORETU_HUMAN_CAP members in its GyoretuAnime,
        /// GyoretuHuman, GyoretuX, GyoretuY and GyoretuVisible rows.
        /// </summary>
        private const int GYORETU_CAP = 10;
        private const int GYORETU_HUMAN_CAP = 10;
        /// <summary>
        /// News title, body, day and mode arrays all share this length, so one index is one news
        /// entry across the four.
        /// </summary>
        private const int NEWS_CAP = 31;
        private const int EVENT_CAP = 30;
        /// <summary>
        /// Every walker keeps up to 64 path points, split into HumanPX and HumanPY at the same
        /// index.
        /// </summary>
        private const int PATH_CAP = 64;
        private const int FUKI_CAP = 5;
        /// <summary>
        /// Sample count per walker in HumanAverageX/Y and per bird in BirdAverageX/Y.
        /// </summary>
        private const int AVERAGE_CAP = 8;
        /// <summary>
        /// List and TList share this length; TikaList is sized by BILL_CAP, which is also 400.
        /// </summary>
        private const int LIST_CAP = 400;

        // Screen, modes, debug.
        internal static int VIEW_W = 240;
        internal static int VIEW_H = 400;
        internal static int DisplayX = 240;
        internal static int DisplayY = 400;
        internal static int DRAWMONEY_MODE_NORMAL = 0;
        internal static int DRAWMONEY_MODE_PLUS = 1;
        internal static int DRAWMONEY_MODE_CENTER = 2;
        internal static int errorFunc_;
        /// <summary>
        /// One row of two ints, all zero at class load.
        /// </summary>
        internal static int[][] softLabels_ = new int[][] { new int[2] };
        internal static string SoftLabelTemp1 = string.Empty;
        internal static string SoftLabelTemp2 = string.Empty;
        internal static int DebugFuki_, DebugHumanAlpha, DebugHumanDirec, DebugScrollBar, DebugStatusY;
        internal static int[] DebugMode = new int[3];
        internal static int[] DM_On = new int[2];
        internal static int[] KeyDown = new int[6];
        /// <summary>
        /// Two volume settings, each starting at 3.
        /// </summary>
        internal static int[] SoundVolume = new int[] { 3, 3 };
        internal static int GameInstall;

        // Art-pack image counts and the images BootForm.Load() assigns (allocated once; NewGamePara keeps them).
        internal static int DDAnimalMax = 4;
        internal static int DDBirdMax = 3;
        internal static int DDBillMax = 100;
        internal static int DDBodyMax = 24;
        internal static int DDBodyOpMax = 10;
        internal static int DDEffectMax = 3;
        internal static int DDFaceMax = 48;
        /// <summary>
        /// ImgAt in the drawing code returns null when an index falls outside these fixed lengths,
        /// and Blit then draws nothing, so an index past the end shows as a blank rather than an
        /// exception.
        /// </summary>
        internal static Image[] imgAnimal = new Image[4];
        internal static Image[] imgBird = new Image[3];
        internal static Image[] imgBill = new Image[100];
        internal static Image[] imgBody = new Image[24];
        internal static Image[] imgBodyOp = new Image[10];
        internal static Image[] imgEffect = new Image[3];
        internal static Image[] imgEvent = new Image[1];
        internal static Image[] imgFace = new Image[2];
        internal static Image[] imgInterface = new Image[7];
        internal static Image[] imgRoad = new Image[6];

        // Time: TimeDay counts weeks (4 a month, 48 a year); YTime 0-21 inside the week.
        internal static int TimeDay, YTime;
        internal static int TaikenEnd = 95;
        internal static int GameEnd = 960;

        // Kept across games (AppData.LoadSystem/SaveSystem read and write them).
        internal static int[] ZyuminGraphList = new int[23];
        /// <summary>
        /// One rank per resident graphic: 23 entries, lining up with ZyuminGraphList's 23 slots.
        /// </summary>
        internal static int[] ZyuminRank = new int[] { 0, 1, 2, 3, 4, 5, 1, 2, 3, 4, 5, 1, 2, 3, 4, 5, 6, 1, 2, 3, 4, 5, 1 };
        /// <summary>
        /// Five record slots, read in parallel with KirokuSuzi and KirokuTouroku at the same index;
        /// names start as empty strings rather than null.
        /// </summary>
        internal static string[] KirokuName = new string[] { "", "", "", "", "" };
        internal static int[] KirokuSuzi = new int[5];
        internal static int[] KirokuTouroku = new int[5];
        internal static string SysZyuminName = string.Empty;
        internal static int[] SysZyuminHaveCar = new int[15];
        internal static int[] SysZyuminPara = new int[4];
        internal static int[] SysZyuminKizyunPara = new int[4];
        /// <summary>
        /// Four save slots; SlotName, SlotTimeDay and SlotSaveVersion describe one slot per index.
        /// </summary>
        internal static string[] SlotName = new string[] { "", "", "", "" };
        internal static int[] SlotTimeDay = new int[4];
        internal static int[] SlotSaveVersion = new int[4];

        // Fixed tables (GameFormTables.cs fills them).
        internal static string[] SeasonName, ScaleName, SeikakuName, AisyoName, KenkyuName, MenuName, MapName, MapMemo, FukiText;
        internal static int[] sintbl, costbl, WalkAnime, SerchAroundX, SerchAroundY, AroundX, AroundY;
        internal static int[] TakasaCY, TakasaWY, TakasaZY, TakasaMy3CX, TakasaMy3CY, TakasaMy3WY, TakasaMy3ZY;
        internal static int[][] MTakasaBox, TEv;
        internal static int[] BodySeibetu, BodySyurui;
        internal static int HumanRange, HumanWidthDistan, HumanMem;

        // Buildings (index = kentiku kind; KentikuPoint[i] its fixed id, KentikuPointIndex[id] back).
        internal static string[] KentikuName;
        internal static int[] KentikuPoint, KentikuGraph, KentikuHX, KentikuHY, KentikuZX, KentikuZY, KentikuSY, KentikuKatati;
        internal static short[] KentikuPointIndex;
        internal static int[] KentikuFormX, KentikuAisyo, KentikuKoumoku, KentikuKouziTime, KentikuNukemiti, KentikuHiyou;
        internal static long[] KentikuIzihi;
        internal static int[][] KentikuHanbai, KentikuShort, KentikuLvUpRaikyaku;
        internal static int[][][] KentikuSeikaku, KentikuKenkyu;
        internal static int KentikuMem, KentikuMaxKenkyu;
        internal static int[] KenPlusPoint, KenPlusX, KenPlusY, KenPlusCX, KenPlusCY, KenPlusWX, KenPlusWY, KenPlusSY;
        internal static int[] KentikuEnabled, KentikuBillMax, KentikuLevel, KentikuHuman, KentikuItemMax, KentikuRieki, KentikuShihon;
        internal static int[] KentikuTimeKenkyu, KentikuHakkenNew, KentikuHakkutuNew, KentikuUpHanbai;
        internal static short[] KentikuNumber, KentikuList;
        internal static int[][] KentikuUpKenkyu, KentikuUpSeikaku;

        // Specialty districts (専門街).
        internal static string[] SenmonName;
        internal static int[] SenmonPoint, SenmonIndexPoint, SenmonUpMap, SenmonUpKakaku;
        internal static int[][] SenmonKentikuP;
        internal static int SenmonMem;
        internal static int[] SenmonEnabled, SenmonHakkenNew, SenmonPointList, SenmonList;

        // Jobs.
        internal static string[] JobName;
        internal static int[] JobPoint, JobIndexPoint, JobKyuyo;
        internal static int[][] JobByte, JobMasterKenkyu;
        internal static int JobMem;
        internal static int[] JobEnabled, JobHakkenNew, JobSkill, JobPointMax, JobMasterHuman, JobList;
        internal static short[] JobBill;

        // Items.
        internal static string[] ItemName, ItemMemo;
        internal static int[] ItemPoint, ItemIndexPoint, ItemUser, ItemGraph, ItemLevel;
        internal static int[][] ItemKenkyuP;
        internal static sbyte[] ItemEnabled;
        internal static int[] ItemHave, ItemHakkenNew, ItemList;

        // Research points.
        internal static int[] KenkyuPoint, KenkyuPointMax, KenkyuPointUp;
        internal static int[][][] BalanceKenkyuPlus;

        // Town revivals (町おこし).
        internal static string[] TaikaiName, TaikaiMemo, TaikaiMemo2;
        internal static int[] TaikaiPoint, TaikaiPointIndex, TaikaiFace, TaikaiBody;
        internal static int[][] TaikaiKenkyu, TaikaiTokuten;
        internal static int[] TaikaiEnabled, TaikaiHakkenNew, TaikaiKako;
        internal static int TaikaiZikkoIndex;

        // Pets and vehicles.
        internal static string[] PetName, CarName;
        internal static int[] PetGraph, PetPoint, CarPoint, CarIndexPoint, CarSpeed;
        internal static int[][] PetSeikaku;

        // Residents (Zyumin = the town's people by id; Human = those walking the map).
        internal static string[] ZyuminName;
        internal static short[] ZyuminFace, ZyuminBody;
        internal static int[] ZyuminSeibetu, ZyuminPoint, ZyuminPointIndex, ZyuminWalkLong;
        internal static sbyte[] ZyuminEnabled, ZyuminHuman, ZyuminJobIndex;
        internal static int[][] ZyuminParaMoto, ZyuminParaNow_;
        internal static int ZyuminNewPara, ZyuminNewPoint;

        // Menus and lists.
        internal static int[] MenuList, MenuTime, MenuZenkaiY;
        /// <summary>
        /// List and TList are LIST_CAP long, HumanList HUMAN_CAP and TikaList BILL_CAP once
        /// NewGamePara runs; until then all are null.
        /// </summary>
        internal static int[] List, TList, HumanList, TikaList, ListHaveIndex, ListHaveMode, MawariList, KaishaPMawari;
        /// <summary>
        /// MeetList gets ten entries per walker slot, 1200 in all.
        /// </summary>
        internal static short[] MeetList;

        // Game state.
        internal static int SaveVersion, SaveSlot, Shikin;
        internal static string ZaibatuName;
        internal static int ZaibatuTikaRank, ZaibatuZenkaiTikaRank, ZaibatuZenkaiTikaNedan;
        /// <summary>
        /// TownKakoKokudaka and TownKakoUriage get 15 entries each, ClearPoint 9, and the other
        /// three 4.
        /// </summary>
        internal static int[] TownPlusPara, TownKakoKokudaka, TownKakoUriage, ClearPoint, KaitoriKati, KaitoriPoint;
        internal static int[][][] SyusiList;
        internal static int CameraShot, CameraZenkaiX, CameraZenkaiY, PointerBill, PointerObjec, PointerX, PointerY, NextKensakuLong;
        internal static int[] HelpTalk, NewsTalk, EventCall, EventMode, EventTemp, EventTemp2, EventGraphAnime;
        internal static string EventCaption, EventTownsNextKaiwa, KaiwaNextEvent;
        internal static int EventGraphic, EventYesNo, KaiwaNextNews;
        internal static string[] KaiwaLine, NewsTitle, NewsHonbun;
        internal static int[] NewsDay;
        internal static sbyte[] NewsMode;
        internal static int[] IzyuList;
        internal static int IzyuMax, IzyuNow;
        internal static int[] TitleBakuhaTime, TitleHumanAnime, TitleHumanCX, TitleHumanJumpY;
        internal static int[][] TTakasa;

        // Bills (buildings on the map).
        internal static int[] BillEnabled, BillBonus, BillInNow, BillItemKaisu, BillKouzi, BillMeet, BillRaikyaku, BillRieki;
        internal static int[] BillTime, BillTimeDay, BillUriage, BillPlusObjecMax;
        internal static short[] BillGraph, BillHuman, BillNedan, BillObjec, BillPointX, BillPointY, BillWaitMax, BillZenkaiKokudaka;
        internal static sbyte[] BillInMax;
        internal static string[] BillName;
        internal static short[][] BillPlusObjec, KaishaPList;
        internal static sbyte[][] BillSenmon;
        internal static int[] KaishaPListMax;

        // Objects (everything drawn on the map).
        internal static sbyte[] ObjecHanten;
        internal static short[] ObjecHuman, ObjecUpDown;
        internal static int[] ObjecTakasa;
        internal static int[][] ObjecFukidasiTime, ObjecFukidasiNow, ObjecFukidasiPlus;
        internal static short[][] ObjecFukidasiIndex, ObjecFukidasiEndTime;

        // Humans.
        internal static int HumanMax;
        /// <summary>
        /// HumanGoMeet, HumanHavePet, HumanNarabuIndex and HumanNextBill start at -1; the other int
        /// arrays on these lines start at 0.
        /// </summary>
        internal static int[] HumanEnabled, HumanActionMode, HumanActionTime, HumanAnime, HumanBillData, HumanBillMax, HumanBillMode;
        internal static int[] HumanBillWaitCount, HumanBonus, HumanCarCount, HumanCarIndex, HumanCarYoyaku, HumanChangeTime, HumanChokin;
        internal static int[] HumanGoMeet, HumanGoTime, HumanHavePet, HumanJobChange, HumanKigae, HumanLastPX, HumanLastPY, HumanMeetHost;
        internal static int[] HumanMeetWait, HumanMode, HumanMountX, HumanMountY, HumanMountZY, HumanNarabuIndex, HumanNarabuLock;
        internal static int[] HumanNarabuNon, HumanNextBill, HumanNextFuki, HumanPet, HumanPMax, HumanPNow, HumanRoadCancel, HumanStop;
        internal static int[] HumanTanka, HumanTempAnime, HumanTime, HumanWalkLong, HumanWalkPItem, HumanX, HumanY, HumanZX, HumanZY;
        /// <summary>
        /// HumanBill, HumanHome and HumanObjec start at -1, as does HumanGyoretu among the sbyte
        /// arrays.
        /// </summary>
        internal static short[] HumanBill, HumanDegree, HumanFace_, HumanGoalLong, HumanHome, HumanMountAnime, HumanObjec;
        internal static short[] HumanZenkaiPointX, HumanZenkaiPointY, HumanZyumin;
        internal static sbyte[] HumanGraph, HumanGyoretu, HumanNarabuDirec;
        internal static sbyte[][] HumanByte;
        internal static int[][] HumanAverageX, HumanAverageY, HumanHaveCar, HumanPX, HumanPY, HumanRireki;

        // Meetings and parades.
        internal static int[] MeetEnabled, MeetBill, MeetFirstTime, MeetHumanMax, MeetHumanNow, MeetMode, MeetNextKigae, MeetTime;
        internal static int[][] MeetHumanMaxList, MeetHumanNowList;
        internal static sbyte[] GyoretuEnabled, GyoretuMax;
        internal static short[] GyoretuRyoko;
        internal static short[][] GyoretuAnime, GyoretuHuman, GyoretuX, GyoretuY;
        internal static sbyte[][] GyoretuVisible;

        // Birds and clouds.
        internal static int BirdMax;
        internal static int[] BirdEnabled, BirdDegree, BirdGraph, BirdMode, BirdObjec, BirdPX, BirdPY, BirdSpeed, BirdTime, BirdX, BirdY;
        internal static short[][] BirdAverageX, BirdAverageY;
        /// <summary>
        /// NewGamePara seeds the cloud arrays to spread-out values, not zeros.
        /// </summary>
        internal static int[] CloudX, CloudY, CloudMode, CloudRain, CloudTakasaY;

        // Boot: the tables, then every game-state array allocated and reset to a fresh game.
        internal static void NewGamePara()
        {
            // Must come first: the allocations below take their lengths from MenuName.Length,
            // KentikuMem, JobMax, ItemMax, SenmonMax, KentikuMax and CarMax, and a MenuName still
            // null would throw at MenuZenkaiY.
            InitTables();

            SaveVersion = 105;
            SaveSlot = 0;
            ZaibatuName = "ベンチャー";
            TimeDay = 0;
            YTime = 0;
            YTemp = 0;
            GameSeason = 0;
            Shikin = 0;
            SetDrawWall = 0;
            GameSpeed = 0;
            TownIndex = 0;
            TownScale = 0;
            TownRocket = 0;
            TownStart = 0;
            ZaibatuTikaRank = 999;
            ZaibatuZenkaiTikaRank = 999;
            ZaibatuZenkaiTikaNedan = 0;
            ZaibatuKenMax = 0;
            ZaibatuClear = 0;
            YatinKyonenMax = 0;
            YatinMax = 0;
            CameraShot = 0;
            CameraX = 0;
            CameraY = 0;
            CameraZenkaiX = 0;
            CameraZenkaiY = 0;
            PointX = 0;
            PointY = 0;
            PointerX = 0;
            PointerY = 0;
            PointerMode = 0;
            PointerIndex = 0;
            // -1 rather than 0, since 0 is a valid slot index in the bill and object arrays.
            PointerBill = -1;
            PointerObjec = -1;
            NextKensakuLong = 0;
            KenkyuIndex = 0;
            KenkyuNow = 0;
            JobChosenMax = 0;
            ItemDevNow = 0;
            ItemDevMax = 0;
            ItemDevIndex = 0;
            // Starts at -1, below TimeDay's reset value of 0.
            ItemKigaeTimeDay = -1;
            ItemKigaeFace = 0;
            ItemKigaeBody = 0;
            SysZyuminOn = 0;
            ZyuminNewPara = 80;
            ZyuminNewPoint = 0;
            ZyuminIndex = 0;

            // Fresh arrays replace any from an earlier game, so references held to the old arrays
            // stop seeing game state after this.
            TownPlusPara = new int[4];
            TownKakoKokudaka = new int[15];
            TownKakoUriage = new int[15];
            ClearPoint = new int[9];
            KaitoriKati = new int[4];
            KaitoriPoint = new int[4];
            KenkyuPoint = new int[4];
            // Four research tracks, each capped at 50, with its point counter starting at 0.
            KenkyuPointMax = new int[] { 50, 50, 50, 50 };
            KenkyuPointUp = new int[4];
            // 10 × 5 × 4 = 200 zeroed ints; SyusiList below is 7 × 2 × 3 = 42.
            BalanceKenkyuPlus = Ints3(10, 5, 4);
            SyusiList = Ints3(7, 2, 3);

            HelpTalk = new int[20];
            NewsTalk = new int[150];
            // EventCall has 80 entries, while EventMode, EventTemp and EventTemp2 share EVENT_CAP
            // (30) and are reset together with EventMax = 0.
            EventCall = new int[80];
            EventMax = 0;
            EventMode = new int[EVENT_CAP];
            EventTemp = new int[EVENT_CAP];
            EventTemp2 = new int[EVENT_CAP];
            EventGraphAnime = new int[4];
            EventCaption = string.Empty;
            EventTownsNextKaiwa = string.Empty;
            KaiwaNextEvent = string.Empty;
            EventGraphic = 0;
            // EventYesNo and KaiwaNextNews start at -1, unlike the 0 given to EventGraphic.
            EventYesNo = -1;
            KaiwaNextNews = -1;
            // KaiwaLine's 80 entries start null, unlike the caption strings set to empty.
            KaiwaLine = new string[80];
            NewsMax = 0;
            // News resets to 31 empty slots (titles and bodies null), with NewsMax back to 0.
            NewsTitle = new string[NEWS_CAP];
            NewsHonbun = new string[NEWS_CAP];
            NewsDay = new int[NEWS_CAP];
            NewsMode = new sbyte[NEWS_CAP];
            IzyuList = new int[48];
            IzyuMax = 0;
            IzyuNow = 0;
            IzyuTime = 0;
            // Single-entry arrays for the title animation.
            TitleBakuhaTime = new int[1];
            TitleHumanAnime = new int[1];
            TitleHumanCX = new int[1];
            TitleHumanJumpY = new int[1];

            MenuListMax = 0;
            MenuList = new int[8];
            MenuTime = new int[2];
            // One entry per menu name.
            MenuZenkaiY = new int[MenuName.Length];
            List = new int[LIST_CAP];
            TList = new int[LIST_CAP];
            HumanList = new int[HUMAN_CAP];
            TikaList = new int[BILL_CAP];
            ListHaveIndex = new int[64];
            ListHaveMode = new int[64];
            MawariList = new int[12];
            // One entry per building kind, KentikuMem in all.
            KaishaPMawari = new int[KentikuMem];
            // Ten per walker slot: 120 × 10 = 1200.
            MeetList = new short[HUMAN_CAP * 10];
            // Each list is as long as its table count; a count of 0 gives an empty array rather
            // than null.
            JobList = new int[JobMax];
            ItemList = new int[ItemMax];
            SenmonList = new int[SenmonMax];
            KentikuList = new short[KentikuMax];

            // -1 for the run index, walker and bill; step, day and report start at 0.
            TaikaiZikkoIndex = -1;
            TaikaiZikkoHuman = -1;
            TaikaiZikkoStep = 0;
            TaikaiZikkoTimeDay = 0;
            TaikaiZikkoReport = 0;
            TaikaiZikkoBillIndex = -1;

            MapMaxX = 30;
            MapMaxY = 30;
            MapIndex = Sbytes2(MAP_CAP, MAP_CAP);
            MapTakasa = Sbytes2(MAP_CAP, MAP_CAP);
            MapData = new short[MAP_CAP][];
            TTakasa = new int[MAP_CAP][];
            // Only MapData and TTakasa need rows built here, 48 entries each; MapIndex and
            // MapTakasa got theirs from Sbytes2.
            for (var i = 0; i < MAP_CAP; i++)
            {
                MapData[i] = new short[MAP_CAP];
                TTakasa[i] = new int[MAP_CAP];
            }

            BillMax = 0;
            BillIndex = 0;
            BillEnabled = new int[BILL_CAP];
            BillBonus = new int[BILL_CAP];
            BillInNow = new int[BILL_CAP];
            BillItemKaisu = new int[BILL_CAP];
            BillKouzi = new int[BILL_CAP];
            BillMeet = new int[BILL_CAP];
            BillRaikyaku = new int[BILL_CAP];
            BillRieki = new int[BILL_CAP];
            BillTime = new int[BILL_CAP];
            BillTimeDay = new int[BILL_CAP];
            BillUriage = new int[BILL_CAP];
            BillPlusObjecMax = new int[BILL_CAP];
            BillGraph = new short[BILL_CAP];
            BillHuman = ShortsOf(BILL_CAP, -1);
            BillNedan = new short[BILL_CAP];
            BillObjec = new short[BILL_CAP];
            BillPointX = new short[BILL_CAP];
            BillPointY = new short[BILL_CAP];
            BillWaitMax = new short[BILL_CAP];
            BillZenkaiKokudaka = new short[BILL_CAP];
            BillKentiku = new short[BILL_CAP];
            BillInMax = new sbyte[BILL_CAP];
            BillName = new string[BILL_CAP];
            BillPlusObjec = new short[BILL_CAP][];
            BillSenmon = new sbyte[BILL_CAP][];
            // BillName gets empty strings, not null; each bill gets four BillPlusObjec entries and
            // one BillSenmon entry per specialty district (SenmonMax).
            for (var i = 0; i < BILL_CAP; i++)
            {
                BillName[i] = string.Empty;
                BillPlusObjec[i] = new short[4];
                BillSenmon[i] = new sbyte[SenmonMax];
            }
            // One row per building kind, each BILL_CAP (400) long, so a row has room for every
            // bill slot.
            KaishaPListMax = new int[KentikuMem];
            KaishaPList = new short[KentikuMem][];
            for (var i = 0; i < KentikuMem; i++)
            {
                KaishaPList[i] = new short[BILL_CAP];
            }

            ObjecMax = 0;
            ObjecIndex = 0;
            ObjecRefresh = 1;
            ObjecEnabled = new sbyte[OBJEC_CAP];
            ObjecSyurui = new sbyte[OBJEC_CAP];
            ObjecVisible = new sbyte[OBJEC_CAP];
            ObjecHanten = new sbyte[OBJEC_CAP];
            ObjecKentiku = new short[OBJEC_CAP];
            ObjecBill = new short[OBJEC_CAP];
            ObjecHuman = new short[OBJEC_CAP];
            ObjecUpDown = new short[OBJEC_CAP];
            ObjecCX = new short[OBJEC_CAP];
            ObjecCY = new short[OBJEC_CAP];
            ObjecTX = new short[OBJEC_CAP];
            ObjecTY = new short[OBJEC_CAP];
            ObjecWX = new short[OBJEC_CAP];
            ObjecWY = new short[OBJEC_CAP];
            ObjecSY = new short[OBJEC_CAP];
            ObjecX = new int[OBJEC_CAP];
            ObjecY = new int[OBJEC_CAP];
            ObjecTakasa = new int[OBJEC_CAP];
            // Three int fukidasi grids come from Ints2 and two short ones from the loop below,
            // each 1500 rows of 5.
            ObjecFukidasiTime = Ints2(OBJEC_CAP, FUKI_CAP);
            ObjecFukidasiNow = Ints2(OBJEC_CAP, FUKI_CAP);
            ObjecFukidasiPlus = Ints2(OBJEC_CAP, FUKI_CAP);
            ObjecFukidasiIndex = new short[OBJEC_CAP][];
            ObjecFukidasiEndTime = new short[OBJEC_CAP][];
            for (var i = 0; i < OBJEC_CAP; i++)
            {
                ObjecFukidasiIndex[i] = new short[FUKI_CAP];
                ObjecFukidasiEndTime[i] = new short[FUKI_CAP];
            }

            HumanMax = 0;
            HumanIndex = 0;
            HumanEnabled = new int[HUMAN_CAP];
            HumanActionMode = new int[HUMAN_CAP];
            HumanActionTime = new int[HUMAN_CAP];
            HumanAnime = new int[HUMAN_CAP];
            HumanBillData = new int[HUMAN_CAP];
            HumanBillMax = new int[HUMAN_CAP];
            HumanBillMode = new int[HUMAN_CAP];
            HumanBillWaitCount = new int[HUMAN_CAP];
            HumanBonus = new int[HUMAN_CAP];
            HumanCarCount = new int[HUMAN_CAP];
            HumanCarIndex = new int[HUMAN_CAP];
            HumanCarYoyaku = new int[HUMAN_CAP];
            HumanChangeTime = new int[HUMAN_CAP];
            HumanChokin = new int[HUMAN_CAP];
            HumanGoMeet = IntsOf(HUMAN_CAP, -1);
            HumanGoTime = new int[HUMAN_CAP];
            HumanHavePet = IntsOf(HUMAN_CAP, -1);
            HumanJobChange = new int[HUMAN_CAP];
            HumanKigae = new int[HUMAN_CAP];
            HumanLastPX = new int[HUMAN_CAP];
            HumanLastPY = new int[HUMAN_CAP];
            HumanMeetHost = new int[HUMAN_CAP];
            HumanMeetWait = new int[HUMAN_CAP];
            HumanMode = new int[HUMAN_CAP];
            HumanMountX = new int[HUMAN_CAP];
            HumanMountY = new int[HUMAN_CAP];
            HumanMountZY = new int[HUMAN_CAP];
            HumanNarabuIndex = IntsOf(HUMAN_CAP, -1);
            HumanNarabuLock = new int[HUMAN_CAP];
            HumanNarabuNon = new int[HUMAN_CAP];
            HumanNextBill = IntsOf(HUMAN_CAP, -1);
            HumanNextFuki = new int[HUMAN_CAP];
            HumanPet = new int[HUMAN_CAP];
            HumanPMax = new int[HUMAN_CAP];
            HumanPNow = new int[HUMAN_CAP];
            HumanRoadCancel = new int[HUMAN_CAP];
            HumanStop = new int[HUMAN_CAP];
            HumanTanka = new int[HUMAN_CAP];
            HumanTempAnime = new int[HUMAN_CAP];
            HumanTime = new int[HUMAN_CAP];
            HumanWalkLong = new int[HUMAN_CAP];
            HumanWalkPItem = new int[HUMAN_CAP];
            HumanX = new int[HUMAN_CAP];
            HumanY = new int[HUMAN_CAP];
            HumanZX = new int[HUMAN_CAP];
            HumanZY = new int[HUMAN_CAP];
            HumanBill = ShortsOf(HUMAN_CAP, -1);
            HumanDegree = new short[HUMAN_CAP];
            HumanFace_ = new short[HUMAN_CAP];
            HumanGoalLong = new short[HUMAN_CAP];
            HumanHome = ShortsOf(HUMAN_CAP, -1);
            HumanMountAnime = new short[HUMAN_CAP];
            HumanObjec = ShortsOf(HUMAN_CAP, -1);
            HumanZenkaiPointX = new short[HUMAN_CAP];
            HumanZenkaiPointY = new short[HUMAN_CAP];
            HumanZyumin = new short[HUMAN_CAP];
            HumanGraph = new sbyte[HUMAN_CAP];
            HumanGyoretu = new sbyte[HUMAN_CAP];
            HumanNarabuDirec = new sbyte[HUMAN_CAP];
            HumanByte = new sbyte[HUMAN_CAP][];
            // HumanGyoretu is set to -1 here, and each walker gets a 10-entry HumanByte row.
            for (var i = 0; i < HUMAN_CAP; i++)
            {
                HumanGyoretu[i] = -1;
                HumanByte[i] = new sbyte[10];
            }
            HumanAverageX = Ints2(HUMAN_CAP, AVERAGE_CAP);
            HumanAverageY = Ints2(HUMAN_CAP, AVERAGE_CAP);
            // One entry per vehicle kind (CarMax) for each walker slot.
            HumanHaveCar = Ints2(HUMAN_CAP, CarMax);
            // 120 walkers × 64 path points on each axis.
            HumanPX = Ints2(HUMAN_CAP, PATH_CAP);
            HumanPY = Ints2(HUMAN_CAP, PATH_CAP);
            // Two HumanRireki entries per walker.
            HumanRireki = Ints2(HUMAN_CAP, 2);

            MeetListMax = 0;
            MeetIndex = 0;
            MeetEnabled = new int[MEET_CAP];
            // MeetBill is the only meeting array starting at -1.
            MeetBill = IntsOf(MEET_CAP, -1);
            MeetFirstTime = new int[MEET_CAP];
            MeetHumanMax = new int[MEET_CAP];
            MeetHumanNow = new int[MEET_CAP];
            MeetMode = new int[MEET_CAP];
            MeetNextKigae = new int[MEET_CAP];
            MeetTime = new int[MEET_CAP];
            // 20 meeting slots × 10 entries for both lists.
            MeetHumanMaxList = Ints2(MEET_CAP, MEET_HUMAN_CAP);
            MeetHumanNowList = Ints2(MEET_CAP, MEET_HUMAN_CAP);
            GyoretuIndex = 0;
            GyoretuEnabled = new sbyte[GYORETU_CAP];
            GyoretuMax = new sbyte[GYORETU_CAP];
            GyoretuRyoko = new short[GYORETU_CAP];
            GyoretuAnime = new short[GYORETU_CAP][];
            GyoretuHuman = new short[GYORETU_CAP][];
            GyoretuX = new short[GYORETU_CAP][];
            GyoretuY = new short[GYORETU_CAP][];
            // 10 parades × 10 members; GyoretuVisible uses Sbytes2, and the short rows come from
            // the loop.
            GyoretuVisible = Sbytes2(GYORETU_CAP, GYORETU_HUMAN_CAP);
            for (var i = 0; i < GYORETU_CAP; i++)
            {
                GyoretuAnime[i] = new short[GYORETU_HUMAN_CAP];
                GyoretuHuman[i] = new short[GYORETU_HUMAN_CAP];
                GyoretuX[i] = new short[GYORETU_HUMAN_CAP];
                GyoretuY[i] = new short[GYORETU_HUMAN_CAP];
            }

            // BirdMax starts at 3 of the 6 allocated bird slots; each bird gets 8 samples in
            // BirdAverageX/Y.
            BirdMax = 3;
            BirdEnabled = new int[BIRD_CAP];
            BirdDegree = new int[BIRD_CAP];
            BirdGraph = new int[BIRD_CAP];
            BirdMode = new int[BIRD_CAP];
            BirdObjec = new int[BIRD_CAP];
            BirdPX = new int[BIRD_CAP];
            BirdPY = new int[BIRD_CAP];
            BirdSpeed = new int[BIRD_CAP];
            BirdTime = new int[BIRD_CAP];
            BirdX = new int[BIRD_CAP];
            BirdY = new int[BIRD_CAP];
            BirdAverageX = new short[BIRD_CAP][];
            BirdAverageY = new short[BIRD_CAP][];
            for (var i = 0; i < BIRD_CAP; i++)
            {
                BirdAverageX[i] = new short[AVERAGE_CAP];
                BirdAverageY[i] = new short[AVERAGE_CAP];
            }
            CloudX = new int[CLOUD_CAP];
            CloudY = new int[CLOUD_CAP];
            CloudMode = new int[CLOUD_CAP];
            CloudRain = new int[CLOUD_CAP];
            CloudTakasaY = new int[CLOUD_CAP];
            for (var i = 0; i < CLOUD_CAP; i++)
            {
                // Spreads the clouds along a diagonal with values scaled by 10: i = 0 gives (800,
                // -2000), i = 2 gives (4000, 200), i = 5 gives (8800, 3500).
                CloudX[i] = (i * 160 + 80) * 10;
                CloudY[i] = (i * 110 - 200) * 10;
                // Modes cycle 0, 1, 2; only the mode-2 clouds (i = 2 and 5) start with CloudRain =
                // 1.
                CloudMode[i] = i % 3;
                CloudRain[i] = i % 3 == 2 ? 1 : 0;
                // Heights run 60, 65, … up to 85.
                CloudTakasaY[i] = 60 + i * 5;
            }
        }

        // The season from TimeDay: spring from week 8 (March) on, a new one every 12 weeks.
        internal static void SeadonChange()
        {
            // Adds 40 (the same as -8 mod 48) so week 8 of the year maps to 0, then divides by 12.
            // TimeDay 0 gives 40 / 12 = 3, TimeDay 8 gives 0, TimeDay 20 gives 12 / 12 = 1, and
            // TimeDay 56 (week 8 of year two) gives 0 again. For TimeDay ≥ 0 the result is 0 to 3.
            GameSeason = (TimeDay % 48 + 40) % 48 / 12;
            // Both calls run after GameSeason is updated, so each receives the new value, with
            // first arguments 3 and 7.
            EventGChange(3, GameSeason);
            EventGChange(7, GameSeason);
        }

        /// <summary>
        /// Builds an n × m int grid whose rows are separate zeroed arrays; n = 0 yields an empty
        /// outer array, and a negative n or m throws OverflowException from the allocation.
        /// </summary>
        private static int[][] Ints2(int n, int m)
        {
            var a = new int[n][];
            for (var i = 0; i < n; i++)
            {
                a[i] = new int[m];
            }
            return a;
        }

        /// <summary>
        /// Same as Ints2 for sbyte; used for the map grids and GyoretuVisible.
        /// </summary>
        private static sbyte[][] Sbytes2(int n, int m)
        {
            var a = new sbyte[n][];
            for (var i = 0; i < n; i++)
            {
                a[i] = new sbyte[m];
            }
            return a;
        }

        /// <summary>
        /// Builds n blocks, each an Ints2(m, k) grid: Ints3(7, 2, 3) is 7 separate 2 × 3 grids.
        /// </summary>
        private static int[][][] Ints3(int n, int m, int k)
        {
            var a = new int[n][][];
            for (var i = 0; i < n; i++)
            {
                a[i] = Ints2(m, k);
            }
            return a;
        }

        /// <summary>
        /// Returns an n-long short array with every entry v; NewGamePara passes -1 for the bill and
        /// walker index arrays.
        /// </summary>
        private static short[] ShortsOf(int n, short v)
        {
            var a = new short[n];
            for (var i = 0; i < n; i++)
            {
                a[i] = v;
            }
            return a;
        }

        /// <summary>
        /// The int counterpart of ShortsOf.
        /// </summary>
        private static int[] IntsOf(int n, int v)
        {
            var a = new int[n];
            for (var i = 0; i < n; i++)
            {
                a[i] = v;
            }
            return a;
        }
    }
}
