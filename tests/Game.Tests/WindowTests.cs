/*
 * Each test opens windows from the map with GameRun's menu shortcut and key presses, then checks
 * ModeForm, the screen and the game fields behind each choice. Helpers chain the paths. Profile
 * and BuildingWindow reach the resident and building windows through the data menu. BuildShop
 * places a shop to look at, ReadThrough pages a window until it closes, and Talk joins the current
 * talk lines. Some tests run a chain of windows on one game and return to the map with ToMap
 * between steps, so each step depends on the state the previous one left.
 */
using Xunit;

namespace Game.Tests
{
    // The windows of a resident (H1/H2), a building (H3), items (I1), research (R1) and town revivals (E5), through keys and taps.
    public class WindowTests
    {

        /// <summary>
        /// The lines are joined with no separator, so a message split over lines still matches
        /// whole.
        /// </summary>
        private static string Talk(GameRun run)
        {
            return string.Join("", (string[]) run.Get("form.GameForm.KaiwaLine"));
        }

        // Reads the secretary's talk (8) or an event window (29) to its end.
        private static void ReadThrough(GameRun run, int mf)
        {
            // Ends as soon as ModeForm leaves mf, or after 60 presses, so a talk that never closes
            // fails the next assertion instead of hanging.
            for (int i = 0; i < 60 && run.ModeForm == mf; i++) run.Do("key A", "wait 3");
        }

        // H1 of the first resident: data menu (row dataRow) → 住民表 → A glides to the home → A on the home.
        private static void Profile(GameRun run, int dataRow = 2)
        {
            run.Menu(dataRow, 0);
            run.Do("key A", "wait 10", "key A", "wait 3");
        }

        // A finished コンビニ two tiles beside the first home; returns its building index.
        private static int BuildShop(GameRun run)
        {
            // The index from SimKentiku is returned without a check.
            int x = (int) run.Get("form.GameForm.BillPointX")[4] + 2, y = (int) run.Get("form.GameForm.BillPointY")[4];
            return run.Call("form.GameForm.SimKentiku", 5, x, y, 0, 1, 0);
        }

        // H3 of the company at the top of 会社地価ランキング: data menu → 財閥の情報 → ranking → A glides there → A on it.
        private static void BuildingWindow(GameRun run, int dataRow = 2)
        {
            run.Menu(dataRow, 1);
            run.Do("key A", "wait 3", "key A", "wait 10", "key A", "wait 3");
        }

        [Fact]
        public void ResidentProfileFromTheMap()
        {
            GameRun run = GameRun.NewTown();
            Profile(run);
            // Window 6 must show the first resident. L closes it to the map and leaves PointerMode
            // at 2.
            Assert.Equal(6, run.ModeForm);
            Assert.Equal(0, (int) run.Get("form.GameForm.HumanIndex"));
            string screen = run.Screen();
            Assert.Contains("住民ﾌﾟﾛﾌｨｰﾙ", screen);
            Assert.Contains("はじめ", screen);
            Assert.Contains("フリーター", screen);
            run.Do("key L", "wait 2");
            Assert.Equal(0, run.ModeForm);
            Assert.Equal(2, (int) run.Get("form.GameForm.PointerMode"));
        }

        [Fact]
        public void JobChangeSucceeds()
        {
            GameRun run = GameRun.NewTown();
            // With job 1 enabled, DOWN in the job list picks it.
            run.Get("form.GameForm.JobEnabled")[1] = 1;
            Profile(run);
            run.Do("key A", "wait 3");
            Assert.Equal(32, run.ModeForm);
            Assert.Contains("転職に挑戦します", run.Screen());
            run.Do("key DOWN", "wait 2", "key A", "wait 3");
            Assert.Equal(26, run.ModeForm);
            Assert.Contains("フリーターから店員に挑戦", run.Screen());
            run.Do("key A", "until 店員に転職しました 300");
            // The attempt costs 24 out of the new town's 1000.
            Assert.Equal(1000 - 24, (int) run.Get("form.GameForm.Shikin"));
            run.Do("key A", "wait 3");
            Assert.Equal(0, run.ModeForm);
            Assert.Equal(1, (int) run.Get("form.GameForm.ZyuminJobIndex")[0]);
        }

