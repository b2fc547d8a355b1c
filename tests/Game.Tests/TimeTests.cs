/*
 * Sets the town's clock and other form fields directly through GameRun.Set, runs frames, and
 * checks what the simulation did on its own: time, money, residents, research, events and the two
 * endings. The helpers carry the shared pattern. Town gives a new town past its first news,
 * BeforeWeek and BeforeHour put the clock just before a boundary, and Play steps frames while
 * paging through any window. Play also collects every drawn text so that tests can search it. The
 * tests write into, and read again from, what Get returns while the game keeps running.
 */
using System.Text;
using Xunit;

namespace Game.Tests
{
    // The town living on its own: the clock, money, the events and news, the autosave and the Lite end.
    public class TimeTests
    {
        /// <summary>
        /// G is the prefix joined to each field name to reach the form's members.
        /// </summary>
        private const string G = "form.GameForm.";

        /// <summary>
        /// Reads a form field as an int, which the time, mode and money checks all use.
        /// </summary>
        private static int I(GameRun run, string name)
        {
            return (int) run.Get(G + name);
        }

        // Runs up to `frames` frames; while a window is open it presses A on it every other frame (talks page on that
        // way). Stops once the map has been back for `calm` frames, or when window `stopAt` opens. Returns every text
        // drawn, and the whole text of each talk (drawn a letter at a time, line by line).
        private static string Play(GameRun run, int frames, int calm = 3, int stopAt = -1)
        {
            StringBuilder seen = new StringBuilder();
            int quiet = 0;
            // stopAt is checked before each frame, so the window being waited for is left open and
            // never gets an A press.
            for (int f = 0; f < frames && quiet < calm && I(run, "ModeForm") != stopAt; f++)
            {
                // open is taken before the frame runs. On even frames with a window open, the talk
                // lines are saved first, because A then pages them away and the screen shows them
                // only a letter at a time.
                bool open = I(run, "ModeForm") != 0;
                if (open && f % 2 == 0) seen.Append(string.Concat((string[]) run.Get(G + "KaiwaLine")));
                run.Do(open && f % 2 == 0 ? "key A" : "wait 1");
                seen.Append(run.Screen());
                // quiet counts map frames in a row, and a window open before or after the frame
                // resets it to 0.
                quiet = open || I(run, "ModeForm") != 0 ? 0 : quiet + 1;
            }
            return seen.ToString();
        }

        // Puts the clock `ticks` ticks before week `day` begins.
        private static void BeforeWeek(GameRun run, int day, int ticks)
        {
            // A week has 22 hours (YTime 0 to 21) of 13 ticks each (YTemp 0 to 12). With ticks 1,
            // YTime is 22 - 13 / 13 = 21 and YTemp is 12 - 0 = 12, the last tick of week day - 1.
            // With ticks 286, both come out as 0, the first tick of that week.
            run.Set(G + "TimeDay", day - 1);
            run.Set(G + "YTime", 22 - (ticks + 12) / 13);
            run.Set(G + "YTemp", 12 - (ticks - 1) % 13);
        }

        // Puts the clock one tick before hour `yTime` of the current week.
        private static void BeforeHour(GameRun run, int yTime)
        {
            // YTemp 12 is the last tick of the hour before yTime, so one more tick reaches yTime.
            run.Set(G + "YTime", yTime - 1);
            run.Set(G + "YTemp", 12);
        }

        // A new town past its first news (week 1, hour 16).
        private static GameRun Town()
        {
            GameRun run = GameRun.NewTown();
            // Because calm equals frames, quiet never stops the loop early and all 240 frames
            // play.
            Play(run, 240, 240);
            return run;
        }

        private static int Build(GameRun run, int point, int x, int y)
        {
            // The last three arguments are always 0, 1, 0. A negative result fails the test, and
            // otherwise it is the building index that later tests use with the Bill arrays.
            int b = (int) run.Call(G + "SimKentiku", point, x, y, 0, 1, 0);
            Assert.True(b >= 0);
            return b;
        }

        private static int Residents(GameRun run)
        {
            int n = 0;
            var enabled = run.Get(G + "HumanEnabled");
            // Counts only the entries of HumanEnabled equal to 1, up to HumanMax.
            for (int h = 0; h < I(run, "HumanMax"); h++) n += (int) enabled[h] == 1 ? 1 : 0;
            return n;
        }

