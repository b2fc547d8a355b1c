/*
 * Drives a new town through GameRun. Menu(...) opens a menu path by its indices, and Do(...) feeds
 * key, tap and wait commands. The tests then read the open window number from ModeForm, the drawn
 * text from Screen(), and named form and save fields through Get and AppData. Each test builds its
 * own NewTown, but inside a test every step relies on the window the previous step left open. The
 * waits after each input give the game frames to react before the next assertion reads its state.
 */
using Xunit;

namespace Game.Tests
{
    // The main menu (C on the map) and the windows it leads to, through keys and taps on their touch areas.
    public class MenuTests
    {
        [Fact]
        public void BuildWindowTabsDetailAndCell()
        {
            GameRun run = GameRun.NewTown();
            // Menu(0) opens the first main-menu entry, which is expected to land in window 1.
            run.Menu(0);
            Assert.Equal(1, run.ModeForm);
            Assert.Contains("破壊", run.Screen());
            // RIGHT switches to the next tab, and the next assertion looks for that tab's text.
            run.Do("key RIGHT", "wait 2");
            Assert.Contains("広場", run.Screen());
            // The tap at (120, 110) falls in a cell of the tab's grid, and the chosen column is
            // read back as FormX.
            run.Do("tap 120 110", "wait 2");
            Assert.Equal(1, (int) run.Get("form.GameForm.FormX"));
            run.Do("key L", "wait 2");
            Assert.Equal(35, run.ModeForm);
            Assert.Contains("建物情報", run.Screen());
            run.Do("key A", "wait 2");
            Assert.Equal(1, run.ModeForm);
            // Two taps at the same point, each followed by two frames, leave the menu entirely
            // with ModeMenu 0 and PointerMode 1.
            run.Do("tap 150 160", "wait 2", "tap 150 160", "wait 2");
            Assert.Equal(0, (int) run.Get("form.GameForm.ModeMenu"));
            Assert.Equal(1, (int) run.Get("form.GameForm.PointerMode"));
        }

        [Fact]
        public void SaveFromTheSystemMenu()
        {
            GameRun run = GameRun.NewTown();
            // Slot 6 of the system save holds -1 before any save, and the later check only asserts
            // that it changed.
            Assert.Equal(-1, (int) run.AppData.sysSave_.ints[6]);
            run.Menu(4, 0);
            Assert.Equal(15, run.ModeForm);
            Assert.Contains("ゲームセーブ完了", run.Screen());
            Assert.NotEqual(-1, (int) run.AppData.sysSave_.ints[6]);
            run.Do("key A", "wait 2");
            Assert.Equal(0, run.ModeForm);
        }

        [Fact]
        public void SettingsRowsChangeWithKeysAndTaps()
        {
            GameRun run = GameRun.NewTown();
            dynamic app = run.AppData;
            run.Menu(4, 1);
            Assert.Equal(3, run.ModeForm);
            Assert.Contains("設定変更", run.Screen());
            // DOWN moves to the next row and RIGHT or LEFT changes the row under the cursor, so
            // this sequence changes six rows in order, once each. The six assertions below read
            // where each change lands in save_ and sysSave_.
            run.Do("key RIGHT", "wait 2", "key DOWN", "key RIGHT", "wait 2", "key DOWN", "key RIGHT", "wait 2",
                "key DOWN", "key LEFT", "wait 2", "key DOWN", "key RIGHT", "wait 2", "key DOWN", "key RIGHT", "wait 2");
            Assert.Equal(1, (int) app.save_.ints[3]);
            Assert.Equal(0, (int) app.save_.ints[1]);
            Assert.Equal(4, (int) app.sysSave_.ints[2]);
            Assert.Equal(2, (int) app.sysSave_.ints[3]);
            Assert.Equal(1, (int) app.sysSave_.ints[13]);
            Assert.Equal(1, (int) app.sysSave_.ints[12]);
            string screen = run.Screen();
            Assert.Contains("$100,000", screen);
            Assert.Contains("正式版でご利用頂けます", screen);
            // Taps: 円 back, BGM plus; speed once the game has been cleared.
            run.Do("tap 90 238", "wait 2", "tap 210 190", "wait 2");
            // The 円 tap returns sysSave_ ints[13] from 1 to 0, and the BGM plus tap raises ints[2]
            // from 4 to 5.
            Assert.Equal(0, (int) app.sysSave_.ints[13]);
            Assert.Equal(5, (int) app.sysSave_.ints[2]);
            Assert.Contains("1,000万円", run.Screen());
            // ints[11] is set to 1 before the speed row is tried, so its RIGHT takes effect and
            // turns save_ ints[1] from 0 to 1.
            app.sysSave_.ints[11] = 1;
            run.Do("key UP", "wait 2", "key RIGHT", "wait 2");
            Assert.Equal(1, (int) app.save_.ints[1]);
            run.Do("key C", "wait 2");
            Assert.Equal(0, run.ModeForm);
        }