        [Fact]
        public void JobChangeFailsWithALowChance()
        {
            GameRun run = GameRun.NewTown();
            run.Get("form.GameForm.JobEnabled")[9] = 1;
            Profile(run);
            run.Do("key A", "wait 3", "key DOWN", "wait 2", "key A", "wait 3");
            Assert.Equal(26, run.ModeForm);
            // At 0% the attempt must fail. The 300 fee is still taken, the job stays 0, and the
            // four parameters drop by JobNextDown in total.
            Assert.Contains("成功率 0％", run.Screen());
            int stats = 0;
            for (int a = 0; a < 4; a++) stats += (int) run.Call("form.GameForm.ZyuminParaNow", 0, a);
            run.Do("key A", "until 不合格でした 300");
            Assert.Equal(1000 - 300, (int) run.Get("form.GameForm.Shikin"));
            run.Do("wait 45", "key A", "wait 3");
            Assert.Equal(32, run.ModeForm);
            Assert.Equal(0, (int) run.Get("form.GameForm.ZyuminJobIndex")[0]);
            int after = 0;
            for (int a = 0; a < 4; a++) after += (int) run.Call("form.GameForm.ZyuminParaNow", 0, a);
            Assert.Equal(stats - (int) run.Get("form.GameForm.JobNextDown"), after);
        }

        [Fact]
        public void BuildingWindowAndRename()
        {
            GameRun run = GameRun.NewTown();
            int b = BuildShop(run);
            BuildingWindow(run);
            Assert.Equal(10, run.ModeForm);
            Assert.Equal(b, (int) run.Get("form.GameForm.PointerBill"));
            Assert.Contains("建物情報 コンビニ Lv.1", run.Screen());
            // The typed text becomes the building's name when L closes the entry, and C then
            // closes window 10.
            run.Do("text テスト商店", "key L", "wait 3");
            Assert.Equal("テスト商店", (string) run.Get("form.GameForm.BillName")[b]);
            Assert.Contains("テスト商店", run.Screen());
            run.Do("key C", "wait 2");
            Assert.Equal(0, run.ModeForm);
        }

        [Fact]
        public void ItemsMadeAndUsedOnAResidentAndACompany()
        {
            GameRun run = GameRun.NewTown();
            // TownScale 1 and a CheckTown call come before Menu(2) opens the item maker, as they
            // do in RefusalsForMoneyPointsAndItems.
            run.Set("form.GameForm.TownScale", 1);
            run.Call("form.GameForm.CheckTown");
            dynamic points = run.Get("form.GameForm.KenkyuPoint");
            dynamic have = run.Get("form.GameForm.ItemHave");
            // All 10 points of entry 0 are spent on the first item. With ItemDevNow at 149, the
            // completion text must come within 30 frames.
            points[0] = 10;
            run.Menu(2);
            Assert.Equal(37, run.ModeForm);
            Assert.Contains("アイテムの製造", run.Screen());
            run.Do("key A", "wait 2");
            Assert.Equal(0, run.ModeForm);
            Assert.Equal(0, (int) points[0]);
            Assert.Contains("『頭脳ドリンク』の製造開始", run.Screen());
            run.Set("form.GameForm.ItemDevNow", 149);
            run.Do("until 完成 30");
            Assert.Equal(1, (int) have[0]);
            // On the resident: H1, row アイテム使う.
            int iq = (int) run.Call("form.GameForm.ZyuminParaNow", 0, 0);
            // Data row 3 is used after the town change, where the earlier tests use 2.
            Profile(run, 3);
            run.Do("key DOWN", "wait 2", "key A", "wait 3");
            Assert.Equal(37, run.ModeForm);
            Assert.Equal(1, (int) run.Get("form.GameForm.FormPageNow"));
            run.Do("key A", "wait 3");
            // Using item 0 on the resident opens window 14, empties its stock and raises parameter
            // 0. Reading it out returns to item window 37.
            Assert.Equal(14, run.ModeForm);
            Assert.Equal(0, (int) have[0]);
            Assert.True((int) run.Call("form.GameForm.ZyuminParaNow", 0, 0) > iq);
            ReadThrough(run, 14);
            Assert.Equal(37, run.ModeForm);
            run.ToMap();
            // On a company: H3, A.
            BuildShop(run);
            // One item 6 is given by hand. From the building window, A opens the items at page 2,
            // and using it sets KentikuItemMax of kind 5 to 1.
            have[6] = 1;
            BuildingWindow(run, 3);
            Assert.Equal(10, run.ModeForm);
            run.Do("key A", "wait 3");
            Assert.Equal(37, run.ModeForm);
            Assert.Equal(2, (int) run.Get("form.GameForm.FormPageNow"));
            Assert.Contains("セールスの極意", run.Screen());
            run.Do("key A", "wait 3");
            Assert.Equal(14, run.ModeForm);
            Assert.Equal(0, (int) have[6]);
            Assert.Equal(1, (int) run.Get("form.GameForm.KentikuItemMax")[5]);
        }