        [Fact]
        public void AWeekIs286TicksAndTheSeasonFollows()
        {
            GameRun run = Town();
            BeforeWeek(run, 8, 1);
            Assert.Equal(3, I(run, "GameSeason"));
            run.Do("wait 1");
            Assert.Equal(8, I(run, "TimeDay"));
            Assert.Equal(0, I(run, "GameSeason"));
            // 285 more ticks leave the clock on the last tick of week 8, in hour 21. One more
            // starts week 9 at hour 0, which makes 286 ticks a week.
            run.Do("wait 285");
            Assert.Equal(8, I(run, "TimeDay"));
            Assert.Equal(21, I(run, "YTime"));
            run.Do("wait 1");
            Assert.Equal(9, I(run, "TimeDay"));
            Assert.Equal(0, I(run, "YTime"));
        }

        [Fact]
        public void TimeRunsTwiceAsFastAtHighSpeedAndStopsUnderTheMenu()
        {
            GameRun run = Town();
            run.AppData.save_.ints[1] = 1;
            // Starts week 8 at its first tick. At two ticks a frame, 142 frames give 284 ticks,
            // still week 8, and frame 143 makes 286.
            BeforeWeek(run, 9, 286);
            run.Do("wait 142");
            Assert.Equal(8, I(run, "TimeDay"));
            run.Do("wait 1");
            Assert.Equal(9, I(run, "TimeDay"));
            run.AppData.save_.ints[1] = 0;

            // C opens the menu. While it is open the clock must not move, so YTime and YTemp are
            // compared after 40 frames.
            run.Do("key C", "wait 2");
            Assert.Equal(1, I(run, "ModeMenu"));
            int yTime = I(run, "YTime"), yTemp = I(run, "YTemp");
            run.Do("wait 40");
            Assert.Equal(yTime, I(run, "YTime"));
            Assert.Equal(yTemp, I(run, "YTemp"));
            // After C closes the menu, the 14 frames must move the clock forward by exactly one
            // hour.
            run.Do("key C", "wait 14");
            Assert.Equal(0, I(run, "ModeMenu"));
            Assert.Equal(yTime + 1, I(run, "YTime"));
        }

        [Fact]
        public void ResidentsWorkShopAndPayAndTheMonthlyUpkeepIsBooked()
        {
            GameRun run = Town();
            Build(run, 39, 14, 13);
            Build(run, 68, 16, 14);
            int shop = Build(run, 5, 17, 11);
            var chokin = run.Get(G + "HumanChokin");
            chokin[0] = 5;
            chokin[1] = 40;
            int shopKind = (int) run.Get(G + "KentikuKoumoku")[5];
            var syusi = run.Get(G + "SyusiList");
            int frames = 0;
            // Plays in steps of 20 frames, up to 1500, until the shop kind's income list and
            // resident 0's pay history both hold a nonzero value.
            while (frames < 1500 && ((int) syusi[shopKind][0][0] == 0 || (int) run.Get(G + "HumanRireki")[0][1] == 0))
            {
                Play(run, 20, 20);
                frames += 20;
            }
            Assert.True((int) run.Get(G + "HumanRireki")[0][1] > 0, "paid for work");
            Assert.True((int) chokin[0] > 5);
            Assert.True((int) run.Get(G + "BillUriage")[shop] > 0, "a sale");
            Assert.True((int) syusi[shopKind][0][0] > 0);

            int week = I(run, "TimeDay");
            BeforeWeek(run, (week / 4 + 1) * 4, 1);
            int money = I(run, "Shikin");
            run.Do("wait 1");
            long upkeep = 0;
            var izihi = run.Get(G + "KentikuIzihi");
            var enabled = run.Get(G + "BillEnabled");
            var kind = run.Get(G + "BillKentiku");
            // The expected charge is the KentikuIzihi of the kind of every enabled building,
            // summed as long, and the Shikin check expects exactly that much to be taken.
            for (int b = 0; b < I(run, "BillMax"); b++) upkeep += (int) enabled[b] == 1 ? (long) izihi[(int) kind[b]] : 0;
            Assert.True(upkeep > 0);
            Assert.Equal(money - upkeep, I(run, "Shikin"));
            Assert.True((int) syusi[(int) run.Get(G + "KentikuKoumoku")[68]][1][1] > 0, "the month's expense");
        }