        [Fact]
        public void HelpPages()
        {
            GameRun run = GameRun.NewTown();
            run.Menu(4, 2);
            Assert.Equal(7, run.ModeForm);
            Assert.Contains("遊び方 1/36", run.Screen());
            run.Do("key A", "wait 2");
            Assert.Contains("遊び方 2/36", run.Screen());
            // HelpX counts pages from zero, so page 2/36 is index 1. One LEFT gives 0, and the
            // next wraps to the last page, 35.
            run.Do("key LEFT", "key LEFT", "wait 2");
            Assert.Equal(35, (int) run.Get("form.GameForm.HelpX"));
            run.Do("key C", "wait 2");
            Assert.Equal(0, run.ModeForm);
        }

        [Fact]
        public void HighScoreIsForTheFullVersion()
        {
            GameRun run = GameRun.NewTown();
            run.Menu(4, 3);
            Assert.Equal(8, run.ModeForm);
            run.Do("key A", "wait 2");
            // The message is read from the joined talk lines in KaiwaLine rather than from
            // Screen().
            Assert.Contains("ハイスコア機能は正式版でご利用いただけます!!", string.Join("", (string[]) run.Get("form.GameForm.KaiwaLine")));
        }

        [Fact]
        public void QuitAsksAndEndsOnYes()
        {
            GameRun run = GameRun.NewTown();
            run.Menu(4, 4);
            Assert.Equal(15, run.ModeForm);
            Assert.Contains("ゲームを終了します", run.Screen());
            run.Do("key A", "wait 2");
            Assert.Equal(0, run.ModeForm);
            Assert.False(run.Ended);
            run.Menu(4, 4);
            run.Do("key C", "wait 2");
            Assert.Equal(0, run.ModeForm);
            run.Menu(4, 4);
            // Only the tap at (80, 249) is expected to set Ended.
            run.Do("tap 80 249", "wait 2");
            Assert.True(run.Ended);
        }
            [Fact]
        public void DataWindowsAndWholeMap()
        {
            GameRun run = GameRun.NewTown();
            run.Menu(2);
            Assert.Equal(16, run.ModeForm);
            Assert.Contains("職業一覧", run.Screen());
            run.Do("tap 140 90", "wait 2");
            Assert.Equal(19, run.ModeForm);
            Assert.Contains("住民表 1/3", run.Screen());
            // The camera position is saved so the check after A can prove that leaving window 19
            // moved the camera; ten frames are allowed for that.
            int cameraX = (int) run.Get("form.GameForm.CameraX");
            run.Do("key A", "wait 10");
            Assert.Equal(0, run.ModeForm);
            Assert.NotEqual(cameraX, (int) run.Get("form.GameForm.CameraX"));
            run.Menu(2, 1);
            Assert.Equal(11, run.ModeForm);
            Assert.Contains("テスト財閥の情報 1/3", run.Screen());
            run.Do("tap 170 230", "wait 2");
            Assert.Equal(30, run.ModeForm);
            Assert.Contains("会社地価ランキング TOP10", run.Screen());
            run.ToMap();
            run.Get("form.GameForm.HumanEnabled")[0] = 0; // the only resident gone
            run.Menu(2, 1);
            // Do returns the drawn text when "screen" is among its commands. With no resident
            // enabled, the page after RIGHT must still draw.
            Assert.Contains("車の普及", run.Do("key RIGHT", "wait 2", "screen"));
            run.Get("form.GameForm.HumanEnabled")[0] = 1;
            run.ToMap();
            run.Menu(2, 2);
            Assert.Equal(17, run.ModeForm);
            Assert.Contains("子会社がありません", run.Screen());
            run.ToMap();
            run.Menu(2, 3);
            Assert.Equal(32, run.ModeForm);
            Assert.Contains("フリーター", run.Screen());
            run.ToMap();
            run.Menu(2, 4);
            Assert.Equal(28, run.ModeForm);
            run.Do("key RIGHT", "wait 2");
            Assert.Contains("専門街辞典 2/24", run.Screen());
            run.ToMap();
            run.Menu(3);
            Assert.Equal(4, run.ModeForm);
            int pointerX = (int) run.Get("form.GameForm.PointerX");
            run.Do("key RIGHT", "wait 2");
            // One RIGHT in window 4 moves PointerX by exactly 30.
            Assert.Equal(pointerX + 30, (int) run.Get("form.GameForm.PointerX"));
            run.Do("key A", "wait 2");
            Assert.Equal(0, run.ModeForm);
        }
    }
}
