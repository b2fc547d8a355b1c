/*
 * Boot and new-game checks that drive the game through GameRun. GameRun runs scripted commands
 * (key presses, waits, text entry, and "until" a string is drawn) and lets the tests read and set
 * game fields by their path.
 */
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void BootShowsLoadingThenTitleWithEmptySlots()
        {
            GameRun run = new GameRun();
            // Waits up to 100 frames for the loading text, and the returned report must say it was
            // seen.
            Assert.Contains("seen", run.Do("until ｱﾌﾟﾘ起動中 100"));
            Assert.Contains("ｱﾌﾟﾘ起動中", run.Screen());
            run.Do("until ｾｰﾌﾞﾃﾞｰﾀ1");
            string screen = run.Screen();
            Assert.Contains("財閥タウンズＶ Lite", screen);
            Assert.Contains("データなし", screen);
            // With no save data, entry 6 of the system save reads -1.
            Assert.Equal(-1, (int) run.AppData.sysSave_.ints[6]);
        }

        [Fact]
        public void NewGameReachesTheTown()
        {
            GameRun run = GameRun.NewTown();
            Assert.Equal(1, (int) run.Get("form.GameForm.MainMode"));
            Assert.Equal(0, (int) run.Get("form.GameForm.ModeForm"));
            Assert.Equal("テスト財閥", (string) run.Get("form.GameForm.ZaibatuName"));
            Assert.Equal(0, (int) run.Get("form.GameForm.TownIndex"));
            Assert.Equal("はじめ", (string) run.Get("form.GameForm.ZyuminName")[0]);
            Assert.True((int) run.Get("form.GameForm.HumanEnabled")[0] > 0);
            string screen = run.Screen();
            Assert.Contains("セーブ", screen);
            Assert.Contains("メニュー", screen);
            run.Set("form.GameForm.YTime", 15); // the first week's hour 16, where a used ｺｽﾌﾟﾚｾｯﾄ runs out: none was
            // YTemp 12 is the last tick of hour 15, so a single wait crosses into hour 16.
            run.Set("form.GameForm.YTemp", 12);
            run.Do("wait 1");
            Assert.Equal(16, (int) run.Get("form.GameForm.YTime"));
            Assert.DoesNotContain("ｺｽﾌﾟﾚｾｯﾄ", (string) run.Get("form.GameForm.MessageText"));
        }
    
        [Fact]
        public void LiteRefusesOtherMapsAndBannedNames()
        {
            GameRun run = new GameRun();
            // ToSetup's script is edited so a DOWN press falls between the two A presses, which
            // picks the map below the first one. Commands in that script are separated by
            // newlines.
            run.Do(GameRun.ToSetup.Replace("key A\nwait 2\nkey A", "key A\nwait 2\nkey DOWN\nwait 2\nkey A"), "key A", "wait 3");
            Assert.Contains("このLite版では最初のマップ", run.Screen());
            run.Do("key A", "wait 3");
            Assert.Contains("ニューゲーム", run.Screen());
            Assert.Equal(21, (int) run.Get("form.GameForm.ModeForm"));

            // Back at the setup, UP and A open name entry. The typed name holds a banned word, so
            // the refusal must show and the name must not be stored.
            run.Do("key UP", "wait 2", "key A", "wait 2", "text 大shit", "key A", "wait 3");
            Assert.Contains("不可使用禁用词，请重试", run.Screen());
            run.Do("key A", "wait 3");
            Assert.NotEqual("大shit", (string) run.Get("form.GameForm.ZaibatuName"));
        }
    }
}