        [Fact]
        public void ALotGetsANewResident()
        {
            GameRun run = Town();
            Build(run, 28, 14, 13);
            int residents = Residents(run), money = I(run, "Shikin");
            // With IzyuTime at 799, a newcomer is expected within the 80 frames played next.
            run.Set(G + "IzyuTime", 799);
            string seen = Play(run, 80);
            Assert.Contains("住民増加", seen);
            Assert.Contains("転入者が来てくれました", seen);
            Assert.Equal(residents + 1, Residents(run));
            Assert.True(I(run, "Shikin") > money);
        }

        [Fact]
        public void FinishedResearchMakesTheIndustryBuildable()
        {
            GameRun run = Town();
            // The industry at index 4 starts at state 2. Filling its research time to
            // KentikuMaxKenkyu must move it to 3.
            Assert.Equal(2, (int) run.Get(G + "KentikuEnabled")[4]);
            run.Get(G + "KentikuTimeKenkyu")[4] = I(run, "KentikuMaxKenkyu");
            string seen = Play(run, 80);
            Assert.Contains("研究が完了", seen);
            Assert.Equal(3, (int) run.Get(G + "KentikuEnabled")[4]);
        }

        [Fact]
        public void NewIndustriesAreDugUp()
        {
            GameRun run = Town();
            run.Set(G + "Shikin", 100000);
            var enabled = run.Get(G + "KentikuEnabled");
            int before = 0;
            for (int k = 0; k < I(run, "KentikuMax"); k++) before += (int) enabled[k] == 2 ? 1 : 0;
            string seen = "";
            // Up to 20 tries, each putting the clock one tick before hour 10 and running that
            // tick, until the discovery text is drawn.
            for (int i = 0; i < 20 && !seen.Contains("を発掘"); i++)
            {
                BeforeHour(run, 10);
                seen += run.Do("wait 1", "screen");
            }
            int after = 0;
            for (int k = 0; k < I(run, "KentikuMax"); k++) after += (int) enabled[k] == 2 ? 1 : 0;
            Assert.Contains("を発掘!研究できます", seen);
            // Exactly one more kind must reach state 2.
            Assert.Equal(before + 1, after);
        }

        [Fact]
        public void AResidentFindsAJobAtTheOffice()
        {
            GameRun run = Town();
            Build(run, 68, 16, 14);
            Build(run, 16, 17, 13);
            var para = run.Get(G + "ZyuminParaNow_");
            // All four of resident 0's current parameters are set to 100, and savings to 0.
            for (int p = 0; p < 4; p++) para[0][p] = 100;
            run.Get(G + "HumanChokin")[0] = 0;
            var jobs = run.Get(G + "JobEnabled");
            for (int f = 0; f < 600; f += 20)
            {
                run.Set(G + "Shikin", 50); // less than three months of either job's pay
                Play(run, 20, 20);
            }
            // During the 600 frames with funds held at 50, neither job 11 nor job 13 may open.
            Assert.Equal(0, (int) jobs[11] + (int) jobs[13]);
            run.Set(G + "Shikin", 1000);
            string seen = "";
            // With funds at 1000, plays until either job opens, up to 1000 frames, and then 60
            // more for the news.
            for (int f = 0; f < 1000 && (int) jobs[11] + (int) jobs[13] == 0; f += 20)
            {
                seen += Play(run, 20, 20);
            }
            seen += Play(run, 60);
            Assert.True((int) jobs[11] + (int) jobs[13] > 0);
            Assert.Contains("を発見!!", seen);
        }

