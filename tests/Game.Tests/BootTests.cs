/*
 * Checks what a boot does when the countdown kept in the saved system record runs out, using
 * restarts that share one save folder. BootWithCountdown boots a fresh run to the title, where the
 * record's fifth int reads 7, then overwrites and saves it, so each later GameRun on the same
 * SaveDir boots from that value. From 2, the next boot reaches the title and leaves 1. The boot
 * after that ends with the communication error dialog and leaves 0, and the next one fails the
 * same way and leaves -1. The second test starts at 1 and opens the send form by holding # at
 * boot.
 */
using System;
using System.IO;
using Xunit;

namespace Game.Tests
{
    public class BootTests
    {
        // Boots once to the title, then sets the boot countdown in the saved system record.
        private static GameRun BootWithCountdown(int countdown)
        {
            GameRun run = new GameRun();
            run.Do("until ｾｰﾌﾞﾃﾞｰﾀ1");
            Assert.Equal(7, (int) run.AppData.sysSave_.ints[4]);
            run.AppData.sysSave_.ints[4] = countdown;
            // Writes the changed record into SaveDir, because each new GameRun starts with fresh
            // static state and sees only what is on disk.
            run.AppData.SaveSystem();
            return run;
        }

        // The native error box prints to the console; this keeps what a restart's frames print there.
        private static string RunPrinting(GameRun run, string commands)
        {
            TextWriter old = Console.Out;
            StringWriter sw = new StringWriter();
            Console.SetOut(sw);
            try
            {
                run.Do(commands);
            }
            finally
            {
                // This is restored in finally, so a failing command does not leave later output
                // captured in the writer.
                Console.SetOut(old);
            }
            return sw.ToString();
        }

        [Fact]
        public void RegistrationIsRefusedOnTheEighthBoot()
        {
            GameRun first = BootWithCountdown(2);
            GameRun seventh = new GameRun(first.SaveDir);
            Assert.Contains("seen", seventh.Do("until ｾｰﾌﾞﾃﾞｰﾀ1"));
            Assert.Equal(1, (int) seventh.AppData.sysSave_.ints[4]);

            GameRun eighth = new GameRun(first.SaveDir);
            string printed = RunPrinting(eighth, "wait 100");
            Assert.True(eighth.Ended);
            Assert.Equal(5400, (int) eighth.Get("form.BootForm.errorFunc_"));
            Assert.StartsWith((string) eighth.Get("bririlin.common.cfg.Config.URL_REGIST"), (string) eighth.Call("bririlin.unity.io.Http.GetErrorUrl"));
            Assert.Contains("[Dialog] ｴﾗｰ: 通信に失敗しました。 電波状態の良い所で 再度起動してください。 (-1)", printed);
            Assert.Equal(0, (int) eighth.AppData.sysSave_.ints[4]);

            GameRun ninth = new GameRun(first.SaveDir);
            Assert.Contains("[Dialog] ｴﾗｰ: 通信に失敗しました。", RunPrinting(ninth, "wait 100"));
            Assert.True(ninth.Ended);
            Assert.Equal(-1, (int) ninth.AppData.sysSave_.ints[4]);
        }

        [Fact]
        public void SupportFormSendIsRefused()
        {
            GameRun first = BootWithCountdown(1);
            GameRun run = new GameRun(first.SaveDir);
            run.Do("hold # 20");
            string screen = run.Screen();
            foreach (string row in new[] { "中断ﾃﾞｰﾀ1", "ｾｰﾌﾞﾃﾞｰﾀ1", "中断ﾃﾞｰﾀ2", "ｾｰﾌﾞﾃﾞｰﾀ2", "全てのﾃﾞｰﾀを送信", "エラー内容を表示する", "送る内容を選んでください" })
            {
                Assert.Contains(row, screen);
            }

            // From the first row, four DOWNs select the fifth one, 全てのﾃﾞｰﾀを送信.
            run.Do("key DOWN", "key DOWN", "key DOWN", "key DOWN", "key A");
            Assert.Contains("全てのデータを送信します", run.Screen());
            Assert.Contains("seen", run.Do("until エラーが発生しました 200000"));
            Assert.Contains("リトライしますか？", run.Screen());
            Assert.StartsWith((string) run.Get("bririlin.common.cfg.Config.URL_SP") + "&ver=", (string) run.Call("bririlin.unity.io.Http.GetErrorUrl"));
            run.Do("wait 1");
            Assert.Contains("送る内容を選んでください", run.Screen());

            // The tap opens the stored error text, which must name the failed regist request and
            // its connection message without stack-trace lines.
            run.Do("tap 120 280");
            screen = run.Screen();
            Assert.Contains("regist,-1", screen);
            Assert.Contains("ConnectionException: connection failed: http://127.0.0.1:9/cgi/regist.cgi", screen);
            Assert.DoesNotContain("   at ", screen);

            run.Do("key C");
            Assert.True(run.Ended);
        }
    }
}