        [Fact]
        public void ResearchFindsANewIndustry()
        {
            GameRun run = GameRun.NewTown();
            dynamic points = run.Get("form.GameForm.KenkyuPoint");
            // Points of 5 and 10 are spent down to zero in all four entries, along with 150 of the
            // 1000 money. The research time starts at 1 and reaches 2 after 12 frames.
            points[1] = 5;
            points[2] = 10;
            run.Menu(1, 0);
            // The secretary's talk in window 8 is read out first to reach the list in window 12.
            ReadThrough(run, 8);
            Assert.Equal(12, run.ModeForm);
            Assert.Contains("ハンバーガー屋", run.Screen());
            run.Do("key A", "wait 2");
            Assert.Equal(39, run.ModeForm);
            Assert.Contains("ハンバーガー屋の研究をします", run.Screen());
            run.Do("key A", "wait 2");
            Assert.Equal(0, run.ModeForm);
            Assert.Contains("『ハンバーガー屋』の研究を開始", run.Screen());
            Assert.Equal(850, (int) run.Get("form.GameForm.Shikin"));
            Assert.Equal(new[] { 0, 0, 0, 0 }, (int[]) points);
            dynamic time = run.Get("form.GameForm.KentikuTimeKenkyu");
            Assert.Equal(1, (int) time[4]);
            run.Do("wait 12");
            Assert.Equal(2, (int) time[4]);
        }

        [Fact]
        public void TownRevivalIsHeld()
        {
            GameRun run = GameRun.NewTown();
            // SerchNewTaikai is called so that window 40 lists ウォーキング大会.
            run.Call("form.GameForm.SerchNewTaikai");
            dynamic points = run.Get("form.GameForm.KenkyuPoint");
            points[1] = 12;
            run.Menu(1, 1);
            ReadThrough(run, 8);
            Assert.Equal(40, run.ModeForm);
            Assert.Contains("ウォーキング大会", run.Screen());
            run.Do("key A", "wait 2");
            Assert.Equal(29, run.ModeForm);
            Assert.Contains("開催決定", run.Screen());
            Assert.Equal(0, (int) run.Get("form.GameForm.TaikaiZikkoIndex"));
            // Holding it costs 10 of the 12 points and runs it as index 0, ending at week TimeDay
            // + 12. It is also counted once in TaikaiKako.
            Assert.Equal((int) run.Get("form.GameForm.TimeDay") + 12, (int) run.Get("form.GameForm.TaikaiZikkoTimeDay"));
            Assert.Equal(2, (int) points[1]);
            Assert.Equal(1, (int) run.Get("form.GameForm.TaikaiKako")[0]);
            ReadThrough(run, 29);
            Assert.Equal(0, run.ModeForm);
        }