        [Fact]
        public void AStoryEventTellsNewsAndShowsItsPicture()
        {
            GameRun run = Town();
            var items = run.Get(G + "ItemHave");
            int had = 0;
            for (int i = 0; i < items.Length; i++) had += (int) items[i];
            // One tick before week 34, where the event that sets EventCall[53] to 1 and adds to
            // ItemHave is expected.
            BeforeWeek(run, 34, 1);
            string seen = Play(run, 200);
            Assert.Contains("会話ウィンドウ", seen);
            Assert.Contains("ﾀｳﾝｽﾞｳｫｰｶｰ", seen);
            Assert.Contains("1年 9月 3週", seen);
            Assert.Contains("イベント", seen);
            Assert.Contains("寄贈されました", seen);
            int has = 0;
            for (int i = 0; i < items.Length; i++) has += (int) items[i];
            Assert.True(has > had);
            Assert.Equal(1, (int) run.Get(G + "EventCall")[53]);
        }

        [Fact]
        public void AprilBringsTheRentAndTheYearlyChart()
        {
            GameRun run = Town();
            Build(run, 3, 14, 13);
            BeforeWeek(run, 12, 1);
            run.Do("wait 2");
            int money = I(run, "Shikin");
            // Play stops when window 27 opens, so the rent news is seen and that window stays up
            // for the key checks below.
            string seen = Play(run, 120, 3, 27);
            Assert.Contains("家賃収入", seen);
            // Each resident pays by the land price of their own home.
            int rent = 0;
            for (int h = 0; h < I(run, "HumanMax"); h++)
            {
                int home = (int) run.Get(G + "HumanHome")[h], kind = home < 0 ? 0 : (int) run.Get(G + "BillKentiku")[home];
                if ((int) run.Get(G + "HumanEnabled")[h] > 0 && home >= 0 && (int) run.Get(G + "KentikuMode")[kind] == 1)
                {
                    // Rent counts only homes whose kind has KentikuMode 1. Each one adds the land
                    // price at the home's position times the kind's first KentikuShort value,
                    // divided by 100 with integer division; a price of 5000 and a value of 3 give
                    // 150.
                    rent += (int) run.Call(G + "MapNedan", (int) run.Get(G + "BillPointX")[home], (int) run.Get(G + "BillPointY")[home]) * (int) run.Get(G + "KentikuShort")[kind][0] / 100;
                }
            }
            Assert.Equal(rent, I(run, "YatinMax"));
            // RIGHT moves StatusX to 14 and LEFT back to 0, and both pages draw the yearly chart
            // title.
            Assert.Contains("年間推移", run.Do("key RIGHT", "wait 2", "screen"));
            Assert.Equal(14, I(run, "StatusX"));
            Assert.Contains("年間推移", run.Do("key LEFT", "wait 2", "screen"));
            Assert.Equal(0, I(run, "StatusX"));
            Play(run, 60);
            Assert.True(I(run, "YatinMax") > 0);
            Assert.Equal(money + I(run, "YatinMax"), I(run, "Shikin"));
        }

        [Fact]
        public void TheLandPriceRankingIsAnnounced()
        {
            GameRun run = Town();
            Build(run, 5, 17, 11);
            BeforeWeek(run, 39, 1);
            string seen = Play(run, 200);
            Assert.Contains("全国公示地価ランキングが発表されました", seen);
            Assert.Contains("公示地価ランキング", seen);
            // ZaibatuKonkaiTikaNedan must hold a positive price once the ranking has been
            // announced.
            Assert.True(I(run, "ZaibatuKonkaiTikaNedan") > 0);
        }

        [Fact]
        public void AMasteredJobRaisesTheResearchLimit()
        {
            GameRun run = Town();
            Build(run, 68, 16, 14);
            int job = (int) run.Get(G + "ZyuminJobIndex")[0];
            // Skill 99 in resident 0's current job, with no savings, is set so that the mastery
            // news can come within 1000 frames.
            run.Get(G + "JobSkill")[job] = 99;
            run.Get(G + "HumanChokin")[0] = 0;
            var max = run.Get(G + "KenkyuPointMax");
            int before = (int) max[0] + (int) max[1] + (int) max[2] + (int) max[3];
            string seen = "";
            for (int f = 0; f < 1000 && !seen.Contains("ﾏｽﾀｰしました"); f += 20)
            {
                seen += Play(run, 20, 20);
            }
            seen += Play(run, 100);
            Assert.Contains("を極めました", seen);
            Assert.Contains("ﾏｽﾀｰしました", seen);
            Assert.True((int) max[0] + (int) max[1] + (int) max[2] + (int) max[3] > before);
        }

