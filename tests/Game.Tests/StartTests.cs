using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void BootShowsLoadingThenTitleWithEmptySlots()
        {
            GameRun run = new GameRun();
            Assert.Contains("seen", run.Do("until ｱﾌﾟﾘ起動中 100"));
            Assert.Contains("ｱﾌﾟﾘ起動中", run.Screen());
            run.Do("until ｾｰﾌﾞﾃﾞｰﾀ1");
            string screen = run.Screen();
            Assert.Contains("財閥タウンズＶ Lite", screen);
            Assert.Contains("データなし", screen);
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
            Assert.True((int) run.Get("form.GameForm.HumanMax") > 0);
            string screen = run.Screen();
            Assert.Contains("セーブ", screen);
            Assert.Contains("メニュー", screen);
        }
    }
}