        [Fact]
        public void RefusalsForMoneyPointsAndItems()
        {
            GameRun run = GameRun.NewTown();
            // H2: the own job, then no money.
            run.Get("form.GameForm.JobEnabled")[1] = 1;
            // Shikin 20 is below the 24 that JobChangeSucceeds pays. Picking the own job gives one
            // message, and the other job is refused for money with none taken.
            run.Set("form.GameForm.Shikin", 20);
            Profile(run);
            run.Do("key A", "wait 3", "key A", "wait 2");
            Assert.Equal(15, run.ModeForm);
            Assert.Contains("現在の職業は", run.Screen());
            run.Do("key A", "wait 2", "key DOWN", "wait 2", "key A", "wait 3", "key A", "wait 2");
            Assert.Equal(15, run.ModeForm);
            Assert.Contains("資金が足りません", run.Screen());
            Assert.Equal(20, (int) run.Get("form.GameForm.Shikin"));
            run.Do("key A", "wait 2");
            Assert.Equal(26, run.ModeForm);
            // Two C presses back out of the job windows to the resident window.
            run.Do("key C", "wait 2", "key C", "wait 2");
            // I1: no item to use, no points to make one.
            run.Do("key DOWN", "wait 2", "key A", "wait 2");
            Assert.Equal(15, run.ModeForm);
            Assert.Contains("アイテムを持っていません", run.Screen());
            run.Do("key A", "wait 2", "key C", "wait 2");
            Assert.Equal(0, run.ModeForm);
            // With no technical points, the item maker refuses in a talk and ItemDevNow stays 0.
            run.Set("form.GameForm.TownScale", 1);
            run.Call("form.GameForm.CheckTown");
            run.Menu(2);
            run.Do("key A", "wait 2");
            Assert.Contains("技術ﾎﾟｲﾝﾄが足りません…", Talk(run));
            Assert.Equal(0, (int) run.Get("form.GameForm.ItemDevNow"));
            ReadThrough(run, 8);
            run.ToMap();
            // R1: money (checked first), then points.
            run.Menu(1, 0);
            ReadThrough(run, 8);
            run.Do("key A", "wait 2");
            Assert.Equal(12, run.ModeForm);
            Assert.Contains("資金が足りません", run.Screen());
            run.Set("form.GameForm.Shikin", 1000);
            run.Do("wait 30", "key A", "wait 2");
            Assert.Equal(12, run.ModeForm);
            Assert.Contains("流行ﾎﾟｲﾝﾄが足りません", run.Screen());
            Assert.Equal(0, (int) run.Get("form.GameForm.KentikuTimeKenkyu")[4]);
            Assert.Equal(1000, (int) run.Get("form.GameForm.Shikin"));
            run.ToMap();
            // E5: points, money (a second time costs money), one running already.
            run.Call("form.GameForm.SerchNewTaikai");
            dynamic points = run.Get("form.GameForm.KenkyuPoint");
            run.Menu(1, 1);
            ReadThrough(run, 8);
            run.Do("key A", "wait 2");
            Assert.Contains("開催に必要な自然ﾎﾟｲﾝﾄが足りません…", Talk(run));
            ReadThrough(run, 8);
            points[1] = 10;
            run.Get("form.GameForm.TaikaiKako")[0] = 1;
            run.Set("form.GameForm.Shikin", 119);
            run.Do("key A", "wait 2");
            Assert.Contains("ウォーキング大会の開催費用が足りません…", Talk(run));
            ReadThrough(run, 8);
            run.Set("form.GameForm.TaikaiZikkoIndex", 1);
            run.Do("key A", "wait 2");
            Assert.Contains("現在、研究発表会が開催されています!!", Talk(run));
            ReadThrough(run, 8);
            Assert.Equal(40, run.ModeForm);
            Assert.Equal(119, (int) run.Get("form.GameForm.Shikin"));
            Assert.Equal(10, (int) points[1]);
        }
    }
}