        [Fact]
        public void ThePumpkinTraderBuysResearchPoints()
        {
            GameRun run = Town();
            var points = run.Get(G + "KenkyuPoint");
            points[2] = 50;
            // EventCall[57] is set to 31 and the clock put before hour 19, and Play stops when
            // trader window 46 opens.
            run.Get(G + "EventCall")[57] = 31;
            BeforeHour(run, 19);
            string seen = Play(run, 100, 3, 46);
            Assert.Contains("研究ﾎﾟｲﾝﾄを買い取っている", seen);
            Assert.Equal(46, I(run, "ModeForm"));
            int money = I(run, "Shikin");
            // L and then A in window 46 complete the sale, which lowers points[2] below 50 and
            // raises Shikin.
            run.Do("key L", "wait 2", "key A", "wait 2");
            seen = Play(run, 100);
            Assert.Contains("買い取らせて頂きました", seen);
            Assert.True((int) points[2] < 50);
            Assert.True(I(run, "Shikin") > money);
        }

        [Fact]
        public void FestivalsAreFoundAndEndWithTheirResult()
        {
            // NewTown is used here rather than Town, because the first 60 frames must still
            // contain the festival news.
            GameRun run = GameRun.NewTown();
            string seen = Play(run, 60, 60);
            Assert.Contains("町おこし「", seen);
            Assert.Equal(2, (int) run.Get(G + "TaikaiEnabled")[0]);

            Play(run, 200, 200);
            // Marks festival 4 as running since the current week, then puts the clock before hour
            // 20 so that its closing can happen.
            run.Set(G + "TaikaiZikkoIndex", 4);
            run.Set(G + "TaikaiZikkoTimeDay", I(run, "TimeDay"));
            BeforeHour(run, 20);
            seen = Play(run, 100);
            Assert.Contains("開催ありがとうございました", seen);
            Assert.Contains("が閉幕", seen);
            Assert.Equal(-1, I(run, "TaikaiZikkoIndex"));
        }

        [Fact]
        public void FiveResidentsMakeTheVillageATown()
        {
            GameRun run = Town();
            Build(run, 39, 14, 13);
            Build(run, 39, 14, 11);
            Build(run, 39, 16, 11);
            Build(run, 39, 17, 13);
            Assert.Equal(0, I(run, "TownScale"));
            BeforeHour(run, 12);
            string seen = Play(run, 120);
            Assert.Contains("になりました!!", seen);
            Assert.Equal(1, I(run, "TownScale"));
        }

        [Fact]
        public void TheLiteEndsInTheLastWeekOfYearTwo()
        {
            GameRun run = Town();
            run.Set(G + "TimeDay", I(run, "TaikenEnd"));
            BeforeHour(run, 20);
            // Plays until window 8 opens, then up to 60 more frames, and the run is expected to
            // stay in window 8 at week 95.
            string seen = Play(run, 60, 3, 8);
            seen += Play(run, 60, 60);
            Assert.Contains("ここでLite版は終了となります", seen);
            Assert.Equal(8, I(run, "ModeForm"));
            Assert.Equal(95, I(run, "TimeDay"));
            Assert.Equal(0, (int) run.Get(G + "KirokuSuzi")[0]);
            Assert.Equal(0, (int) run.AppData.sysSave_.ints[11]);
        }

        [Fact]
        public void TheGameEndComesOnlyBeforeTheLiteEnd()
        {
            GameRun run = Town();
            Assert.True(I(run, "GameEnd") > I(run, "TaikenEnd"));
            // Moves GameEnd down to week 40, below TaikenEnd, and starts the clock there with
            // funds at 800 so the clear scoring runs until window 25 opens.
            run.Set(G + "GameEnd", 40);
            run.Set(G + "TimeDay", 40);
            run.Set(G + "Shikin", 800);
            BeforeHour(run, 2);
            string seen = Play(run, 40, 3, 25);
            Assert.Contains("クリアポイントの計算が始まります", seen);
            Assert.True(I(run, "ZaibatuClear") > 0);
            Assert.True((int) run.Get(G + "ClearPoint")[0] < 507); // less than 1,001万 scores
        }
    }
}
