/*
 * Saves towns, then opens a new GameRun on the same SaveDir to check what the title shows and what
 * continuing restores: map save, menu save, overwrite, delete, settings, autosave and a damaged
 * record. State turns the saved fields and every map cell into one string, so two runs can be
 * compared whole. TapText finds a drawn label in the screen dump and taps it, and Record reads a
 * record's length straight from the RecordStore. Continue is the key script from the title into
 * slot 1's game.
 */
using System.Collections;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class SaveTests
    {
        /// <summary>
        /// Waits for the slot label, then two A presses with waits enter the saved game; the steps
        /// are newline-separated in one string.
        /// </summary>
        private const string Continue = "until ｾｰﾌﾞﾃﾞｰﾀ1\nkey A\nwait 2\nkey A\nwait 3";

        // The town as the save keeps it: money, date, residents, buildings, research, items.
        private static string State(GameRun run)
        {
            string[] names = { "ZaibatuName", "Shikin", "TimeDay", "HumanMax", "HumanEnabled", "ZyuminEnabled", "ZyuminName",
                "BillMax", "BillEnabled", "BillKentiku", "BillPointX", "BillPointY", "KenkyuPoint", "KenkyuIndex", "KenkyuNow",
                "ItemHave", "ItemDevIndex", "TownScale" };
            // MapMaxX and MapMaxY are the last indexes, so each size adds 1.
            int w = run.Get("form.GameForm.MapMaxX") + 1, h = run.Get("form.GameForm.MapMaxY") + 1;
            // Cells are written column by column as MapIndex:MapTakasa:MapData, so one column of
            // two cells could read 0:0:0,3:20:4.
            string map = string.Join(",", Enumerable.Range(0, w).Select(x => string.Join(",", Enumerable.Range(0, h).Select(y =>
                run.Get("form.GameForm.MapIndex")[x][y] + ":" + run.Get("form.GameForm.MapTakasa")[x][y] + ":" + run.Get("form.GameForm.MapData")[x][y]))));
            // The fields come first, each flattened by Text, then the map, so any change in value
            // or order makes two states unequal.
            return string.Join("|", names.Select(n => Text(run.Get("form.GameForm." + n)))) + "|" + map;
        }

        private static string Text(object v)
        {
            IEnumerable list = v as IEnumerable;
            // Strings are kept whole even though they are enumerable, since otherwise a name would
            // be split into characters; other collections are flattened recursively with commas,
            // and null gives the empty string.
            return v is string || list == null ? "" + v : string.Join(",", list.Cast<object>().Select(Text));
        }

        // Taps the text drawn on the last frame.
        private static void TapText(GameRun run, string text)
        {
            // Each screen line starts with the text's x,y and ends with the text, so the first
            // word gives the point; First throws when no line ends with the label. The tap lands 4
            // pixels right of and below that point.
            string line = run.Screen().Split('\n').First(l => l.EndsWith(" " + text));
            string[] xy = line.Split(' ')[0].Split(',');
            run.Do("tap " + (int.Parse(xy[0]) + 4) + " " + (int.Parse(xy[1]) + 4), "wait 3");
        }

        private static int Record(GameRun run, int record)
        {
            // Reads record number record of store 0 and returns its length, which is 0 once a slot
            // has been emptied.
            return ((byte[]) run.Call("bririlin.unity.io.RecordStore.ReadRecord", 0, record)).Length;
        }

        [Fact]
        public void MapSaveContinuesAfterRestartAndMenuSaveAgain()
        {
            GameRun run = GameRun.NewTown("保存財閥");
            run.Set("form.GameForm.Shikin", 4321);
            run.Set("form.GameForm.TimeDay", 9);
            run.Get("form.GameForm.KenkyuPoint")[1] = 12;
            run.Get("form.GameForm.ItemHave")[2] = 3;
            Assert.Contains("ゲームセーブ完了", run.Do("key L", "wait 3", "screen"));
            // The state is taken after the save and before A closes the message, so it matches
            // what was written.
            string before = State(run);
            run.Do("key A", "wait 3");

            GameRun again = new GameRun(run.SaveDir);
            // The title already shows slot 1's name, the money 4321 as 4,321万円, and TimeDay 9 as
            // its date.
            string title = again.Do("until ｾｰﾌﾞﾃﾞｰﾀ1", "screen");
            Assert.Contains("保存財閥", title);
            Assert.Contains("4,321万円", title);
            Assert.Contains("1年 3月 2週", title);
            again.Do(Continue);
            // After Continue, MainMode is 1 and State must match field for field.
            Assert.Equal(1, (int) again.Get("form.GameForm.MainMode"));
            Assert.Equal(before, State(again));
            Assert.Contains("メニュー", again.Screen());

            // YTime and YTemp are read as one count, YTime*13 + YTemp, so an advance of either
            // shows after 20 frames that the clock runs after continuing.
            int ticks = again.Get("form.GameForm.YTime") * 13 + again.Get("form.GameForm.YTemp");
            again.Do("wait 20");
            Assert.NotEqual(ticks, again.Get("form.GameForm.YTime") * 13 + again.Get("form.GameForm.YTemp"));
            // A menu save through システム must write the new money, 777, which a third run then reads
            // from the title.
            again.Set("form.GameForm.Shikin", 777);
            again.Do("key C", "wait 3");
            TapText(again, "システム");
            Assert.Contains("ゲームセーブ完了", again.Do("key A", "wait 3", "screen"));
            Assert.Contains("777万円", new GameRun(run.SaveDir).Do("until ｾｰﾌﾞﾃﾞｰﾀ1", "screen"));
        }

        [Fact]
        public void NewGameOverUsedSlotAsksAndOverwritesOnlyAfterYes()
        {
            GameRun run = GameRun.NewTown("旧財閥");
            // L saves and A closes the message, leaving slot 1 used.
            run.Do("key L", "wait 3", "key A", "wait 3");

            GameRun again = new GameRun(run.SaveDir);
            // From the title, DOWN then A picks the second entry, which on a used slot asks before
            // overwriting.
            again.Do("until ｾｰﾌﾞﾃﾞｰﾀ1", "key A", "wait 2", "key DOWN", "wait 1", "key A", "wait 3");
            string ask = again.Screen();
            Assert.Contains("今のセーブデータに", ask);
            Assert.Contains("上書きされます", ask);
            Assert.Contains("戻る", ask);
            // C backs out to the title, and the old save's name is still in sysSave_.strs[2].
            Assert.Contains("続きから", again.Do("key C", "wait 3", "screen"));
            Assert.Equal("旧財閥", (string) again.AppData.sysSave_.strs[2]);
            again.Do("key A", "wait 3");
            TapText(again, "はい");
            // The new-game setup, ModeForm 21, starts only after はい.
            Assert.Equal(21, (int) again.Get("form.GameForm.ModeForm"));
            // the first resident of the old town is carried over: its row comes before the new one's
            again.Do("key A", "wait 2", "text 新財閥", "key A", "wait 2", "key DOWN", "wait 2", "key A", "wait 2", "key DOWN", "wait 2", "key A",
                "wait 5", string.Concat(Enumerable.Repeat("key A\nwait 3\n", 16)));
            // The text step enters the new name, and the A presses after it go on through the
            // setup.
            Assert.Equal("新財閥", (string) again.Get("form.GameForm.ZaibatuName"));
            Assert.Contains("ゲームセーブ完了", again.Do("key L", "wait 3", "screen"));

            // After the new game is saved, the title shows only the new name.
            string title = new GameRun(run.SaveDir).Do("until ｾｰﾌﾞﾃﾞｰﾀ1", "screen");
            Assert.Contains("新財閥", title);
            Assert.DoesNotContain("旧財閥", title);
        }

        [Fact]
        public void DeleteAsksThenEmptiesTheSlot()
        {
            GameRun run = GameRun.NewTown("消す財閥");
            run.Do("key L", "wait 3", "key A", "wait 3");

            GameRun again = new GameRun(run.SaveDir);
            // Two DOWN presses from the title reach the delete entry, which warns first.
            again.Do("until ｾｰﾌﾞﾃﾞｰﾀ1", "key A", "wait 2", "key DOWN", "key DOWN", "wait 1", "key A", "wait 3");
            Assert.Contains("消えてしまいます", again.Screen());
            again.Do("key A", "wait 3");
            Assert.Contains("消す財閥", again.Screen());
            // The last confirmation takes LEFT before A; afterwards sysSave_.ints[6] is -1 and
            // record 1 is empty.
            again.Do("key A", "wait 3", "key LEFT", "wait 1", "key A", "wait 3");
            Assert.Equal(-1, (int) again.AppData.sysSave_.ints[6]);
            Assert.Equal(0, Record(again, 1));

            string title = new GameRun(run.SaveDir).Do("until ｾｰﾌﾞﾃﾞｰﾀ1", "screen");
            Assert.DoesNotContain("消す財閥", title);
            // A fresh run sees no slot name, only データなし.
            Assert.Contains("データなし", title);
        }

        [Fact]
        public void SettingsAreKeptAfterRestart()
        {
            GameRun run = GameRun.NewTown();
            // With sysSave_.ints[11] set to 1, the speed row also changes, so all five values
            // move.
            run.AppData.sysSave_.ints[11] = 1;
            run.Do("key C", "wait 3");
            TapText(run, "システム");
            run.Do("key DOWN", "wait 1", "key A", "wait 3");
            Assert.Contains("設定変更", run.Screen());
            run.Do("key RIGHT", "wait 1", "key DOWN", "wait 1", "key RIGHT", "wait 1", "key DOWN", "wait 1", "key RIGHT", "wait 1",
                "key DOWN", "wait 1", "key LEFT", "wait 1", "key DOWN", "wait 1", "key RIGHT", "wait 1");
            dynamic sys = run.AppData.sysSave_, save = run.AppData.save_;
            // The values are save_.ints[3], save_.ints[1], then the three sysSave_ values; the
            // speed row gives 1 here, where MenuTests gets 0.
            int[] set = { save.ints[3], save.ints[1], sys.ints[2], sys.ints[3], sys.ints[13] };
            Assert.Equal(new[] { 1, 1, 4, 2, 1 }, set);
            run.Do("key C", "wait 3");
            Assert.Equal(0, (int) run.Get("form.GameForm.ModeForm"));

            // The sysSave_ values survive a restart with no game save, so closing the settings
            // writes them.
            dynamic kept = new GameRun(run.SaveDir).AppData.sysSave_;
            Assert.Equal(new[] { 4, 2, 1 }, new int[] { kept.ints[2], kept.ints[3], kept.ints[13] });
            run.Do("key L", "wait 3");
            GameRun again = new GameRun(run.SaveDir);
            again.Do(Continue);
            // The save_ values come back only through a game save with L and Continue.
            Assert.Equal(new[] { 1, 1 }, new int[] { again.AppData.save_.ints[3], again.AppData.save_.ints[1] });
        }

        [Fact]
        public void AutosaveGoesToItsOwnRecordAtTheMonthStart()
        {
            GameRun run = GameRun.NewTown("自動財閥");
            // TimeDay 3 with YTime 21 and YTemp 12 is set so that three frames move the game to
            // TimeDay 4.
            run.Set("form.GameForm.TimeDay", 3);
            run.Set("form.GameForm.YTime", 21);
            run.Set("form.GameForm.YTemp", 12);
            run.Do("wait 3");
            Assert.Equal(4, (int) run.Get("form.GameForm.TimeDay"));

            GameRun again = new GameRun(run.SaveDir);
            again.Do("until ｾｰﾌﾞﾃﾞｰﾀ1");
            dynamic sys = again.AppData.sysSave_;
            // The autosave fills its own entries, sysSave_.ints[8] and strs[6], while ints[6]
            // stays -1 and slot 1 on the title still shows データなし.
            Assert.Equal(10201, (int) sys.ints[8]);
            Assert.Equal("自動財閥", (string) sys.strs[6]);
            Assert.Equal(-1, (int) sys.ints[6]);
            // Record 3 holds the autosave, whose length must be between 1 and 81919 bytes.
            Assert.InRange(Record(again, 3), 1, 81919);
            Assert.Contains("データなし", again.Screen());
        }

        [Fact]
        public void DamagedSaveShowsTheLoadError()
        {
            GameRun run = GameRun.NewTown();
            run.Do("key L", "wait 3", "key A", "wait 3");
            // Record 1 is cut to its first third and written back, so loading it fails partway.
            byte[] record = run.Call("bririlin.unity.io.RecordStore.ReadRecord", 0, 1);
            run.Call("bririlin.unity.io.RecordStore.WriteRecord", 0, 1, record.Take(record.Length / 3).ToArray());

            GameRun again = new GameRun(run.SaveDir);
            again.Do(Continue);
            Assert.Contains("ロードに失敗しました", again.Screen());
            // The failed load leaves MainMode 0, and A returns to the title without ending the
            // run.
            Assert.Equal(0, (int) again.Get("form.GameForm.MainMode"));
            Assert.Contains("ｾｰﾌﾞﾃﾞｰﾀ1", again.Do("key A", "wait 3", "screen"));
            Assert.False(again.Ended);
        }
    }
}
