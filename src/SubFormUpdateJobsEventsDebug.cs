/*
 * Handles one frame of key input for the game's windows: Update3 picks a branch from
 * GameForm.ModeForm, or from GameForm.MainMode at the end, moves that window's cursor and, on an
 * accepting key, changes game state and usually switches ModeForm to hand control to another
 * window. All state is shared through GameForm fields: StatusX and StatusY hold cursor positions,
 * FormY a scroll offset or page, FormPageNow a page selector, and FormUnload a flag that must be 1
 * before some windows act. Windows chain through each other. The mode 32 list saves itself with
 * SaveForm before opening mode 26, which restores it with LoadForm when left. Mode 43 leaves its
 * money bonus in EventNextShikin for the mode 29 conversation it opens, which pays it on closing.
 * Prompts are raised by storing the current mode in ModeFormBack and switching to mode 15 with a
 * ModeCaption number.
 */
using bririlin.common;
using bririlin.common.cfg;
using java.util;
namespace form
{
    public partial class SubForm : MyFormBase
    {




        /// <summary>
        /// Every return in this method is return true, so the result carries nothing for the
        /// caller; the work is the side effects on GameForm. Branches are tested in sequence and
        /// most end with their own return, so only one window runs per call. Modes 27 and 99 have
        /// no return of their own and fall through to the later checks; when MainMode is 99, the
        /// final MainMode block then also runs in that same frame.
        /// </summary>
        public bool Update3()
        {
            // Mode 26 runs a job change for the resident at HumanIndex in two steps kept in FormX.
            // FormX 0 is the pay-and-roll step and FormX 2 applies or abandons the rolled result.
            // Mode 32 sets FormX to 0, the price JobChangeHiyou and the odds JobChangePer before
            // switching here.
            if (GameForm.ModeForm == 26)//職業革新
            {
                if (GameForm.FormX == 0)
                {
                    // Either key flips StatusX between 0 and 1. With only two choices, moving in
                    // either direction lands on the other one.
                    if (canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(65536))
                    {
                        GameForm.StatusX++;
                        if (GameForm.StatusX > 1)
                        {
                            GameForm.StatusX = 0;
                        }
                    }
                    // Key 1048576 acts on the choice: StatusX 0 tries the change, and StatusX 1
                    // goes back to the mode 32 list with its saved state.
                    if (canvas_.CheckKeyPulse(1048576))
                    {
                        if (GameForm.StatusX == 0)
                        {
                            // Without enough Shikin nothing is charged or rolled. The mode 15
                            // prompt opens with caption 52, and ModeFormBack remembers mode 26 to
                            // return to.
                            if (GameForm.Shikin < GameForm.JobChangeHiyou)
                            {
                                GameForm.ModeFormBack = GameForm.ModeForm;
                                GameForm.ModeForm = 15;
                                GameForm.ModeCaption = 52;
                            }
                            else
                            {
                                // The fee is charged before the roll, so a failed attempt still
                                // costs JobChangeHiyou.
                                GameForm.Calcu(-GameForm.JobChangeHiyou, 6);
                                // Success rules, in order. While JobChosenMax is still 0, a job
                                // whose JobKyuyo is 40 or less always succeeds. Otherwise odds
                                // under 30 always fail, and odds of 30 or more succeed when
                                // JobChangePer is greater than the Rndm(100) draw; JobChangePer 55
                                // succeeds on a draw of 54 or lower.
                                if (GameForm.JobChosenMax == 0 && GameForm.JobKyuyo[GameForm.JobNextIndex] <= 40)
                                {
                                    GameForm.JobNextOK = 1;
                                }
                                else
                                {
                                    if (GameForm.JobChangePer < 30)
                                    {
                                        GameForm.JobNextOK = 0;
                                    }
                                    else if (GameForm.JobChangePer > GameForm.Rndm(100))
                                    {
                                        GameForm.JobNextOK = 1;
                                    }
                                    else
                                    {
                                        GameForm.JobNextOK = 0;
                                    }
                                    // EventCall[64] counts failed attempts and is raised below on
                                    // each failure. Once there has been at least one failure and
                                    // the odds are 70 or more, success is forced and the counter
                                    // cleared, overriding the roll above.
                                    if (GameForm.EventCall[64] >= 1 && GameForm.JobChangePer >= 70)
                                    {
                                        GameForm.JobNextOK = 1;
                                        GameForm.EventCall[64] = 0;
                                    }
                                }
                                // On failure one of the resident's four ZyuminParaNow_ values is
                                // lowered. The Rndm(8) draw gives both the penalty and, through %
                                // 4, which of the four values takes it.
                                if (GameForm.JobNextOK == 0)
                                {
                                    GameForm.EventCall[64]++;
                                    GameForm.JobNextDown = GameForm.Rndm(8);

                                    // A penalty of 4 or more is cut by 4 when the chosen value is
                                    // already 50 or lower; taking 4 away keeps the same % 4 index.
                                    // JobNextDown 6 hits index 2: on a value of 45 it becomes 2,
                                    // so 45 drops to 43, while on a value of 60 it stays 6 and 60
                                    // drops to 54.
                                    if (GameForm.ZyuminParaNow_[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.JobNextDown % 4] <= 50 && GameForm.JobNextDown >= 4)
                                    {
                                        GameForm.JobNextDown -= 4;
                                    }
                                    if (GameForm.JobNextDown <= 0)
                                    {
                                        GameForm.JobNextDown = 0;
                                    }
                                    // After the subtraction the value is floored at 1, so a
                                    // penalty cannot leave it at 0 or below.
                                    GameForm.ZyuminParaNow_[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.JobNextDown % 4] -= (short)GameForm.JobNextDown;
                                    if (GameForm.ZyuminParaNow_[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.JobNextDown % 4] < 1)
                                    {
                                        GameForm.ZyuminParaNow_[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.JobNextDown % 4] = 1;
                                    }
                                }
                                // JobChosenMax counts attempts, successful or not, so after the
                                // first attempt the JobKyuyo rule above no longer applies.
                                // RefreshShikin is set to -9999, and FormX 2 moves on to the
                                // result step.
                                GameForm.JobChosenMax++;
                                GameForm.RefreshShikin = -9999;
                                GameForm.FormX = 2;
                            }
                        }
                        else
                        {
                            GameForm.ModeForm = 32;
                            GameForm.LoadForm(GameForm.ModeForm);
                            GameForm.KeyTime = -999;
                        }
                    }
                    // Key 4194304 leaves without paying. It restores the mode 32 list state that
                    // was stored with SaveForm before mode 26 was entered.
                    if (canvas_.CheckKeyPulse(4194304))
                    {
                        GameForm.ModeForm = 32;
                        GameForm.LoadForm(GameForm.ModeForm);
                        GameForm.KeyTime = -999;
                    }
                }
                else if (GameForm.FormX == 2)
                {
                    // The result step acts only while FormUnload is 1 and clears it at once. A
                    // single press is therefore handled once, until FormUnload is set to 1 again.
                    if (canvas_.CheckKeyPulse(1048576) && GameForm.FormUnload == 1)
                    {
                        GameForm.FormUnload = 0;
                        // On success the new job is written into the ZyuminJobIndex slot of the
                        // resident row that HumanZyumin gives for this human. SerchNewTaikai is
                        // then called, and the window closes to mode 0 with ObjecRefresh set. On
                        // failure the job list reopens from its saved state.
                        if (GameForm.JobNextOK == 1)
                        {
                            //住民の職業変更
                            GameForm.ZyuminJobIndex[GameForm.HumanZyumin[GameForm.HumanIndex]] = (sbyte)GameForm.JobNextIndex;
                            GameForm.SerchNewTaikai();
                            GameForm.ObjecRefresh = 1;
                            GameForm.ModeForm = 0;
                            GameForm.KeyTime = -999;
                        }
                        else
                        {
                            GameForm.ModeForm = 32;
                            GameForm.LoadForm(GameForm.ModeForm);
                        }
                    }
                }
                return true;
            }
            //-----------------------------------------

            if (GameForm.ModeForm == 27)//Window_法令集
            {
                // StatusX wraps over 15 entries, 0 to 14: moving below 0 gives 14, and moving
                // above 14 gives 0.
                if (canvas_.CheckKeyRepeat(262144))
                {
                    GameForm.StatusX--;
                    if (GameForm.StatusX < 0)
                    {
                        GameForm.StatusX = 14;
                    }
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    GameForm.StatusX++;
                    if (GameForm.StatusX > 14)
                    {
                        GameForm.StatusX = 0;
                    }
                }
                // Closes to mode 0 on key 1048576, or on key state 64 when Config.DEBUG_CMD is
                // set; modes 29, 43, 45 and 46 use the same debug shortcut. There is no return
                // here, so control goes on through the later checks, and only the MainMode 99
                // block can still match.
                if (canvas_.CheckKeyPulse(1048576) || Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    GameForm.KeyPress = 0;
                    GameForm.ModeForm = 0;
                }
            }
            //----------------------------------------
            if (GameForm.ModeForm == 28)//Window_政府の御用聞き
            {
                // StatusX wraps over ListMax entries in both directions, and KeyAnimeT restarts on
                // every move. With ListMax 0, key 65536 leaves StatusX at -1. This mode only moves
                // the cursor; no key closes it here.
                if (canvas_.CheckKeyRepeat(262144))
                {
                    GameForm.StatusX++;
                    if (GameForm.StatusX > GameForm.ListMax - 1)
                    {
                        GameForm.StatusX = 0;
                    }
                    GameForm.KeyAnimeT = 0;
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    GameForm.StatusX--;
                    if (GameForm.StatusX < 0)
                    {
                        GameForm.StatusX = GameForm.ListMax - 1;
                    }
                    GameForm.KeyAnimeT = 0;
                }
                return true;
            }
            //----------------------------------------
            if (GameForm.ModeForm == 29)//Window_会話
            {
                // The yes/no choice toggles only on the last page, (KaiwaMax - 1) / 3, and only
                // when EventYesNo is 0 or more. With KaiwaMax 7 the last page is 2, so these keys
                // do nothing on pages 0 and 1. A negative EventYesNo, which a closing conversation
                // sets to -1, is never changed here.
                if (canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(65536))
                {
                    if (GameForm.KaiwaPage >= ((GameForm.KaiwaMax - 1) / 3))
                    {
                        if (GameForm.EventYesNo >= 0)
                        {
                            GameForm.EventYesNo++;
                            GameForm.EventYesNo %= 2;
                        }
                    }
                }
                // Advancing is gated by FormUnload as in mode 26: each accepted press clears the
                // flag.
                if (canvas_.CheckKeyPulse(1048576) || Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    if (GameForm.FormUnload == 1)
                    {
                        GameForm.FormUnload = 0;
                        // Each page holds three of the KaiwaMax lines, hence the comparison with
                        // (KaiwaMax - 1) / 3. Before the last page, a press only turns the page
                        // and restarts EventTextTime.
                        if (GameForm.KaiwaPage < ((GameForm.KaiwaMax - 1) / 3))
                        {
                            GameForm.EventTextTime = 0;
                            GameForm.KaiwaPage++;
                        }
                        else
                        {
                            // Closing resets the page and the text timer, so the next conversation
                            // starts at page 0.
                            GameForm.EventTextTime = 0;
                            GameForm.KaiwaPage = 0;
                            GameForm.ModeForm = 0;
                            // Money queued by other windows, such as the ranking bonus of mode 43,
                            // is paid here through Calcu with its stored mode. It is then cleared
                            // so it is not paid twice.
                            if (GameForm.EventNextShikin != 0)
                            {
                                GameForm.Calcu(GameForm.EventNextShikin, GameForm.EventNextShikinMode);
                            }
                            GameForm.EventNextShikin = 0;
                            // A queued news item (KaiwaNextNews 0 or more) takes priority: its
                            // body opens a new conversation and ModeForm becomes 13.
                            // EventActionMode is still cleared below, so an action pending
                            // alongside the news is dropped.
                            if (GameForm.KaiwaNextNews >= 0)
                            {
                                GameForm.AddKaiwa(GameForm.NewsHonbun[GameForm.KaiwaNextNews], 0, 0, 13, 6);
                                GameForm.ModeForm = 13;
                            }
                            else
                            {
                                // EventActionMode selects the follow-up. 0 switches to a queued
                                // BGM when SoundNextBGM is positive, 1 does nothing, 2 stops the
                                // BGM and explains the new TownScale, and 3 raises research maxima
                                // for the current resident's job.
                                if (GameForm.EventActionMode == 0)
                                {
                                    GameForm.ModeForm = 0;
                                    if (GameForm.SoundNextBGM > 0)
                                    {
                                        GameForm.SoundBGM = GameForm.SoundNextBGM;
                                        GameForm.SoundNextBGM = 0;
                                        GameForm.SoundPlay(0, GameForm.SoundBGM);
                                    }
                                    GameForm.EventActionMode = 0;
                                }
                                else if (GameForm.EventActionMode == 1)
                                {
                                }
                                else if (GameForm.EventActionMode == 2)
                                {
                                    GameForm.SoundPlay(0, -1);
                                    // Each TownScale step adds to IzyuMax: 1 for scale 1, and 2
                                    // each for scales 2, 3 and 4. Any other scale only stops the
                                    // music.
                                    if (GameForm.TownScale == 1)
                                    {
                                        GameForm.AddKaiwa("街の規模があがると、新しく研究できる産業や転入者が増えて更に大規模に発展しやすくなります!!", 0);
                                        GameForm.IzyuMax++;
                                    }
                                    if (GameForm.TownScale == 2)
                                    {
                                        GameForm.AddKaiwa("なかなか順調な成長をしていますね。この後さらに街を発展させるには『専門街』が不可欠のようです。/専門街とは、いくつかの建物が密集した地域に与えられる名称です。/一覧メニューの専門街辞典を見ながら建設に挑戦してみましょう。", 0);
                                        GameForm.IzyuMax++;
                                        GameForm.IzyuMax++;
                                    }
                                    if (GameForm.TownScale == 3)
                                    {
                                        GameForm.AddKaiwa("ついに大都市にすることができました!!/わたしも長年頑張ってきた甲斐がありました…感動で涙が出そうです。/新しい産業も生まれるようですし、ここで満足することなく更に充実した街開発が行えるといいですね…", 0);
                                        GameForm.IzyuMax++;
                                        GameForm.IzyuMax++;
                                    }
                                    if (GameForm.TownScale == 4)
                                    {
                                        GameForm.AddKaiwa("なんと…わたしも秘書業界でひそかに聞いていた『財閥都市』が現実のものになるなんて…/ついに世界有数の街になりましたね。今までご苦労様でした。/私達もまさかここまでたどり着く人がいるとは思いませんでした。いえ、こちらの話です。/今後も心行くまで伸び伸びと街開発をして下さい!!", 0);
                                        GameForm.IzyuMax++;
                                        GameForm.IzyuMax++;
                                    }
                                }
                                else if (GameForm.EventActionMode == 3)
                                {
                                    // JobMasterKenkyu is indexed by the job of the resident at
                                    // HumanIndex, and its four entries are passed to AddKenkyuMax
                                    // as the four amounts.
                                    GameForm.AddKenkyuMax(GameForm.HumanIndex, GameForm.JobMasterKenkyu[GameForm.ZyuminJobIndex[GameForm.HumanZyumin[GameForm.HumanIndex]]][0], GameForm.JobMasterKenkyu[GameForm.ZyuminJobIndex[GameForm.HumanZyumin[GameForm.HumanIndex]]][1], GameForm.JobMasterKenkyu[GameForm.ZyuminJobIndex[GameForm.HumanZyumin[GameForm.HumanIndex]]][2], GameForm.JobMasterKenkyu[GameForm.ZyuminJobIndex[GameForm.HumanZyumin[GameForm.HumanIndex]]][3]);
                                }
                            }

                            // Both are reset on every close. The next conversation therefore
                            // starts with no action and with EventYesNo at -1, which keeps the
                            // yes/no toggle above disabled until EventYesNo is set again.
                            GameForm.EventActionMode = 0;
                            GameForm.EventYesNo = -1;
                        }
                        GameForm.KeyTime = -999;
                    }
                }
                return true;
            }
            //----------------------------------------
            if (GameForm.ModeForm == 30)//Window_ﾋﾁｮｳ辞典
            {
                // The list shows six rows, StatusY 0 to 5, over a scroll offset FormY, and the
                // selected entry is TikaList[FormY + StatusY]. Moving above row 0 scrolls up;
                // moving above the first entry wraps to the last page. With TikaListMax 10 that
                // gives FormY 4 and StatusY 5, which selects entry 9.
                if (canvas_.CheckKeyRepeat(131072))
                {
                    GameForm.StatusY--;
                    if (GameForm.StatusY < 0)
                    {
                        GameForm.StatusY = 0;
                        GameForm.FormY--;
                        if (GameForm.FormY < 0)
                        {
                            GameForm.StatusY = 5;
                            GameForm.FormY = GameForm.TikaListMax - 5 - 1;
                            // For a list shorter than six, TikaListMax - 6 is negative, so FormY
                            // is floored at 0 while StatusY is still 5. The cursor can then rest
                            // on an empty row, which the bounds check on key 1048576 ignores.
                            if (GameForm.FormY < 0)
                            {
                                GameForm.FormY = 0;
                            }
                        }
                    }
                    GameForm.ScrollTextTime = 0;
                }
                // Moving below row 5 scrolls down, and scrolling past the last full page (FormY
                // above TikaListMax - 6) wraps to the top. With TikaListMax 10, row 5 at FormY 4
                // wraps to FormY 0, row 0.
                if (canvas_.CheckKeyRepeat(524288))
                {
                    GameForm.StatusY++;
                    if (GameForm.StatusY > 5)
                    {
                        GameForm.StatusY = 5;
                        GameForm.FormY++;
                        if (GameForm.FormY > GameForm.TikaListMax - 5 - 1)
                        {
                            GameForm.StatusY = 0;
                            GameForm.FormY = 0;
                        }
                    }
                    GameForm.ScrollTextTime = 0;
                }
                // Key 4194304 returns to mode TYPE_TEST2 with StatusY set to 1 + FormX.
                if (canvas_.CheckKeyPulse(4194304))
                {
                    GameForm.ModeForm = TYPE_TEST2;
                    GameForm.StatusY = 1 + GameForm.FormX;
                    GameForm.KeyPress = 0;
                }
                if (canvas_.CheckKeyPulse(1048576))
                {
                    // Only rows that map to a real entry act.
                    if (GameForm.FormY + GameForm.StatusY < GameForm.TikaListMax)
                    {
                        // Starts a pointer move to the chosen building: HosokuSX/SY take the
                        // current pointer, and HosokuGX/GY take a target derived from the
                        // building's tile. Across, the target is x*30 - y*30 + 30; down, it is
                        // x*15 + y*15 + 17, lifted by 15 for every whole 20 of MapTakasa. Tile (4,
                        // 2) at height 40 gives (90, 77).
                        GameForm.PointerBill = GameForm.TikaList[GameForm.FormY + GameForm.StatusY];
                        GameForm.HosokuTime = 1;
                        GameForm.HosokuSX = GameForm.PointerX;
                        GameForm.HosokuSY = GameForm.PointerY;
                        GameForm.HosokuGX = GameForm.BillPointX[GameForm.PointerBill] * 30 - GameForm.BillPointY[GameForm.PointerBill] * 30 + 30;
                        GameForm.HosokuGY = GameForm.BillPointX[GameForm.PointerBill] * 15 + GameForm.BillPointY[GameForm.PointerBill] * 15 + 17 - ((GameForm.MapTakasa[GameForm.BillPointX[GameForm.PointerBill]][GameForm.BillPointY[GameForm.PointerBill]] / 20) * 15);
                        GameForm.ModeForm = 0;
                        GameForm.ModeMenu = 0;
                        GameForm.PointerTime = 40;
                        GameForm.KeyTime = -999;
                    }
                }
                return true;
            }
            //----------------------------------------
            if (GameForm.ModeForm == 32)//Window_職業辞典
            {
                // Same six-row scrolling as mode 30, bounded by ListMax, and the selected job is
                // List[FormY + StatusY]. Short lists floor FormY at 0 in the same way.
                if (canvas_.CheckKeyRepeat(131072))
                {
                    GameForm.StatusY--;
                    if (GameForm.StatusY < 0)
                    {
                        GameForm.StatusY = 0;
                        GameForm.FormY--;
                        if (GameForm.FormY < 0)
                        {
                            GameForm.StatusY = 5;
                            GameForm.FormY = (GameForm.ListMax - 5) - 1;
                            if (GameForm.FormY < 0)
                            {
                                GameForm.FormY = 0;
                            }
                        }
                    }
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    GameForm.StatusY++;
                    if (GameForm.StatusY > 5)
                    {
                        GameForm.StatusY = 5;
                        GameForm.FormY++;
                        if (GameForm.FormY > GameForm.ListMax - 5 - 1)
                        {
                            GameForm.StatusY = 0;
                            GameForm.FormY = 0;
                        }
                    }
                }
                // StatusX only toggles between 0 and 1 here.
                if (canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(65536))
                {
                    GameForm.StatusX++;
                    GameForm.StatusX %= 2;
                }
                // On page 0, key 4194304 closes to mode 0. On page 1 it resets the cursor and
                // scroll and goes to mode 6.
                if (canvas_.CheckKeyPulse(4194304))
                {
                    if (GameForm.FormPageNow == 0)
                    {
                        GameForm.ModeForm = 0;
                    }
                    if (GameForm.FormPageNow == 1)
                    {
                        GameForm.StatusX = 0;
                        GameForm.StatusY = 0;
                        GameForm.FormY = 0;
                        GameForm.ModeForm = 6;
                    }
                }
                if (canvas_.CheckKeyPulse(1048576))
                {
                    // Rows past the end of the list are ignored.
                    if (GameForm.FormY + GameForm.StatusY < GameForm.ListMax)
                    {
                        GameForm.JobIndex = GameForm.List[GameForm.FormY + GameForm.StatusY];
                        // Page 0 gathers the humans holding the chosen job into HumanList. Enabled
                        // humans with HumanZyumin 0 come first, each tested against
                        // ZyuminJobIndex[0]. Enabled humans with a resident row follow, each
                        // tested against its own row.
                        if (GameForm.FormPageNow == 0)
                        {
                            GameForm.HumanListMax = 0;
                            for (var i = 0; i < GameForm.HumanMax; i++)
                            {
                                if (GameForm.HumanEnabled[i] == 1 && GameForm.HumanZyumin[i] == 0)//住民登録なし
                                {
                                    if (GameForm.ZyuminJobIndex[GameForm.HumanZyumin[i]] == GameForm.JobIndex)//職業一致
                                    {
                                        GameForm.HumanList[GameForm.HumanListMax++] = i;
                                    }
                                }
                            }
                            for (var i = 0; i < GameForm.HumanMax; i++)
                            {
                                if (GameForm.HumanEnabled[i] == 1 && GameForm.HumanZyumin[i] > 0)//住民登録あり
                                {
                                    if (GameForm.ZyuminJobIndex[GameForm.HumanZyumin[i]] == GameForm.JobIndex)//職業一致
                                    {
                                        GameForm.HumanList[GameForm.HumanListMax++] = i;
                                    }
                                }
                            }
                            // BillNedan is refreshed from MapNedan at its tile for every enabled
                            // building, whether or not any human matched.
                            for (var i = 0; i < GameForm.BillMax; i++)
                            {
                                if (GameForm.BillEnabled[i] == 1)
                                {
                                    GameForm.BillNedan[i] = (short)GameForm.MapNedan(GameForm.BillPointX[i], GameForm.BillPointY[i]);
                                }
                            }
                            // Mode 19 opens only if at least one human matched: the list is saved
                            // with SaveForm, the cursor is reset, and ModeFormBack holds 32. With
                            // no match, the press changes nothing but the refreshed prices.
                            if (GameForm.HumanListMax > 0)
                            {
                                GameForm.SaveForm(GameForm.ModeForm);
                                GameForm.StatusX = 0;
                                GameForm.StatusY = 0;
                                GameForm.FormY = 0;
                                GameForm.FormPageNow = 0;
                                GameForm.ModeFormBack = GameForm.ModeForm;
                                GameForm.ModeForm = 19;
                            }
                        }
                        else if (GameForm.FormPageNow == 1)
                        {
                            // Page 1 handles a job change for the resident at HumanIndex. Picking
                            // the job that resident already holds opens the mode 15 prompt with
                            // caption 100 instead.
                            if (GameForm.JobIndex == GameForm.ZyuminJobIndex[GameForm.HumanZyumin[GameForm.HumanIndex]])//所属
                            {
                                GameForm.ModeFormBack = GameForm.ModeForm;
                                GameForm.ModeForm = 15;
                                GameForm.ModeCaption = 100;
                            }
                            else
                            {

                                // The list is saved so mode 26 can return to it through LoadForm.
                                // The animation counters, StatusX and FormX are reset so mode 26
                                // starts at its first step with the first choice marked.
                                GameForm.SaveForm(GameForm.ModeForm);
                                GameForm.JobNextIndex = GameForm.List[GameForm.FormY + GameForm.StatusY];
                                GameForm.FormTime = 0;
                                GameForm.FormTime2 = 0;
                                GameForm.TitleHumanAnime[0] = 0;
                                GameForm.TitleHumanJumpY[0] = 0;
                                GameForm.TitleBakuhaTime[0] = 0;
                                GameForm.TitleHumanCX[0] = 0;
                                GameForm.TitleTime = 0;
                                GameForm.StatusX = 0;
                                GameForm.FormX = 0;
                                GameForm.EventGraphic = 0;
                                GameForm.EventGChange(4, GameForm.EventGraphic);
                                // The fee scales with JobKyuyo in three bands: 30 or less costs
                                // double, 31 to 50 costs triple, and above 50 costs five times.
                                // JobKyuyo 30 costs 60, 31 costs 93, and 51 costs 255.
                                if (GameForm.JobKyuyo[GameForm.JobNextIndex] <= 30)
                                {
                                    GameForm.JobChangeHiyou = GameForm.JobKyuyo[GameForm.JobNextIndex] * 2;
                                }
                                else if (GameForm.JobKyuyo[GameForm.JobNextIndex] <= 50)
                                {
                                    GameForm.JobChangeHiyou = GameForm.JobKyuyo[GameForm.JobNextIndex] * 3;
                                }
                                else
                                {
                                    GameForm.JobChangeHiyou = GameForm.JobKyuyo[GameForm.JobNextIndex] * 5;
                                }
                                // JobChangePer holds the odds from JobChangeSeiko. Mode 26
                                // compares it with 30, 70 and a Rndm(100) draw.
                                GameForm.JobChangePer = GameForm.JobChangeSeiko(GameForm.HumanIndex, GameForm.JobNextIndex);
                                GameForm.ModeForm = 26;
                            }
                        }
                    }
                }
                return true;
            }
            //----------------------------------------
            if (GameForm.ModeForm == 33)//Window_製造
            {
                // StatusX wraps over ItemListMax, and FormTime restarts on every move.
                if (canvas_.CheckKeyRepeat(262144))
                {
                    GameForm.StatusX++;
                    if (GameForm.StatusX > GameForm.ItemListMax - 1)
                    {
                        GameForm.StatusX = 0;
                    }
                    GameForm.FormTime = 0;
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    GameForm.StatusX--;
                    if (GameForm.StatusX < 0)
                    {
                        GameForm.StatusX = GameForm.ItemListMax - 1;
                    }
                    GameForm.FormTime = 0;
                }
                if (canvas_.CheckKeyPulse(4194304))
                {
                    GameForm.ModeForm = 0;
                    GameForm.KeyPress = 0;
                }
                // Only FormPageNow 0 reacts to key 1048576 here.
                if (canvas_.CheckKeyPulse(1048576))
                {
                    if (GameForm.FormPageNow == 0)
                    {
                        // The loop does not stop at the first shortfall. shortIndex therefore ends
                        // as the highest research type whose KenkyuPoint is below the item's
                        // ItemKenkyuP cost, and -1 means all four costs are covered. With costs
                        // (5, 0, 8, 2) and points (3, 1, 6, 9), types 0 and 2 are short, and type
                        // 2 is reported.
                        var shortIndex = -1;
                        for (var i = 0; i < 4; i++)
                        {
                            if (GameForm.KenkyuPoint[i] < GameForm.ItemKenkyuP[GameForm.ItemList[GameForm.StatusX]][i])
                            {
                                shortIndex = i;
                            }
                        }
                        if (shortIndex >= 0)
                        {
                            GameForm.AddKaiwa(MyFormBase.LT("<0>ﾎﾟｲﾝﾄが足りません…", MyFormBase.LT(GameForm.KenkyuName[shortIndex])), GameForm.ModeForm);
                        }
                        else if (GameForm.ItemHave[GameForm.ItemList[GameForm.StatusX]] >= 99)
                        {
                            GameForm.ModeFormBack = GameForm.ModeForm;
                            GameForm.ModeForm = 15;
                            GameForm.ModeCaption = 59;
                        }
                        else
                        {
                            // The four research costs are paid up front. Production then starts at
                            // ItemDevNow 1 of ItemDevMax 150, which mode 37 reads to report
                            // progress.
                            for (var i = 0; i < 4; i++)
                            {
                                GameForm.KenkyuPoint[i] -= GameForm.ItemKenkyuP[GameForm.ItemList[GameForm.StatusX]][i];
                            }
                            GameForm.ItemIndex = GameForm.ItemList[GameForm.StatusX];
                            GameForm.ItemDevIndex = GameForm.ItemIndex;
                            GameForm.ItemDevNow = 1;
                            GameForm.ItemDevMax = 150;
                            GameForm.AddMessage(0, -1, MyFormBase.LT("『<0>』の製造開始", MyFormBase.LT(GameForm.ItemName[GameForm.ItemIndex])));
                            GameForm.ModeMenu = 0;
                            GameForm.ModeForm = 0;
                            GameForm.KeyPress = 0;
                        }
                    }
                }
                return true;
            }
            //----------------------------------------
            if (GameForm.ModeForm == 34)//Window_一覧
            {
                // Two rows, StatusY 0 and 1, wrapping both ways.
                if (canvas_.CheckKeyRepeat(131072))
                {
                    GameForm.StatusY--;
                    if (GameForm.StatusY < 0)
                    {
                        GameForm.StatusY = 1;
                    }
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    GameForm.StatusY++;
                    if (GameForm.StatusY > 1)
                    {
                        GameForm.StatusY = 0;
                    }
                }
                // Key 4194304 or key 65536 closes. This path and the accepting path below both
                // keep StatusY in MenuZenkaiY for the current entry MenuList[MenuSubY].
                if (canvas_.CheckKeyPulse(4194304) || canvas_.CheckKeyRepeat(65536))
                {
                    GameForm.MenuZenkaiY[GameForm.MenuList[GameForm.MenuSubY]] = GameForm.StatusY;
                    GameForm.ModeForm = 0;
                    GameForm.KeyTime = -999;
                }
                // Key 1048576 or key 262144 accepts the row and clears ModeMenu.
                if (canvas_.CheckKeyPulse(1048576) || canvas_.CheckKeyPulse(262144))
                {
                    GameForm.ModeMenu = 0;
                    GameForm.MenuZenkaiY[GameForm.MenuList[GameForm.MenuSubY]] = GameForm.StatusY;
                    if (GameForm.StatusY == 0)
                    {
                        // Row 0 puts into List the building types with KentikuEnabled 2 and
                        // KentikuTimeKenkyu 0. Mode 39 sets KentikuTimeKenkyu to 1 when research
                        // on a type starts, which keeps that type out of this list.
                        var sortKey = new int[GameForm.KentikuMax];
                        GameForm.ListMax = 0;
                        for (var i = 0; i < GameForm.KentikuMax; i++)
                        {
                            if (GameForm.KentikuEnabled[i] == 2 && GameForm.KentikuTimeKenkyu[i] == 0)
                            {
                                GameForm.List[GameForm.ListMax++] = i;
                            }
                        }
                        for (var i = 0; i < GameForm.ListMax; i++)
                        {
                            for (var j = i; j > 0; j--)
                            {
                                if (sortKey[GameForm.List[j]] < sortKey[GameForm.List[j - 1]])
                                {
                                    var swap = GameForm.List[j - 1];
                                    GameForm.List[j - 1] = GameForm.List[j];
                                    GameForm.List[j] = swap;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        // An empty list only shows a message. Otherwise the cursor and scroll are
                        // reset and mode TYPE_SAVE_MENU opens, with the explanation shown once
                        // while HelpTalk[2] is 0.
                        if (GameForm.ListMax == 0)
                        {
                            GameForm.AddKaiwa("特に新しく研究できる建物はないようです。", 0);
                        }
                        else
                        {
                            GameForm.StatusX = 0;
                            GameForm.StatusY = 0;
                            GameForm.FormX = 0;
                            GameForm.FormY = 0;
                            GameForm.ModeForm = TYPE_SAVE_MENU;
                            if (GameForm.HelpTalk[2] == 0)
                            {
                                GameForm.HelpTalk[2] = 1;
                                GameForm.AddKaiwa("この画面で新しい産業を研究するとマップに建設できるようになります。/新しい産業を発見するには住民の職業や財閥の規模が関係し、研究を行うには研究ﾎﾟｲﾝﾄを消費します。/育てた産業は次のﾌﾟﾚｲ時や他ﾏｯﾌﾟにも自動的に引き継がれます。", GameForm.ModeForm);
                            }
                        }
                    }
                    else if (GameForm.StatusY == 1)
                    {
                        // Row 1 lists every Taikai whose TaikaiEnabled is 2 or more and opens mode
                        // 40 with EventGraphic 3. HelpTalk[13] makes its explanation appear only
                        // once.
                        GameForm.StatusX = 0;
                        GameForm.StatusY = 0;
                        GameForm.FormX = 0;
                        GameForm.FormY = 0;
                        GameForm.FormPageNow = 0;
                        GameForm.ListMax = 0;
                        for (var i = 0; i < GameForm.TaikaiMax; i++)
                        {
                            if (GameForm.TaikaiEnabled[i] >= 2)
                            {
                                GameForm.List[GameForm.ListMax++] = i;
                            }
                        }
                        GameForm.EventGraphic = 3;
                        GameForm.EventGChange(4, GameForm.EventGraphic);
                        GameForm.ModeForm = 40;
                        if (GameForm.HelpTalk[13] == 0)
                        {
                            GameForm.HelpTalk[13] = 1;
                            GameForm.AddKaiwa("この画面から研究ﾎﾟｲﾝﾄとお金を使って町おこしを実施できます。/効果は一時的なものですが、住民達が普段と違った生活をして新しい発見があるかもしれません。/専門的な職業の住民が増えると実施できる町おこしは増えて行くようです。", GameForm.ModeForm);
                        }
                    }
                }
                return true;
            }
            //----------------------------------------
            if (GameForm.ModeForm == 35)//help
            {
                // Either key closes this window to mode 1, not mode 0.
                if (canvas_.CheckKeyPulse(4194304) || canvas_.CheckKeyPulse(1048576))
                {
                    GameForm.ModeForm = 1;
                    GameForm.KeyPress = 0;
                }
                return true;
            }

            //----------------------------------------
            if (GameForm.ModeForm == 36)//スロット
            {
                // StatusX cycles through 0, 1 and 2. Key 1048576 also advances it, and key 65536
                // steps back.
                if (canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyPulse(1048576))
                {
                    GameForm.StatusX++;
                    if (GameForm.StatusX > 2)
                    {
                        GameForm.StatusX = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    GameForm.StatusX--;
                    if (GameForm.StatusX < 0)
                    {
                        GameForm.StatusX = 2;
                    }
                }
                // Leaves to mode TYPE_TEST2 and restores that window's saved state with LoadForm.
                if (canvas_.CheckKeyPulse(4194304))
                {
                    GameForm.ModeForm = TYPE_TEST2;
                    GameForm.LoadForm(GameForm.ModeForm);
                }
                return true;
            }
            //------------------------------------------
            if (GameForm.ModeForm == 37)//Window_研究
            {
                // Page 0 shows five rows (StatusY 0 to 4) and other pages six, so extraRow widens
                // the limits used in both scroll directions. On page 0 with ItemListMax 12, the
                // last page has FormY 7, and row 4 selects entry 11.
                var extraRow = 0;
                if (GameForm.FormPageNow > 0)
                {
                    extraRow = 1;
                }
                if (canvas_.CheckKeyRepeat(131072))
                {
                    GameForm.StatusY--;
                    if (GameForm.StatusY < 0)
                    {
                        GameForm.StatusY = 0;
                        GameForm.FormY--;
                        if (GameForm.FormY < 0)
                        {
                            GameForm.StatusY = 4 + extraRow;
                            GameForm.FormY = GameForm.ItemListMax - (4 + extraRow) - 1;
                            // Short lists floor FormY at 0, which can leave the cursor below the
                            // last entry; key 1048576 ignores such rows.
                            if (GameForm.FormY < 0)
                            {
                                GameForm.FormY = 0;
                            }
                        }
                    }
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    GameForm.StatusY++;
                    if (GameForm.StatusY > 4 + extraRow)
                    {
                        GameForm.StatusY = 4 + extraRow;
                        GameForm.FormY++;
                        if (GameForm.FormY > GameForm.ItemListMax - (4 + extraRow) - 1)
                        {
                            GameForm.StatusY = 0;
                            GameForm.FormY = 0;
                        }
                    }
                }
                // StatusX toggles only on page 0.
                if (GameForm.FormPageNow == 0 && (canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(65536)))
                {
                    GameForm.StatusX++;
                    GameForm.StatusX %= 2;
                }
                if (canvas_.CheckKeyPulse(1048576))
                {
                    if (GameForm.FormY + GameForm.StatusY < GameForm.ItemListMax)
                    {
                        // ItemIndex is set before the page checks, so every page works on the
                        // selected entry.
                        GameForm.ItemIndex = GameForm.ItemList[GameForm.FormY + GameForm.StatusY];
                        // Page 0 starts production, checked in this order: a production already
                        // running blocks everything, then a shortfall of any research type, then a
                        // full stock of 99.
                        if (GameForm.FormPageNow == 0)
                        {
                            // As in mode 33, shortIndex reports the highest short research type.
                            var shortIndex = -1;
                            for (var i = 0; i < 4; i++)
                            {
                                if (GameForm.KenkyuPoint[i] < GameForm.ItemKenkyuP[GameForm.ItemIndex][i])
                                {
                                    shortIndex = i;
                                }
                            }
                            // ItemDevNow is set to 1 when production starts, so a value above 0
                            // blocks a new one. The message shows ItemDevNow * 100 / ItemDevMax in
                            // whole percent: 75 of 150 gives 50.
                            if (GameForm.ItemDevNow > 0)
                            {
                                GameForm.AddKaiwa(MyFormBase.LT("現在<0>の製造を <1>%まで進めています。終わるまで少々お待ち下さい。", MyFormBase.LT(GameForm.ItemName[GameForm.ItemDevIndex]) + "\t" + (GameForm.ItemDevNow * 100 / GameForm.ItemDevMax)), GameForm.ModeForm);
                            }
                            else if (shortIndex >= 0)
                            {
                                GameForm.AddKaiwa(MyFormBase.LT("<0>ﾎﾟｲﾝﾄが足りません…", MyFormBase.LT(GameForm.KenkyuName[shortIndex])), GameForm.ModeForm);
                            }
                            else if (GameForm.ItemHave[GameForm.ItemIndex] >= 99)
                            {
                                GameForm.ModeFormBack = GameForm.ModeForm;
                                GameForm.ModeForm = 15;
                                GameForm.ModeCaption = 59;
                            }
                            else
                            {
                                for (var i = 0; i < 4; i++)
                                {
                                    GameForm.KenkyuPoint[i] -= GameForm.ItemKenkyuP[GameForm.ItemIndex][i];
                                }
                                GameForm.ItemDevIndex = GameForm.ItemIndex;
                                GameForm.ItemDevNow = 1;
                                GameForm.ItemDevMax = 150;
                                GameForm.AddMessage(0, -1, MyFormBase.LT("『<0>』の製造開始", MyFormBase.LT(GameForm.ItemName[GameForm.ItemIndex])));
                                GameForm.ModeMenu = 0;
                                GameForm.ModeForm = 0;
                                GameForm.KeyPress = 0;
                            }
                        }
                        else if (GameForm.ItemHave[GameForm.ItemIndex] > 0)
                        {
                            GameForm.SaveForm(GameForm.ModeForm);
                            // Page 2 refuses items whose ItemUser is 0, and page 1 refuses items
                            // whose ItemUser is 1. Each refusal shows a message without using the
                            // item.
                            if (GameForm.FormPageNow == 2 && GameForm.ItemUser[GameForm.ItemIndex] == 0)
                            {
                                GameForm.AddKaiwa(MyFormBase.LT("<0>は住民にしか使えません。", MyFormBase.LT(GameForm.ItemName[GameForm.ItemIndex])), GameForm.ModeForm);
                            }
                            else if (GameForm.FormPageNow == 1 && GameForm.ItemUser[GameForm.ItemIndex] == 1)
                            {
                                GameForm.AddKaiwa(MyFormBase.LT("<0>は会社にしか使えません。", MyFormBase.LT(GameForm.ItemName[GameForm.ItemIndex])), GameForm.ModeForm);
                            }
                            else
                            {
                                // One item is used, and KentikuIndex becomes the building type of
                                // the bill at BillIndex for the building effects below.
                                // ItemKoukaNow ends as the value before the effect, or 0 when
                                // nothing changed. ItemKoukaFuki stays -1 unless one of the cases
                                // below sets it.
                                GameForm.ItemHave[GameForm.ItemIndex]--;
                                GameForm.KentikuIndex = GameForm.BillKentiku[GameForm.BillIndex];
                                GameForm.EventGraphic = 0;
                                GameForm.EventGChange(4, GameForm.EventGraphic);
                                var motoUp = 0;
                                var nowUp = 0;
                                GameForm.ItemKoukaNow = 0;
                                GameForm.ItemKoukaFuki = -1;
                                // ItemPoint 1 to 4 raise one of four parameters, at index
                                // ItemPoint - 1.
                                if (GameForm.ItemPoint[GameForm.ItemIndex] >= 1 && GameForm.ItemPoint[GameForm.ItemIndex] <= 4)
                                {
                                    // Page 1 raises both the resident's base value ZyuminParaMoto
                                    // and current value ZyuminParaNow_. The gains shrink across
                                    // the base bands under 20, 20 to 39, 40 to 59, 60 to 79, and
                                    // 80 up, and nowUp starts from motoUp plus an extra draw. For
                                    // a base of 35, motoUp is 2 + Rndm(4) and nowUp is motoUp + 1
                                    // + Rndm(4); draws of 1 and 2 give 3 and 6.
                                    if (GameForm.FormPageNow == 1)//本人
                                    {
                                        GameForm.ItemKoukaNow = GameForm.ZyuminParaNow(GameForm.HumanZyumin[GameForm.HumanIndex], GameForm.ItemPoint[GameForm.ItemIndex] - 1);
                                        if (GameForm.ZyuminParaMoto[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.ItemPoint[GameForm.ItemIndex] - 1] < 20)
                                        {
                                            motoUp = 3 + GameForm.Rndm(5);
                                            nowUp = motoUp + GameForm.Rndm(5);
                                        }
                                        else if (GameForm.ZyuminParaMoto[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.ItemPoint[GameForm.ItemIndex] - 1] < 40)
                                        {
                                            motoUp = 2 + GameForm.Rndm(4);
                                            nowUp = motoUp + 1 + GameForm.Rndm(4);
                                        }
                                        else if (GameForm.ZyuminParaMoto[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.ItemPoint[GameForm.ItemIndex] - 1] < 60)
                                        {
                                            motoUp = 1 + GameForm.Rndm(3);
                                            nowUp = motoUp + GameForm.Rndm(3);
                                        }
                                        else if (GameForm.ZyuminParaMoto[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.ItemPoint[GameForm.ItemIndex] - 1] < 80)
                                        {
                                            motoUp = 1 + GameForm.Rndm(2);
                                            nowUp = motoUp + GameForm.Rndm(2);
                                        }
                                        else
                                        {
                                            // In the top band motoUp is 1 + Rndm(2) - 1, which is
                                            // Rndm(2) alone.
                                            motoUp = 1 + GameForm.Rndm(2) - 1;
                                            nowUp = motoUp + GameForm.Rndm(2);
                                        }
                                        // Both gains are trimmed so neither value passes 100: a
                                        // base of 98 with motoUp 3 is cut to 2.
                                        if (motoUp + GameForm.ZyuminParaMoto[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.ItemPoint[GameForm.ItemIndex] - 1] > 100)
                                        {
                                            motoUp = 100 - GameForm.ZyuminParaMoto[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.ItemPoint[GameForm.ItemIndex] - 1];
                                        }
                                        if (nowUp + GameForm.ZyuminParaNow(GameForm.HumanZyumin[GameForm.HumanIndex], GameForm.ItemPoint[GameForm.ItemIndex] - 1) > 100)
                                        {
                                            nowUp = 100 - GameForm.ZyuminParaNow_[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.ItemPoint[GameForm.ItemIndex] - 1];
                                        }
                                        GameForm.ZyuminParaNow_[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.ItemPoint[GameForm.ItemIndex] - 1] += (short)nowUp;
                                        GameForm.ZyuminParaMoto[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.ItemPoint[GameForm.ItemIndex] - 1] += (short)motoUp;
                                        // When the current value does not rise at all,
                                        // ItemKoukaNow is zeroed so no effect is shown. Otherwise
                                        // a positive prior value sets ItemKoukaFuki to 35.
                                        if (nowUp == 0)
                                        {
                                            GameForm.ItemKoukaNow = 0;
                                        }
                                        if (GameForm.ItemKoukaNow > 0)
                                        {
                                            GameForm.ItemKoukaFuki = 35;
                                        }
                                    }
                                    else//建物
                                    {
                                        // Page 2 raises the building type instead. The bands use
                                        // the current SubKentikuPara value, and motoUp is added to
                                        // that type's KentikuUpSeikaku entry, capped at 100.
                                        GameForm.ItemKoukaNow = GameForm.SubKentikuPara(GameForm.KentikuIndex, GameForm.ItemPoint[GameForm.ItemIndex] - 1);
                                        // graphBefore keeps the SubEikyoGraph step of the old
                                        // value, so the effect only counts if that step changes.
                                        var graphBefore = GameForm.SubEikyoGraph(GameForm.ItemKoukaNow);
                                        if (GameForm.ItemKoukaNow < 20)
                                        {
                                            motoUp = 3 + GameForm.Rndm(5);
                                        }
                                        else if (GameForm.ItemKoukaNow < 40)
                                        {
                                            motoUp = 2 + GameForm.Rndm(4);
                                        }
                                        else if (GameForm.ItemKoukaNow < 60)
                                        {
                                            motoUp = 1 + GameForm.Rndm(3);
                                        }
                                        else if (GameForm.ItemKoukaNow < 80)
                                        {
                                            motoUp = 1 + GameForm.Rndm(2);
                                        }
                                        else
                                        {
                                            motoUp = 1 + GameForm.Rndm(2) - 1;
                                        }
                                        GameForm.KentikuUpSeikaku[GameForm.KentikuIndex][0 + GameForm.ItemPoint[GameForm.ItemIndex] - 1] += (sbyte)motoUp;
                                        if (GameForm.KentikuUpSeikaku[GameForm.KentikuIndex][0 + GameForm.ItemPoint[GameForm.ItemIndex] - 1] > 100)
                                        {
                                            GameForm.KentikuUpSeikaku[GameForm.KentikuIndex][0 + GameForm.ItemPoint[GameForm.ItemIndex] - 1] = 100;
                                        }
                                        Print(GameForm.ItemKoukaNow + " から " + GameForm.SubKentikuPara(GameForm.KentikuIndex, GameForm.ItemPoint[GameForm.ItemIndex] - 1));
                                        // If the raise leaves the SubEikyoGraph step unchanged,
                                        // ItemKoukaNow is zeroed and no effect is shown, although
                                        // KentikuUpSeikaku did grow.
                                        if (graphBefore == GameForm.SubEikyoGraph(GameForm.SubKentikuPara(GameForm.KentikuIndex, GameForm.ItemPoint[GameForm.ItemIndex] - 1)))
                                        {
                                            GameForm.ItemKoukaNow = 0;
                                        }
                                        if (GameForm.ItemKoukaNow > 0)
                                        {
                                            GameForm.ItemKoukaFuki = 35;
                                        }
                                    }
                                }
                                else if (GameForm.ItemPoint[GameForm.ItemIndex] == 5)//豪邸を高級居住地に近づける
                                {
                                    // ItemPoint 5, 6 and 7 share one pattern. Read a derived
                                    // value, raise a counter capped at 100, read the value again,
                                    // and show an effect only if the value changed. Here the value
                                    // is MapNedan at the bill's tile, and the counter is
                                    // BillItemKaisu of that bill.
                                    GameForm.ItemKoukaNow = GameForm.MapNedan(GameForm.BillPointX[GameForm.BillIndex], GameForm.BillPointY[GameForm.BillIndex]);
                                    GameForm.BillItemKaisu[GameForm.BillIndex]++;
                                    if (GameForm.BillItemKaisu[GameForm.BillIndex] > 100)
                                    {
                                        GameForm.BillItemKaisu[GameForm.BillIndex] = 100;
                                    }
                                    nowUp = GameForm.MapNedan(GameForm.BillPointX[GameForm.BillIndex], GameForm.BillPointY[GameForm.BillIndex]);
                                    if (GameForm.ItemKoukaNow == nowUp)
                                    {
                                        GameForm.ItemKoukaNow = 0;
                                    }
                                    if (GameForm.ItemKoukaNow > 0)
                                    {
                                        GameForm.ItemKoukaFuki = 35;
                                    }
                                }
                                else if (GameForm.ItemPoint[GameForm.ItemIndex] == 6)//散歩道具
                                {
                                    // Here the value is SubHumanWalk for the human at HumanIndex,
                                    // read before and after raising HumanWalkPItem.
                                    GameForm.ItemKoukaNow = GameForm.SubHumanWalk(GameForm.HumanIndex, 0);
                                    GameForm.HumanWalkPItem[GameForm.HumanIndex]++;
                                    if (GameForm.HumanWalkPItem[GameForm.HumanIndex] > 100)
                                    {
                                        GameForm.HumanWalkPItem[GameForm.HumanIndex] = 100;
                                    }
                                    nowUp = GameForm.SubHumanWalk(GameForm.HumanIndex, 0);
                                    if (GameForm.ItemKoukaNow == nowUp)
                                    {
                                        GameForm.ItemKoukaNow = 0;
                                    }
                                    if (GameForm.ItemKoukaNow > 0)
                                    {
                                        GameForm.ItemKoukaFuki = 35;
                                    }
                                }
                                else if (GameForm.ItemPoint[GameForm.ItemIndex] == 7)//セールス
                                {
                                    // Here the value is CallHanbai for the bill. The counter is
                                    // kept per building type,
                                    // KentikuItemMax[BillKentiku[BillIndex]], not per bill.
                                    GameForm.ItemKoukaNow = GameForm.CallHanbai(GameForm.BillIndex);

                                    Print(GameForm.ItemKoukaNow + "使用前");
                                    GameForm.KentikuItemMax[GameForm.BillKentiku[GameForm.BillIndex]]++;
                                    if (GameForm.KentikuItemMax[GameForm.BillKentiku[GameForm.BillIndex]] > 100)
                                    {
                                        GameForm.KentikuItemMax[GameForm.BillKentiku[GameForm.BillIndex]] = 100;
                                    }
                                    nowUp = GameForm.CallHanbai(GameForm.BillIndex);
                                    Print(GameForm.CallHanbai(GameForm.BillIndex) + "使用後");
                                    if (GameForm.ItemKoukaNow == nowUp)
                                    {
                                        GameForm.ItemKoukaNow = 0;
                                    }
                                    if (GameForm.ItemKoukaNow > 0)
                                    {
                                        GameForm.ItemKoukaFuki = 35;
                                    }
                                }
                                else if (GameForm.ItemPoint[GameForm.ItemIndex] == 8)//芸名
                                {
                                    // ItemPoint 8 and 15 only open a conversation about the
                                    // resident and set ItemKoukaFuki to 34; the change itself is
                                    // not made in this method.
                                    GameForm.AddKaiwa(MyFormBase.LT("<0>さんを改名します!!", GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]]), 0, 0, 14, 3);
                                    GameForm.ItemKoukaFuki = 34;
                                }
                                else if (GameForm.ItemPoint[GameForm.ItemIndex] == TYPE_SAVE_MENU)
                                {
                                    GameForm.ItemKoukaFuki = 59;
                                    GameForm.ItemKigaeTimeDay = GameForm.TimeDay + TYPE_SAVE_MENU;
                                    GameForm.ItemKigaeFace = GameForm.ZyuminFace[GameForm.HumanZyumin[GameForm.HumanIndex]];
                                    GameForm.ItemKigaeBody = GameForm.ZyuminBody[GameForm.HumanZyumin[GameForm.HumanIndex]];
                                    GameForm.AddKaiwa(MyFormBase.LT("街中が<0>さんの姿に!!", GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]]), 0, 0, TITLE_HEIGHT, 3);
                                }
                                else if (GameForm.ItemPoint[GameForm.ItemIndex] == 15)
                                {
                                    GameForm.AddKaiwa(MyFormBase.LT("<0>さんが引越します!!", GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]]), 0, 0, 14, 3);
                                    GameForm.ItemKoukaFuki = 34;
                                }
                                // FormX picks the result display: 3 for page 1, and 4 for page 2
                                // with EventKentiku set to the building type. ItemPoint 5 forces 4
                                // even from page 1. FormTime restarts, and mode 14 shows the
                                // result.
                                if (GameForm.FormPageNow == 1)
                                {
                                    GameForm.FormX = 3;
                                    GameForm.EventDrawBanzai = 3;
                                }
                                else if (GameForm.FormPageNow == 2)
                                {
                                    GameForm.FormX = 4;
                                    GameForm.EventKentiku = GameForm.KentikuIndex;
                                    GameForm.EventDrawBanzai = 3;
                                }
                                if (GameForm.ItemPoint[GameForm.ItemIndex] == 5)//豪邸
                                {
                                    GameForm.FormX = 4;
                                    GameForm.EventKentiku = GameForm.KentikuIndex;
                                }
                                GameForm.FormTime = 0;
                                GameForm.ModeForm = 14;
                            }
                        }
                    }
                }
                return true;
            }
            //------------------------------------------
            if (GameForm.ModeForm == 38)//Window_save
            {
                // StatusY is moved first and then wrapped to 0 or 1. Both pages use the same
                // two-slot wrap.
                if (canvas_.CheckKeyRepeat(131072))
                {
                    GameForm.StatusY--;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    GameForm.StatusY++;
                }
                if (GameForm.FormPageNow == 0)
                {
                    if (GameForm.StatusY < 0)
                    {
                        GameForm.StatusY = 1;
                    }
                    if (GameForm.StatusY > 1)
                    {
                        GameForm.StatusY = 0;
                    }
                }
                else if (GameForm.FormPageNow == 1)
                {
                    if (GameForm.StatusY < 0)
                    {
                        GameForm.StatusY = 1;
                    }
                    if (GameForm.StatusY > 1)
                    {
                        GameForm.StatusY = 0;
                    }
                }
                // Key 4194304 closes; on page 1 it also leaves StatusY at 1.
                if (canvas_.CheckKeyPulse(4194304))
                {
                    GameForm.ModeForm = 0;
                    if (GameForm.FormPageNow == 1)
                    {
                        GameForm.StatusY = 1;
                    }
                }
                if (canvas_.CheckKeyPulse(1048576))
                {
                    // Page 0 saves the game. Choosing a slot that is not the current SaveSlot and
                    // already has data (SlotSaveVersion above 0) first asks through the mode 15
                    // prompt, with caption 153 and YesNoX 1.
                    if (GameForm.FormPageNow == 0)
                    {
                        if (GameForm.StatusY <= 1)
                        {
                            if (GameForm.StatusY != GameForm.SaveSlot && GameForm.SlotSaveVersion[GameForm.StatusY] > 0)
                            {
                                GameForm.ModeFormBack = GameForm.ModeForm;
                                GameForm.ModeForm = 15;
                                GameForm.ModeCaption = 153;
                                GameForm.YesNoX = 1;
                            }
                            else
                            {
                                // An empty slot, or the current slot, is written at once by
                                // GamePlaySave.
                                GameForm.GamePlaySave(GameForm.StatusY);
                            }
                        }
                    }
                    else if (GameForm.FormPageNow == 1)
                    {
                        // Page 1 selects the active slot. An empty slot opens the mode 15 prompt
                        // with caption 4 and leaves SaveSlot unchanged.
                        if (GameForm.SlotSaveVersion[GameForm.StatusY] == 0)
                        {
                            GameForm.ModeFormBack = GameForm.ModeForm;
                            GameForm.ModeForm = 15;
                            GameForm.ModeCaption = 4;
                        }
                        else
                        {
                            GameForm.SaveSlot = GameForm.StatusY;
                        }
                        GameForm.KeyTime = -999;
                    }
                }
                return true;
            }
            //------------------------------------------
            if (GameForm.ModeForm == 39)//Window_研究住民
            {
                // StatusX toggles between 0 and 1.
                if (canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(65536))
                {
                    GameForm.StatusX++;
                    GameForm.StatusX %= 2;
                }
                // Key 4194304, like choosing StatusX 1, returns to mode TYPE_SAVE_MENU and
                // restores its saved state.
                if (canvas_.CheckKeyPulse(4194304))
                {
                    GameForm.ModeForm = TYPE_SAVE_MENU;
                    GameForm.LoadForm(GameForm.ModeForm);
                }
                if (canvas_.CheckKeyPulse(1048576))
                {
                    // StatusX 0 starts research on KentikuIndex. KentikuTimeKenkyu becomes 1,
                    // which keeps that type out of the mode 34 research list. The four KenkyuCost
                    // point amounts are deducted, and KenkyuCost index 4 is charged as money
                    // through Calcu with mode 6.
                    if (GameForm.StatusX == 0)
                    {
                        GameForm.KentikuTimeKenkyu[GameForm.KentikuIndex] = 1;
                        for (var i = 0; i < 4; i++)
                        {
                            GameForm.KenkyuPoint[i] -= GameForm.KenkyuCost(GameForm.KentikuIndex, i);
                        }
                        GameForm.Calcu(-GameForm.KenkyuCost(GameForm.KentikuIndex, 4), 6);
                        GameForm.AddMessage(0, -1, MyFormBase.LT("『<0>』の研究を開始", MyFormBase.LT(GameForm.KentikuName[GameForm.KentikuIndex])));
                        GameForm.ModeForm = 0;
                    }
                    else if (GameForm.StatusX == 1)
                    {
                        GameForm.ModeForm = TYPE_SAVE_MENU;
                        GameForm.LoadForm(GameForm.ModeForm);
                    }
                }
                return true;
            }
            //------------------------------------------
            if (GameForm.ModeForm == 40)//Window_イベント
            {
                // StatusX wraps over the ListMax events, and both vertical keys hold StatusY at 0.
                if (canvas_.CheckKeyRepeat(262144))
                {
                    GameForm.StatusX++;
                    if (GameForm.StatusX > GameForm.ListMax - 1)
                    {
                        GameForm.StatusX = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    GameForm.StatusX--;
                    if (GameForm.StatusX < 0)
                    {
                        GameForm.StatusX = GameForm.ListMax - 1;
                    }
                }
                if (canvas_.CheckKeyRepeat(131072))
                {
                    GameForm.StatusY--;
                    if (GameForm.StatusY < 0)
                    {
                        GameForm.StatusY = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    GameForm.StatusY++;
                    if (GameForm.StatusY > 0)
                    {
                        GameForm.StatusY = 0;
                    }
                }
                if (canvas_.CheckKeyPulse(1048576))
                {
                    // While TaikaiZikkoIndex is 0 or more, a press only names the event already
                    // running, so a second one cannot start.
                    if (GameForm.TaikaiZikkoIndex >= 0)
                    {
                        GameForm.AddKaiwa(MyFormBase.LT("現在、<0>が開催されています!!", MyFormBase.LT(GameForm.TaikaiName[GameForm.TaikaiZikkoIndex])), GameForm.ModeForm);
                    }
                    else
                    {
                        GameForm.TaikaiIndex = GameForm.List[GameForm.StatusX];
                        // Unlike modes 33 and 37, this loop stops at the first shortfall, so the
                        // lowest short research type is reported.
                        var shortIndex = -1;
                        for (var i = 0; i < 4; i++)
                        {
                            if (GameForm.TaikaiKenkyu[GameForm.TaikaiIndex][i] > GameForm.KenkyuPoint[i])
                            {
                                shortIndex = i;
                                break;
                            }
                        }
                        // Money is checked before points: a positive TaikaiCost above Shikin gives
                        // the money message even when points are also short. A cost of 0 or less
                        // is never refused by this check.
                        if (GameForm.TaikaiCost(GameForm.TaikaiIndex) > 0 && GameForm.TaikaiCost(GameForm.TaikaiIndex) > GameForm.Shikin)
                        {
                            GameForm.AddKaiwa(MyFormBase.LT("<0>の開催費用が足りません…", MyFormBase.LT(GameForm.TaikaiName[GameForm.TaikaiIndex])), GameForm.ModeForm);
                        }
                        else if (shortIndex >= 0)
                        {
                            GameForm.AddKaiwa(MyFormBase.LT("開催に必要な<0>ﾎﾟｲﾝﾄが足りません…", MyFormBase.LT(GameForm.KenkyuName[shortIndex])), GameForm.ModeForm);
                        }
                        else
                        {
                            // Points and money are paid, then the event is recorded.
                            // TaikaiZikkoIndex marks it as running, TaikaiZikkoTimeDay is TimeDay
                            // plus TYPE_SAVE_MENU, and TaikaiKako counts how often it has been
                            // held.
                            for (var i = 0; i < 4; i++)
                            {
                                GameForm.KenkyuPoint[i] -= GameForm.TaikaiKenkyu[GameForm.TaikaiIndex][i];
                            }
                            GameForm.Calcu(-GameForm.TaikaiCost(GameForm.TaikaiIndex), 6);
                            GameForm.TaikaiZikkoIndex = GameForm.TaikaiIndex;
                            GameForm.TaikaiZikkoTimeDay = GameForm.TimeDay + TYPE_SAVE_MENU;
                            GameForm.TaikaiKako[GameForm.TaikaiZikkoIndex]++;
                            GameForm.EventGraphic = 3;
                            GameForm.EventGChange(4, GameForm.EventGraphic);
                            GameForm.EventStringCenter = -1;
                            GameForm.EventTaikai = GameForm.TaikaiZikkoIndex;
                            // An event with TaikaiPoint 8 gives each enabled human a chance at
                            // CallFuki. A draw of 0 or below calls it with 70; otherwise a fresh
                            // draw of 7 or below calls it with 69. Each test calls Rndm(TYPE_TEST)
                            // again.
                            if (GameForm.TaikaiZikkoIndex >= 0 && GameForm.TaikaiPoint[GameForm.TaikaiZikkoIndex] == 8)//お祭り
                            {
                                for (var i = 0; i < GameForm.HumanMax; i++)
                                {
                                    if (GameForm.HumanEnabled[i] > 0)
                                    {
                                        GameForm.Rndm(TYPE_TEST);
                                        if (GameForm.Rndm(TYPE_TEST) <= 0)
                                        {
                                            GameForm.CallFuki(0, 70, 0, 50, GameForm.HumanObjec[i]);
                                        }
                                        else if (GameForm.Rndm(TYPE_TEST) <= 7)
                                        {
                                            GameForm.CallFuki(0, 69, 0, 50, GameForm.HumanObjec[i]);
                                        }
                                    }
                                }
                            }
                            // ZaibatuName and the event name are passed as one tab-separated
                            // argument, as in the other two-value LT calls here. The text then
                            // opens the mode 29 conversation.
                            var text = MyFormBase.LT("<0>の街で|『<1>』が|開催されました!!/", GameForm.ZaibatuName + "\t" + MyFormBase.LT(GameForm.TaikaiName[GameForm.TaikaiZikkoIndex]));
                            text += MyFormBase.LT(GameForm.TaikaiMemo2[GameForm.TaikaiZikkoIndex]);
                            GameForm.AddKaiwa(text, 0, 0, 15, 3);
                            GameForm.ModeForm = 29;
                            GameForm.SoundPlay(1, 2);
                            GameForm.AddMessage(0, -1, MyFormBase.LT("<0>を開催しました。", MyFormBase.LT(GameForm.TaikaiName[GameForm.TaikaiZikkoIndex])));
                        }
                    }
                }
                return true;
            }
            //----------------------------------------
            if (GameForm.ModeForm == 43)//年間大会ランキング
            {
                if (canvas_.CheckKeyPulse(1048576) || Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    // Gated by FormUnload as in mode 29, so one press produces the result once.
                    if (GameForm.FormUnload == 1)
                    {
                        GameForm.FormUnload = 0;
                        // ZaibatuTikaRank keeps the best rank reached, where lower is better. A
                        // new best that is positive unlocks IzyuList entries 33, 38, 39 and 40 at
                        // ranks of 80, 50, TYPE_TEST and 1 or better. Each entry unlocks only once
                        // and adds 1 to IzyuMax, so a new best of 50 unlocks 33 and 38 together if
                        // both were still locked.
                        if (GameForm.ZaibatuKonkaiRank > 0 && GameForm.ZaibatuTikaRank > GameForm.ZaibatuKonkaiRank)
                        {
                            GameForm.ZaibatuTikaRank = GameForm.ZaibatuKonkaiRank;
                            if (GameForm.ZaibatuTikaRank <= 80)
                            {
                                if (GameForm.IzyuList[33] == 0)
                                {
                                    GameForm.IzyuList[33] = 1;
                                    GameForm.IzyuMax++;
                                }
                            }
                            if (GameForm.ZaibatuTikaRank <= 50)
                            {
                                if (GameForm.IzyuList[38] == 0)
                                {
                                    GameForm.IzyuList[38] = 1;
                                    GameForm.IzyuMax++;
                                }
                            }
                            if (GameForm.ZaibatuTikaRank <= TYPE_TEST)
                            {
                                if (GameForm.IzyuList[39] == 0)
                                {
                                    GameForm.IzyuList[39] = 1;
                                    GameForm.IzyuMax++;
                                }
                            }
                            if (GameForm.ZaibatuTikaRank <= 1)
                            {
                                if (GameForm.IzyuList[40] == 0)
                                {
                                    GameForm.IzyuList[40] = 1;
                                    GameForm.IzyuMax++;
                                }
                            }
                        }
                        // bonus holds the payout: slot 0 is money, slots 1 to 4 the four research
                        // types, and slots 5 to 11 seven items. The loops below read up to slot
                        // 11, so the array needs at least 12 entries. Rank 101 gets the text for
                        // no top-100 placing and no bonus.
                        var bonus = new int[TYPE_SAVE_MENU];
                        string text;
                        if (GameForm.ZaibatuKonkaiRank == 101)
                        {
                            text = MyFormBase.LT("全国ランキングの100位以内に|見当たりませんでした…|来年に期待しましょう…");
                        }
                        else
                        {
                            text = MyFormBase.LT("全国ﾗﾝｷﾝｸﾞ <0>位でした!!|", (long)GameForm.ZaibatuKonkaiRank);
                            // Tiers go by rank. Ranks 1, 5, TYPE_TEST and 40 or better pay money
                            // plus random research or item slots, and ranks 65, 80, 95 and 100 or
                            // better pay money only. Rank 1 pays 3000, 50 points of one random
                            // research slot, and 5 of one random item slot.
                            if (GameForm.ZaibatuKonkaiRank == 1)
                            {
                                text += MyFormBase.LT("ついに全国のﾄｯﾌﾟです!!|この街も更に発展しそうです");
                                bonus[0] = 3000;
                                bonus[1 + GameForm.Rndm(4)] = 50;
                                bonus[5 + GameForm.Rndm(7)] = 5;
                            }
                            else if (GameForm.ZaibatuKonkaiRank <= 5)
                            {
                                text += MyFormBase.LT("全国のﾄｯﾌﾟ 5に入りました!!|もうすぐで 1位ですね");
                                bonus[0] = 2300;
                                bonus[1 + GameForm.Rndm(4)] = 40;
                                bonus[5 + GameForm.Rndm(7)] = 4;
                            }
                            else if (GameForm.ZaibatuKonkaiRank <= TYPE_TEST)
                            {
                                text += MyFormBase.LT("全国のﾄｯﾌﾟ10に入りました!!|かなりいい調子ですね");
                                bonus[0] = 1600;
                                bonus[1 + GameForm.Rndm(4)] = 30;
                                bonus[5 + GameForm.Rndm(7)] = 3;
                            }
                            else if (GameForm.ZaibatuKonkaiRank <= 40)
                            {
                                text += MyFormBase.LT("来年は更に上位を狙って|頑張りましょう!!");
                                bonus[0] = 1000;
                                // In the rank-40 tier, Rndm(2) decides between 20 research points
                                // and 2 items.
                                if (GameForm.Rndm(2) == 0)
                                {
                                    bonus[1 + GameForm.Rndm(4)] = 20;
                                }
                                else
                                {
                                    bonus[5 + GameForm.Rndm(7)] = 2;
                                }
                            }
                            else if (GameForm.ZaibatuKonkaiRank <= 65)
                            {
                                text += MyFormBase.LT("来年は更に上位を狙って|頑張りましょう!!");
                                bonus[0] = 600;
                            }
                            else if (GameForm.ZaibatuKonkaiRank <= 80)
                            {
                                text += MyFormBase.LT("来年は更に上位を狙って|頑張りましょう!!");
                                bonus[0] = 400;
                            }
                            else if (GameForm.ZaibatuKonkaiRank <= 95)
                            {
                                text += MyFormBase.LT("来年は更に上位を狙って|頑張りましょう!!");
                                bonus[0] = 250;
                            }
                            else if (GameForm.ZaibatuKonkaiRank <= 100)
                            {
                                text += MyFormBase.LT("来年は更に上位を狙って|頑張りましょう!!");
                                bonus[0] = 100;
                            }
                        }
                        // Money is not paid here. It is queued in EventNextShikin with mode 6, and
                        // the mode 29 branch pays it when the conversation opened below closes.
                        if (GameForm.ZaibatuKonkaiRank <= 100)
                        {
                            text += MyFormBase.LT("/政府からﾎﾞｰﾅｽとして|");
                            if (bonus[0] > 0)
                            {
                                GameForm.EventNextShikin = bonus[0];
                                GameForm.EventNextShikinMode = 6;
                                text += MyFormBase.LT("産業振興金 <0>|", MyFormBase.YEN("万円", (long)bonus[0]));
                            }
                            // Research points are paid at once, and bonus slot 1 + i feeds
                            // research type i, so slot 3 goes to type 2. BalanceKenkyu is called
                            // with 4, the type and the amount before KenkyuPoint grows.
                            for (var i = 0; i < 4; i++)
                            {
                                if (bonus[1 + i] > 0)
                                {
                                    text += MyFormBase.LT("研究ﾎﾟｲﾝﾄの <0>を <1>|", MyFormBase.LT(GameForm.KenkyuName[1 + i - 1]) + "\t" + bonus[1 + i]);
                                    GameForm.BalanceKenkyu(4, 1 + i - 1, bonus[1 + i]);
                                    GameForm.KenkyuPoint[1 + i - 1] += bonus[1 + i];
                                }
                            }
                            // Item slot 5 + i maps to ItemIndexPoint[1 + i]. Each item bonus is
                            // first cut so stock does not pass 99: a stock of 97 with a bonus of 5
                            // gives 2, and a stock of 99 gives 0, which the next loop skips.
                            for (var i = 0; i < 7; i++)
                            {
                                if (bonus[5 + i] > 0 && GameForm.ItemHave[GameForm.ItemIndexPoint[5 + i - 4]] + bonus[5 + i] > 99)
                                {
                                    bonus[5 + i] = 99 - GameForm.ItemHave[GameForm.ItemIndexPoint[5 + i - 4]];
                                }
                            }
                            for (var i = 0; i < 7; i++)
                            {
                                if (bonus[5 + i] > 0)
                                {
                                    text += MyFormBase.LT("ｱｲﾃﾑ <0> <1>個|", MyFormBase.LT(GameForm.ItemName[GameForm.ItemIndexPoint[5 + i - 4]]) + "\t" + bonus[5 + i]);
                                    GameForm.ItemHave[GameForm.ItemIndexPoint[5 + i - 4]] += (sbyte)bonus[5 + i];
                                }
                            }
                            text += MyFormBase.LT("をもらいました!!");
                            GameForm.AddMessage(0, -1, "政府からﾎﾞｰﾅｽをもらいました");
                        }
                        // A top-100 placing picks EventGraphic 0 and sound 2; otherwise
                        // EventGraphic 1 and sound 5.
                        if (GameForm.ZaibatuKonkaiRank <= 100)
                        {
                            GameForm.EventGraphic = 0;
                            GameForm.SoundPlay(1, 2);
                        }
                        else
                        {
                            GameForm.EventGraphic = 1;
                            GameForm.SoundPlay(1, 5);
                        }
                        GameForm.EventGChange(4, GameForm.EventGraphic);
                        GameForm.EventDrawHuman = 1;
                        GameForm.AddKaiwa(text, 0, 0, 15, 3);
                        GameForm.ModeForm = 29;
                        // This ranking's rank and ZaibatuKonkaiTikaNedan are copied into the
                        // Zenkai fields.
                        GameForm.ZaibatuZenkaiTikaRank = GameForm.ZaibatuKonkaiRank;
                        GameForm.ZaibatuZenkaiTikaNedan = GameForm.ZaibatuKonkaiTikaNedan;
                    }
                }
                return true;
            }
            //----------------------------------------
            if (GameForm.ModeForm == 45)//職業マスター
            {
                if (canvas_.CheckKeyPulse(1048576) || Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    if (GameForm.FormUnload == 1)
                    {
                        GameForm.FormUnload = 0;
                        // Every gain waiting in KenkyuPointUp is added to both the current points
                        // and the maximum, with BalanceKenkyu called with 3. The waiting gain is
                        // then cleared so it applies once.
                        for (var i = 0; i < 4; i++)
                        {
                            //研究ポイントを足す
                            GameForm.BalanceKenkyu(3, i, GameForm.KenkyuPointUp[i]);
                            GameForm.KenkyuPoint[i] += GameForm.KenkyuPointUp[i];
                            GameForm.KenkyuPointMax[i] += GameForm.KenkyuPointUp[i];
                            GameForm.KenkyuPointUp[i] = 0;
                        }
                        GameForm.ModeForm = 0;
                        // The explanation appears once, and only if HumanIndex names an enabled
                        // human; KeyDown[5] is cleared before it.
                        if (GameForm.HumanIndex >= 0 && GameForm.HumanEnabled[GameForm.HumanIndex] > 0)
                        {
                            if (GameForm.HelpTalk[TYPE_SAVE_MENU] == 0)
                            {
                                GameForm.HelpTalk[TYPE_SAVE_MENU] = 1;
                                GameForm.KeyDown[5] = 0;
                                GameForm.AddKaiwa("職業がマスターされると私達の財閥が所持できる研究ﾎﾟｲﾝﾄの上限値がアップします。/同じ分だけ現在の研究ﾎﾟｲﾝﾄも増えますので、他にも職業が発見されたらマスターしたいですね。", GameForm.ModeForm);
                            }
                        }

                    }
                }
                return true;
            }
            //----------------------------------------
            if (GameForm.ModeForm == 46)//Window_ﾊﾟﾝﾌﾟｷﾝ
            {
                // With Config.DEBUG_CMD set and key state 64 held, the window drives itself.
                // debugAction 1 fills the sale automatically when nothing is chosen yet, and 2
                // sells once something is.
                var debugAction = 0;
                if (Config.DEBUG_CMD && canvas_.CheckKeyState(64))
                {
                    if (GameForm.KenkyuKaitoriNow == 0)
                    {
                        debugAction = 1;
                    }
                    if (GameForm.KenkyuKaitoriNow > 0)
                    {
                        debugAction = 2;
                    }
                }
                // Rows 0 to 3 are the four research types and row 4 is the selling row; StatusY
                // wraps over all five.
                if (canvas_.CheckKeyRepeat(131072))
                {
                    GameForm.StatusY--;
                    if (GameForm.StatusY < 0)
                    {
                        GameForm.StatusY = 4;
                    }
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    GameForm.StatusY++;
                    if (GameForm.StatusY > 4)
                    {
                        GameForm.StatusY = 0;
                    }
                }
                if (GameForm.StatusY >= 0 && GameForm.StatusY < 4)
                {
                    // Key 262144 adds up to 5 to the row's sale. The step is cut to the room left
                    // under KenkyuKaitoriMax and to the unsold points of that type, so it ends as
                    // the smallest of the three. With room 2 and 3 spare points the step is 2;
                    // with room 2 and 1 spare point it is 1.
                    var step = 5;
                    if (canvas_.CheckKeyRepeat(262144))
                    {
                        if (GameForm.KenkyuKaitoriNow + step > GameForm.KenkyuKaitoriMax)
                        {
                            step = GameForm.KenkyuKaitoriMax - GameForm.KenkyuKaitoriNow;
                        }
                        if (GameForm.KaitoriPoint[GameForm.StatusY] + step > GameForm.KenkyuPoint[GameForm.StatusY])
                        {
                            step = GameForm.KenkyuPoint[GameForm.StatusY] - GameForm.KaitoriPoint[GameForm.StatusY];
                        }
                        GameForm.KaitoriPoint[GameForm.StatusY] += step;
                        GameForm.KenkyuKaitoriNow += step;
                    }
                    // Key 65536 removes up to 5, cut so neither the running total KenkyuKaitoriNow
                    // nor the row's amount goes below 0.
                    if (canvas_.CheckKeyRepeat(65536))
                    {
                        if (GameForm.KenkyuKaitoriNow - step < 0)
                        {
                            step = GameForm.KenkyuKaitoriNow;
                        }
                        if (GameForm.KaitoriPoint[GameForm.StatusY] - step < 0)
                        {
                            step = GameForm.KaitoriPoint[GameForm.StatusY];
                        }
                        GameForm.KaitoriPoint[GameForm.StatusY] -= step;
                        GameForm.KenkyuKaitoriNow -= step;
                    }
                }
                // Key 2097152, or debugAction 1, refills the sale from scratch. TList is first
                // ordered by KaitoriKati, highest first, by an insertion sort that keeps equal
                // values in their order.
                if (canvas_.CheckKeyPulse(2097152) || debugAction == 1)
                {
                    GameForm.TListMax = 0;
                    GameForm.TList[GameForm.TListMax++] = 0;
                    GameForm.TList[GameForm.TListMax++] = 1;
                    GameForm.TList[GameForm.TListMax++] = 2;
                    GameForm.TList[GameForm.TListMax++] = 3;
                    for (var i = 0; i < GameForm.TListMax; i++)
                    {
                        for (var j = i; j > 0; j--)
                        {
                            if (GameForm.KaitoriKati[GameForm.TList[j]] > GameForm.KaitoriKati[GameForm.TList[j - 1]])
                            {
                                var swap = GameForm.TList[j - 1];
                                GameForm.TList[j - 1] = GameForm.TList[j];
                                GameForm.TList[j] = swap;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    // The fill resets every amount, then passes over the four types
                    // KenkyuKaitoriMax times. Each pass adds 1 to every type with an unsold point,
                    // until the total reaches KenkyuKaitoriMax. With a limit of 5 and points (3,
                    // 0, 10, 1), the first pass gives (1, 0, 1, 1) and the second gives (2, 0, 2,
                    // 1), which fills the limit.
                    GameForm.KenkyuKaitoriNow = 0;
                    GameForm.KaitoriPoint[0] = 0;
                    GameForm.KaitoriPoint[1] = 0;
                    GameForm.KaitoriPoint[2] = 0;
                    GameForm.KaitoriPoint[3] = 0;
                    for (var count = 0; count < GameForm.KenkyuKaitoriMax; count++)
                    {
                        for (var i = 0; i < 4; i++)
                        {
                            if (GameForm.KenkyuPoint[i] - GameForm.KaitoriPoint[i] - 1 >= 0 && GameForm.KenkyuKaitoriMax - GameForm.KenkyuKaitoriNow > 0)
                            {
                                GameForm.KaitoriPoint[i]++;
                                GameForm.KenkyuKaitoriNow++;
                            }
                        }
                    }
                    // The cursor then jumps to the selling row.
                    GameForm.StatusY = 4;
                }
                // Key 4194304 asks through the mode 15 prompt, with caption 154 and YesNoX 0,
                // instead of closing directly.
                if (canvas_.CheckKeyPulse(4194304))
                {
                    GameForm.ModeFormBack = GameForm.ModeForm;
                    GameForm.ModeForm = 15;
                    GameForm.ModeCaption = 154;
                    GameForm.YesNoX = 0;
                }
                if (canvas_.CheckKeyPulse(1048576) || debugAction == 2)
                {
                    // On a type row the press only moves to the selling row. On the selling row,
                    // an empty sale only shows a message.
                    if (GameForm.StatusY <= 3)
                    {
                        GameForm.StatusY = 4;
                    }
                    else if (GameForm.KaitoriPoint[0] + GameForm.KaitoriPoint[1] + GameForm.KaitoriPoint[2] + GameForm.KaitoriPoint[3] == 0)
                    {
                        GameForm.AddKaiwa("おっと、売却する量を決めてからにして下さい。", GameForm.ModeForm, 1, 14, 4, "ﾊﾟﾝﾌﾟｷﾝ商事", 56, 18);
                    }
                    else
                    {
                        // The sale pays KaitoriKakaku through Calcu with mode 6 and then deducts
                        // the chosen points; the message calls KaitoriKakaku again after the
                        // deduction. HelpTalk[TYPE_TEST2] adds the extra note only once.
                        GameForm.Calcu(GameForm.KaitoriKakaku(), 6);
                        for (var i = 0; i < 4; i++)
                        {
                            GameForm.KenkyuPoint[i] -= GameForm.KaitoriPoint[i];
                        }
                        var kaitoriText = MyFormBase.LT("はい、合計 <0>で買い取らせて頂きました。", MyFormBase.YEN("万円", (long)GameForm.KaitoriKakaku()));
                        if (GameForm.HelpTalk[TYPE_TEST2] == 0)
                        {
                            GameForm.HelpTalk[TYPE_TEST2] = 1;
                            kaitoriText += MyFormBase.LT("/なお一度に買い取れる量は街の規模に応じて増えていきますので、頑張って街を発展させて下さいね。/");
                        }
                        kaitoriText += MyFormBase.LT("またのご利用をお待ちしております。");
                        GameForm.ModeForm = 0;
                        GameForm.AddKaiwa(kaitoriText, GameForm.ModeForm, 1, 14, 4, "ﾊﾟﾝﾌﾟｷﾝ商事", 56, 18);
                    }
                }
                return true;
            }
            //----------------------------------------
            if (GameForm.ModeForm == 91)//Window_マップ
            {
                // StatusX wraps over MapListMax. Key 4194304 closes to mode 0 with StatusY 2.
                if (canvas_.CheckKeyRepeat(262144))
                {
                    GameForm.StatusX++;
                    if (GameForm.StatusX >= GameForm.MapListMax)
                    {
                        GameForm.StatusX = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    GameForm.StatusX--;
                    if (GameForm.StatusX < 0)
                    {
                        GameForm.StatusX = GameForm.MapListMax - 1;
                    }
                }
                if (canvas_.CheckKeyPulse(4194304))
                {
                    GameForm.ModeForm = 0;
                    GameForm.StatusY = 2;
                }
                return true;
            }
            //------------------------------------------
            if (GameForm.ModeForm == 95)// デバッグメニュー
            {
                // StatusX wraps over the BalanceKenkyuPlus entries; nothing else is handled in
                // this mode.
                if (canvas_.CheckKeyRepeat(262144))
                {
                    GameForm.StatusX++;
                    if (GameForm.StatusX > (GameForm.BalanceKenkyuPlus.Length - 1))
                    {
                        GameForm.StatusX = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    GameForm.StatusX--;
                    if (GameForm.StatusX < 0)
                    {
                        GameForm.StatusX = (GameForm.BalanceKenkyuPlus.Length - 1);
                    }
                }
                return true;
            }
            //------------------------------------------
            if (GameForm.ModeForm == 96)//DEBUG 建築物開放
            {
                // FormY is clamped to 0..4 rather than wrapped, while StatusX wraps over ListMax.
                if (canvas_.CheckKeyRepeat(131072))
                {
                    GameForm.FormY--;
                    if (GameForm.FormY < 0)
                    {
                        GameForm.FormY = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    GameForm.FormY++;
                    if (GameForm.FormY > 4)
                    {
                        GameForm.FormY = 4;
                    }
                }
                if (canvas_.CheckKeyRepeat(262144))
                {
                    GameForm.StatusX++;
                    if (GameForm.StatusX > GameForm.ListMax - 1)
                    {
                        GameForm.StatusX = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    GameForm.StatusX--;
                    if (GameForm.StatusX < 0)
                    {
                        GameForm.StatusX = GameForm.ListMax - 1;
                    }
                }
                if (canvas_.CheckKeyPulse(1048576))
                {
                    // Key 1048576 acts on KentikuIndex. A type at KentikuEnabled 2 or lower is
                    // raised to 3, a non-negative KentikuBillMax becomes 5, and the window closes.
                    // A type already at 3 with a non-negative limit gets TYPE_TEST more, and the
                    // window stays open.
                    if (GameForm.KentikuEnabled[GameForm.KentikuIndex] <= 2)
                    {
                        GameForm.KentikuEnabled[GameForm.KentikuIndex] = 3;
                        if (GameForm.KentikuBillMax[GameForm.KentikuIndex] >= 0)
                        {
                            GameForm.KentikuBillMax[GameForm.KentikuIndex] = 5;
                        }
                        GameForm.AddMessage(0, -1, "ﾃﾞﾊﾞｯｸﾞで" + MyFormBase.LT(GameForm.KentikuName[GameForm.KentikuIndex]) + "追加");
                        GameForm.ModeForm = 0;
                    }
                    else if (GameForm.KentikuEnabled[GameForm.KentikuIndex] == 3 && GameForm.KentikuBillMax[GameForm.KentikuIndex] >= 0)
                    {
                        GameForm.KentikuBillMax[GameForm.KentikuIndex] += TYPE_TEST;
                        GameForm.AddMessage(0, -1, "ﾃﾞﾊﾞｯｸﾞで" + MyFormBase.LT(GameForm.KentikuName[GameForm.KentikuIndex]) + "最大数ｱｯﾌﾟ");
                    }
                }
                return true;
            }
            //------------------------------------------
            if (GameForm.ModeForm == 97)//DEBUG 住民ビルづくり
            {
                if (canvas_.CheckKeyRepeat(262144))
                {
                    GameForm.StatusX++;
                    if (GameForm.StatusX > GameForm.ListMax - 1)
                    {
                        GameForm.StatusX = 0;
                    }
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    GameForm.StatusX--;
                    if (GameForm.StatusX < 0)
                    {
                        GameForm.StatusX = GameForm.ListMax - 1;
                    }
                }
                // Scans enabled bills whose building has KentikuPoint 28 for the first where a
                // SimKentiku test, with 2 as the fourth argument, gives 0 or more. The resident
                // chosen by StatusX, ZyuminPoint of List[StatusX], is placed there unless that
                // resident's ZyuminEnabled is 3.
                if (canvas_.CheckKeyPulse(1048576))
                {
                    for (var i = 0; i < GameForm.BillMax; i++)
                    {
                        if (GameForm.BillEnabled[i] == 1 && GameForm.KentikuPoint[GameForm.BillKentiku[i]] == 28)//居住地
                        {
                            if (GameForm.SimKentiku(39, GameForm.BillPointX[i], GameForm.BillPointY[i], 2, 0, GameForm.ObjecHanten[GameForm.BillObjec[i]]) >= 0)
                            {
                                GameForm.ZyuminNewPoint = (int)GameForm.ZyuminPoint[GameForm.List[GameForm.StatusX]];
                                Print(GameForm.ZyuminName[GameForm.ZyuminPointIndex[GameForm.ZyuminNewPoint]] + "さんの追加実行");
                                if (GameForm.ZyuminEnabled[GameForm.ZyuminPointIndex[GameForm.ZyuminNewPoint]] != 3)
                                {
                                    // The old bill and its object are disabled before SimKentiku
                                    // is called again with 0 to build; the returned bill sets
                                    // BillIndex and, through BillHuman, HumanIndex. A fee of six
                                    // times MapNedan at the tile (150 gives 900) goes into
                                    // EventNextShikin with mode 4, which the mode 29 branch pays.
                                    GameForm.BillEnabled[i] = 0;
                                    GameForm.ObjecEnabled[GameForm.BillObjec[i]] = 0;
                                    GameForm.EventNextShikin = GameForm.MapNedan(GameForm.BillPointX[i], GameForm.BillPointY[i]) * 6;
                                    GameForm.EventNextShikinMode = 4;
                                    GameForm.BillIndex = GameForm.SimKentiku(39, GameForm.BillPointX[i], GameForm.BillPointY[i], 0, 0, GameForm.ObjecHanten[GameForm.BillObjec[i]]);
                                    GameForm.HumanIndex = GameForm.BillHuman[GameForm.BillIndex];
                                    GameForm.CallFuki(0, 25, 0, 50, GameForm.BillObjec[GameForm.BillIndex]);
                                    GameForm.AddMessage(0, GameForm.HumanIndex, "入居金 " + MyFormBase.YEN("万円", (long)GameForm.EventNextShikin));
                                    // ZyuminNewPoint is cleared after use, and the break ends the
                                    // scan, so one press places one resident.
                                    GameForm.ZyuminNewPoint = 0;
                                    GameForm.AddEvent(2, GameForm.HumanIndex, 0);
                                    GameForm.ModeForm = 0;
                                    break;

                                }
                            }
                        }

                    }
                }
                return true;
            }
            //----------------------------------------
            if (GameForm.ModeForm == 99)//デバッグメニュー
            {
                // The debug menu has three pages in FormY, 0 to 2, each with rows DebugStatusY 0
                // to TYPE_TEST2. Moving up from row 0 goes to row 0 of the previous page; from
                // page 0 it wraps to that page's last row.
                if (canvas_.CheckKeyRepeat(131072))
                {
                    GameForm.DebugStatusY--;
                    if (GameForm.DebugStatusY < 0)
                    {
                        GameForm.DebugStatusY = 0;
                        GameForm.FormY--;
                        if (GameForm.FormY < 0)
                        {
                            GameForm.DebugStatusY = TYPE_TEST2;
                            GameForm.FormY = 0;
                        }
                    }
                }
                // Moving down past the last row goes to row 0 of the next page; on page 2 it stays
                // on page 2 at row 0.
                if (canvas_.CheckKeyRepeat(524288))
                {
                    GameForm.DebugStatusY++;
                    if (GameForm.DebugStatusY > TYPE_TEST2)
                    {
                        GameForm.DebugStatusY = 0;
                        GameForm.FormY++;
                        if (GameForm.FormY > 2)
                        {
                            GameForm.FormY = 2;
                        }
                    }

                }
                if (GameForm.FormY == 0)
                {
                    if (GameForm.DebugStatusY == 0)
                    {
                        // Row 0 cycles DebugFuki_ over FukiMax values. Adding fukiMax before the %
                        // keeps the result non-negative, so stepping back from 0 with FukiMax 10
                        // gives 9.
                        var fukiMax = GameForm.FukiMax;
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            GameForm.DebugFuki_ = (GameForm.DebugFuki_ - 1 + fukiMax) % fukiMax;
                        }
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            GameForm.DebugFuki_ = (GameForm.DebugFuki_ + 1 + fukiMax) % fukiMax;
                        }
                    }
                    // Rows 1 and 2 toggle DM_On[0] and DM_On[1]. Rows 3 and 4 instead cycle
                    // DM_On[3] and DM_On[4] through 0 to TYPE_TEST in either direction.
                    if (GameForm.DebugStatusY >= 1 && GameForm.DebugStatusY <= 2)
                    {
                        if (canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(65536))
                        {
                            GameForm.DM_On[GameForm.DebugStatusY - 1]++;
                            if (GameForm.DM_On[GameForm.DebugStatusY - 1] > 1)
                            {
                                GameForm.DM_On[GameForm.DebugStatusY - 1] = 0;
                            }
                        }
                    }
                    if (GameForm.DebugStatusY == 3 || GameForm.DebugStatusY == 4)
                    {
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            GameForm.DM_On[GameForm.DebugStatusY]++;
                            if (GameForm.DM_On[GameForm.DebugStatusY] > TYPE_TEST)
                            {
                                GameForm.DM_On[GameForm.DebugStatusY] = 0;
                            }
                        }
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            GameForm.DM_On[GameForm.DebugStatusY]--;
                            if (GameForm.DM_On[GameForm.DebugStatusY] < 0)
                            {
                                GameForm.DM_On[GameForm.DebugStatusY] = TYPE_TEST;
                            }
                        }
                    }
                    // Rows 5 and 6 choose an action index, DebugZougakuX among 4 and
                    // DebugZougaku2X among 8, which key 1048576 then runs.
                    if (GameForm.DebugStatusY == 5)
                    {
                        var zougakuCount = 4;
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            GameForm.DebugZougakuX++;
                            if (GameForm.DebugZougakuX > zougakuCount - 1)
                            {
                                GameForm.DebugZougakuX = 0;
                            }
                        }
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            GameForm.DebugZougakuX--;
                            if (GameForm.DebugZougakuX < 0)
                            {
                                GameForm.DebugZougakuX = zougakuCount - 1;
                            }
                        }
                    }
                    if (GameForm.DebugStatusY == 6)
                    {
                        var zougaku2Count = 8;
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            GameForm.DebugZougaku2X++;
                            if (GameForm.DebugZougaku2X > zougaku2Count - 1)
                            {
                                GameForm.DebugZougaku2X = 0;
                            }
                        }
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            GameForm.DebugZougaku2X--;
                            if (GameForm.DebugZougaku2X < 0)
                            {
                                GameForm.DebugZougaku2X = zougaku2Count - 1;
                            }
                        }
                    }
                    // On page 0, key 1048576 runs the action of the current row.
                    if (canvas_.CheckKeyPulse(1048576))
                    {
                        if (GameForm.DebugStatusY == 0)
                        {
                            GameForm.GameInstall = 0;
                            GameForm.GameDownload = 1;
                        }
                        // Row 3 plays BGM DM_On[3]. SoundVolume[0] is set to 3 if it was 0, and
                        // the value TYPE_TEST sets it to 0 instead; SoundBGM keeps the chosen
                        // value.
                        if (GameForm.DebugStatusY == 3)
                        {
                            if (GameForm.SoundVolume[0] == 0)
                            {
                                GameForm.SoundVolume[0] = 3;
                            }
                            if (GameForm.DM_On[GameForm.DebugStatusY] == TYPE_TEST)
                            {
                                GameForm.SoundVolume[0] = 0;
                            }
                            GameForm.SoundBGM = GameForm.DM_On[GameForm.DebugStatusY];
                            GameForm.SoundPlay(0, GameForm.DM_On[GameForm.DebugStatusY]);
                        }
                        // Row 4 only adjusts SoundVolume[1] the same way; nothing is played.
                        if (GameForm.DebugStatusY == 4)
                        {
                            if (GameForm.SoundVolume[1] == 0)
                            {
                                GameForm.SoundVolume[1] = 3;
                            }
                            if (GameForm.DM_On[GameForm.DebugStatusY] == TYPE_TEST)
                            {
                                GameForm.SoundVolume[1] = 0;
                            }
                        }
                        if (GameForm.DebugStatusY == 5)
                        {
                            // Option 0 raises every building type at KentikuEnabled 1 or 2 to 3.
                            // It adds 5 to each non-negative KentikuBillMax and rewrites it when
                            // the sum with KaishaPListMax for its KentikuPoint passes 99.
                            if (GameForm.DebugZougakuX == 0)
                            {
                                for (var i = 0; i < GameForm.KentikuMax; i++)
                                {
                                    if (GameForm.KentikuEnabled[i] > 0 && GameForm.KentikuEnabled[i] < 3)
                                    {
                                        GameForm.KentikuEnabled[i] = 3;
                                    }
                                    if (GameForm.KentikuBillMax[i] >= 0)
                                    {
                                        GameForm.KentikuBillMax[i] += 5;
                                        if (GameForm.KentikuBillMax[i] + GameForm.KaishaPListMax[GameForm.KentikuPoint[i]] > 99)
                                        {
                                            GameForm.KentikuBillMax[i] = (sbyte)(99 + (int)GameForm.KentikuBillMax[i] - GameForm.KaishaPListMax[GameForm.KentikuPoint[i]]);
                                        }
                                    }
                                }
                            }
                            else if (GameForm.DebugZougakuX == 1)
                            {
                                // Option 1 enables every job below 1 and sets its JobHakkenNew to
                                // 1, unless it already holds 2 or more.
                                for (var i = 0; i < GameForm.JobMax; i++)
                                {
                                    if (GameForm.JobEnabled[i] < 1)
                                    {
                                        GameForm.JobEnabled[i] = 1;
                                        if (GameForm.JobHakkenNew[i] < 2)
                                        {
                                            GameForm.JobHakkenNew[i] = 1;
                                        }
                                    }
                                }
                            }
                            else if (GameForm.DebugZougakuX == 2)
                            {
                                // Option 2 moves every building type at KentikuEnabled 1 or 2 to 2
                                // and sets its KentikuHakkutuNew flag.
                                for (var i = 0; i < GameForm.KentikuMax; i++)
                                {
                                    if (GameForm.KentikuEnabled[i] > 0 && GameForm.KentikuEnabled[i] <= 2)
                                    {
                                        GameForm.KentikuHakkutuNew[i] = 1;
                                        GameForm.KentikuEnabled[i] = 2;
                                    }
                                }
                            }
                            else if (GameForm.DebugZougakuX == 3)
                            {
                                // Option 3 sets every HumanHaveCar entry from index 1 up to 1 for
                                // each human with HumanEnabled 1; index 0 is left as it is.
                                for (var i = 0; i < GameForm.HumanMax; i++)
                                {
                                    if (GameForm.HumanEnabled[i] == 1)
                                    {
                                        for (var j = 1; j < GameForm.HumanHaveCar[i].Length; j++)
                                        {
                                            GameForm.HumanHaveCar[i][j] = 1;
                                        }

                                    }
                                }
                            }
                        }
                        if (GameForm.DebugStatusY == 6)
                        {
                            // Second option set, which writes Shikin directly rather than through
                            // Calcu. 0 adds 50000 and sets all four points and maxima to 999; 1
                            // adds 10000; 2 adds 50 to each point; 3 fills every enabled item to
                            // 99. 4 clears HumanHavePet, 5 zeroes the points, 6 sets Shikin to
                            // -999, and 7 adds 200 to DebugNedan.
                            if (GameForm.DebugZougaku2X == 0)
                            {
                                GameForm.Shikin += 50000;
                                for (var i = 0; i < 4; i++)
                                {
                                    GameForm.KenkyuPoint[i] = 999;
                                    GameForm.KenkyuPointMax[i] = 999;
                                }
                            }
                            else if (GameForm.DebugZougaku2X == 1)
                            {
                                GameForm.Shikin += 10000;
                            }
                            else if (GameForm.DebugZougaku2X == 2)
                            {
                                for (var i = 0; i < 4; i++)
                                {
                                    GameForm.KenkyuPoint[i] += 50;
                                }
                            }
                            else if (GameForm.DebugZougaku2X == 3)
                            {
                                for (var i = 0; i < GameForm.ItemMax; i++)
                                {
                                    if (GameForm.ItemEnabled[i] > 0)
                                    {
                                        GameForm.ItemHave[i] = 99;
                                    }
                                }
                            }
                            else if (GameForm.DebugZougaku2X == 4)
                            {
                                for (var i = 0; i < GameForm.HumanMax; i++)
                                {
                                    if (GameForm.HumanEnabled[i] > 0)
                                    {
                                        GameForm.HumanHavePet[i] = 0;
                                    }
                                }
                            }
                            else if (GameForm.DebugZougaku2X == 5)
                            {
                                for (var i = 0; i < 4; i++)
                                {
                                    GameForm.KenkyuPoint[i] = 0;
                                }
                            }
                            else if (GameForm.DebugZougaku2X == 6)
                            {
                                GameForm.Shikin = -999;
                            }
                            else if (GameForm.DebugZougaku2X == 7)
                            {
                                GameForm.DebugNedan += 200;
                            }
                        }
                        if (GameForm.DebugStatusY == 7)
                        {
                            GameForm.AddEvent(4, 0, 0);
                        }
                        // Row 8 builds List for mode 96 from building types with positive
                        // KentikuEnabled. KentikuMode 5 types come first, then mode 2, then all
                        // others.
                        if (GameForm.DebugStatusY == 8)
                        {
                            GameForm.ListMax = 0;
                            for (var i = 0; i < GameForm.KentikuMax; i++)
                            {
                                if (GameForm.KentikuEnabled[i] > 0 && GameForm.KentikuMode[i] == 5)
                                {
                                    GameForm.List[GameForm.ListMax++] = i;
                                }
                            }
                            for (var i = 0; i < GameForm.KentikuMax; i++)
                            {
                                if (GameForm.KentikuEnabled[i] > 0 && GameForm.KentikuMode[i] == 2)
                                {
                                    GameForm.List[GameForm.ListMax++] = i;
                                }
                            }
                            for (var i = 0; i < GameForm.KentikuMax; i++)
                            {
                                if (GameForm.KentikuEnabled[i] > 0 && GameForm.KentikuMode[i] != 2 && GameForm.KentikuMode[i] != 5)
                                {
                                    GameForm.List[GameForm.ListMax++] = i;
                                }
                            }
                            GameForm.FormX = 0;
                            GameForm.FormY = 0;
                            GameForm.StatusX = 0;
                            GameForm.StatusY = 0;
                            GameForm.ModeForm = 96;
                        }
                        // Rows 9, TYPE_TEST and TYPE_TEST2 return at once after switching, so the
                        // closing step at the end of this page is skipped. TYPE_TEST2 sets
                        // MainMode to 99 for the block at the end of this method.
                        if (GameForm.DebugStatusY == 9)
                        {
                            GameForm.ModeForm = 98;
                            GameForm.DebugStatusY = 0;
                            return true;
                        }
                        if (GameForm.DebugStatusY == TYPE_TEST)
                        {
                            GameForm.ListMax = 0;
                            for (var i = 0; i < GameForm.ZyuminMax; i++)
                            {
                                GameForm.List[GameForm.ListMax++] = i;
                            }
                            GameForm.ModeForm = 97;
                            GameForm.StatusX = 0;
                            return true;
                        }
                        if (GameForm.DebugStatusY == TYPE_TEST2)
                        {
                            GameForm.MainMode = 99;
                            GameForm.ModeForm = 0;
                            return true;
                        }
                        // Rows 3 and 4 stay open, and row 8 has already moved to mode 96. Every
                        // other row returns to DebugBackForm.
                        if (GameForm.DebugStatusY != 3 && GameForm.DebugStatusY != 4 && GameForm.DebugStatusY != 8 && GameForm.DebugStatusY != 9)
                        {
                            GameForm.ModeForm = GameForm.DebugBackForm;
                            GameForm.KeyTime = -999;
                        }
                    }
                }
                else if (GameForm.FormY == 1)
                {
                    // Page 1 rows each run one action on key 1048576. Row 0 sets SysSpeedLockOff;
                    // rows 1, 2, 6 and 7 queue AddEvent with 5, 20, TYPE_TEST and 14. Row 3 sets
                    // every TaikaiEnabled to 2, row 4 every SenmonEnabled to 1, row 5 enables all
                    // jobs, and row 8 opens mode 95.
                    if (canvas_.CheckKeyPulse(1048576))
                    {
                        if (GameForm.DebugStatusY == 0)
                        {
                            GameForm.SysSpeedLockOff = 1;
                        }
                        if (GameForm.DebugStatusY == 1)
                        {
                            GameForm.AddEvent(5, 0, 0);
                        }
                        if (GameForm.DebugStatusY == 2)
                        {
                            GameForm.AddEvent(20, 0, 0);
                        }
                        if (GameForm.DebugStatusY == 3)
                        {
                            for (var i = 0; i < GameForm.TaikaiMax; i++)
                            {
                                GameForm.TaikaiEnabled[i] = 2;
                            }
                        }
                        if (GameForm.DebugStatusY == 4)
                        {
                            for (var i = 0; i < GameForm.SenmonMax; i++)
                            {
                                GameForm.SenmonEnabled[i] = 1;
                            }
                        }
                        if (GameForm.DebugStatusY == 5)
                        {
                            for (var i = 0; i < GameForm.JobMax; i++)
                            {
                                GameForm.JobEnabled[i] = 1;
                                if (GameForm.JobHakkenNew[i] < 2)
                                {
                                    GameForm.JobHakkenNew[i] = 1;
                                }
                            }
                        }
                        if (GameForm.DebugStatusY == 6)
                        {
                            GameForm.AddEvent(TYPE_TEST, 0, 0);
                        }
                        if (GameForm.DebugStatusY == 7)
                        {
                            GameForm.AddEvent(14, 0, 0);
                        }
                        if (GameForm.DebugStatusY == 8)
                        {
                            GameForm.StatusX = 0;
                            GameForm.ModeForm = 95;
                        }
                        // Row TYPE_TEST prints the map as text in three layers. The first is
                        // MapIndex with 3 written as 0, the second MapData with cells whose
                        // MapIndex is 3 forced to 1, and the third MapTakasa. Each layer is
                        // written as MapMaxX,MapMaxY, then run-length pairs, then an underscore.
                        if (GameForm.DebugStatusY == TYPE_TEST)
                        {
                            var mapText = string.Empty;
                            for (var i = 0; i < 3; i++)
                            {
                                var rowText = string.Empty;
                                var lastValue = 0;
                                var runLength = 0;
                                // grid is MapMaxX by MapMaxY, indexed [x][y] like the map arrays.
                                // It is filled row by row in the same order the encoder below
                                // reads it.
                                var grid = java.util.JTool.MakeArray<int[][]>(new int[]
                                {
                                    GameForm.MapMaxX,
                                    GameForm.MapMaxY
                                });
                                for (var j = 0; j < GameForm.MapMaxY; j++)
                                {
                                    for (var k = 0; k < GameForm.MapMaxX; k++)
                                    {
                                        if (i == 0)
                                        {
                                            grid[k][j] = GameForm.MapIndex[k][j];
                                            if (GameForm.MapIndex[k][j] == 3)
                                            {
                                                grid[k][j] = 0;
                                            }
                                        }
                                        else if (i == 1)
                                        {
                                            grid[k][j] = GameForm.MapData[k][j];
                                            if (GameForm.MapIndex[k][j] == 3)
                                            {
                                                grid[k][j] = 1;
                                            }
                                        }
                                        else if (i == 2)
                                        {
                                            grid[k][j] = GameForm.MapTakasa[k][j];
                                        }
                                    }
                                }
                                string previous;
                                for (var j = 0; j < GameForm.MapMaxY; j++)
                                {
                                    for (var k = 0; k < GameForm.MapMaxX; k++)
                                    {
                                        // Run-length encoding: an equal neighbour extends
                                        // runLength, and a change writes ,value,count for the
                                        // finished run. lastValue starts at 0 with runLength 0, so
                                        // leading zeros count normally and an empty run is never
                                        // written. Cells 0, 0, 5 give ,0,2 at the change and ,5,1
                                        // after the loop.
                                        var value = 0;
                                        value = grid[k][j];
                                        if (lastValue == value)
                                        {
                                            runLength++;
                                        }
                                        else
                                        {
                                            if (runLength > 0)
                                            {
                                                previous = rowText;
                                                rowText = string.Concat(new object[]
                                                {
                                                    previous,
                                                    ",",
                                                    lastValue,
                                                    ",",
                                                    runLength
                                                });
                                            }
                                            lastValue = value;
                                            runLength = 1;
                                        }
                                    }
                                }
                                // The last run is flushed after the loops, so every layer ends
                                // with at least one pair, even when all its cells are equal.
                                previous = rowText;
                                rowText = string.Concat(new object[]
                                {
                                    previous,
                                    ",",
                                    lastValue,
                                    ",",
                                    runLength
                                });
                                previous = mapText;
                                mapText = string.Concat(new object[]
                                {
                                    previous,
                                    GameForm.MapMaxX,
                                    ",",
                                    GameForm.MapMaxY,
                                    rowText,
                                    "_"
                                });
                            }
                            Print(mapText);
                            // Enabled bills are then printed as SimKentiku calls in three passes:
                            // KentikuMode 1 first, then KentikuPoint TYPE_TEST2, then the rest.
                            // printed marks each bill so it appears only once.
                            var printed = new int[GameForm.BillMax];
                            for (var i = 0; i < GameForm.BillMax; i++)
                            {
                                if (GameForm.BillEnabled[i] > 0 && GameForm.KentikuMode[GameForm.BillKentiku[i]] == 1 && printed[i] == 0)
                                {
                                    printed[i] = 1;
                                    Print(string.Concat(new object[]
                                    {
                                        "SimKentiku(",
                                        GameForm.KentikuPoint[GameForm.BillKentiku[i]],
                                        ",",
                                        GameForm.BillPointX[i],
                                        ",",
                                        GameForm.BillPointY[i],
                                        ",0,1,",
                                        GameForm.ObjecHanten[GameForm.BillObjec[i]],
                                        ");//",
                                        GameForm.KentikuName[GameForm.BillKentiku[i]]
                                    }));
                                }
                            }
                            for (var i = 0; i < GameForm.BillMax; i++)
                            {
                                if (GameForm.BillEnabled[i] > 0 && GameForm.KentikuPoint[GameForm.BillKentiku[i]] == TYPE_TEST2 && printed[i] == 0)
                                {
                                    printed[i] = 1;
                                    Print(string.Concat(new object[]
                                    {
                                        "SimKentiku(",
                                        GameForm.KentikuPoint[GameForm.BillKentiku[i]],
                                        ",",
                                        GameForm.BillPointX[i],
                                        ",",
                                        GameForm.BillPointY[i],
                                        ",0,1,",
                                        GameForm.ObjecHanten[GameForm.BillObjec[i]],
                                        ");//",
                                        GameForm.KentikuName[GameForm.BillKentiku[i]]
                                    }));
                                }
                            }
                            for (var i = 0; i < GameForm.BillMax; i++)
                            {
                                if (GameForm.BillEnabled[i] > 0 && printed[i] == 0)
                                {
                                    Print(string.Concat(new object[]
                                    {
                                        "SimKentiku(",
                                        GameForm.KentikuPoint[GameForm.BillKentiku[i]],
                                        ",",
                                        GameForm.BillPointX[i],
                                        ",",
                                        GameForm.BillPointY[i],
                                        ",0,1,",
                                        GameForm.ObjecHanten[GameForm.BillObjec[i]],
                                        ");//",
                                        GameForm.KentikuName[GameForm.BillKentiku[i]]
                                    }));
                                }
                            }
                        }
                        // Row TYPE_TEST2 toggles DebugNonPointer between 0 and 1.
                        if (GameForm.DebugStatusY == TYPE_TEST2)
                        {
                            GameForm.DebugNonPointer++;
                            GameForm.DebugNonPointer %= 2;
                        }
                        // Every page 1 action except row 8, which opens mode 95, closes to mode 0.
                        if (GameForm.DebugStatusY != 8)
                        {

                            GameForm.ModeForm = 0;
                        }
                        GameForm.KeyTime = -999;
                    }
                }
                else if (GameForm.FormY == 2)
                {
                    // On page 2, rows 9 and TYPE_TEST change MapMaxX and MapMaxY by 2 per key
                    // repeat.
                    if (GameForm.DebugStatusY == 9)
                    {
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            GameForm.MapMaxX += 2;
                        }
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            GameForm.MapMaxX -= 2;
                        }
                    }
                    if (GameForm.DebugStatusY == TYPE_TEST)
                    {
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            GameForm.MapMaxY += 2;
                        }
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            GameForm.MapMaxY -= 2;
                        }
                    }
                }
                // Key 4194304 leaves mode 99 from any page. The mode 99 block has no return, so
                // control goes on to the mode 98 and MainMode checks below.
                if (canvas_.CheckKeyPulse(4194304))
                {
                    GameForm.ModeForm = 0;
                    GameForm.KeyTime = -999;
                }
            }
            //----------------------------------------
            if (GameForm.ModeForm == 98)//Window_場合分け絵
            {
                // DebugScrollBar 0 edits rows 0 to 5. Moving up from row 0 wraps to row 4, and
                // moving down past row 5 hands over to the scroll states by setting DebugScrollBar
                // to 1.
                if (GameForm.DebugScrollBar == 0)
                {
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        GameForm.DebugStatusY--;
                        if (GameForm.DebugStatusY < 0)
                        {
                            GameForm.DebugStatusY = 4;
                        }
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        GameForm.DebugStatusY++;
                        if (GameForm.DebugStatusY > 5)
                        {
                            GameForm.DebugStatusY = 5;
                            GameForm.DebugScrollBar = 1;
                        }
                    }
                    // Rows 0 and 1 cycle the face and body indices over DDFaceMax and DDBodyMax,
                    // wrapping both ways.
                    if (GameForm.DebugStatusY == 0)
                    {
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            GameForm.DebugFaceIndex++;
                            if (GameForm.DebugFaceIndex >= GameForm.DDFaceMax)
                            {
                                GameForm.DebugFaceIndex = 0;
                            }
                        }
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            GameForm.DebugFaceIndex--;
                            if (GameForm.DebugFaceIndex < 0)
                            {
                                GameForm.DebugFaceIndex = GameForm.DDFaceMax - 1;
                            }
                        }
                    }
                    if (GameForm.DebugStatusY == 1)
                    {
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            GameForm.DebugBodyIndex++;
                            if (GameForm.DebugBodyIndex >= GameForm.DDBodyMax)
                            {
                                GameForm.DebugBodyIndex = 0;
                            }
                        }
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            GameForm.DebugBodyIndex--;
                            if (GameForm.DebugBodyIndex < 0)
                            {
                                GameForm.DebugBodyIndex = GameForm.DDBodyMax - 1;
                            }
                        }
                    }
                    // Row 2 steps DebugHumanFire by 3, wrapping from above TYPE_SAVE_MENU to 0 and
                    // from below 0 to TYPE_SAVE_MENU.
                    if (GameForm.DebugStatusY == 2)
                    {
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            GameForm.DebugHumanFire += 3;
                            if (GameForm.DebugHumanFire > TYPE_SAVE_MENU)
                            {
                                GameForm.DebugHumanFire = 0;
                            }
                        }
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            GameForm.DebugHumanFire -= 3;
                            if (GameForm.DebugHumanFire < 0)
                            {
                                GameForm.DebugHumanFire = TYPE_SAVE_MENU;
                            }
                        }
                    }
                    // Row 3 cycles DebugHumanDirec through 0 to 3, and rows 4 and 5 toggle
                    // DebugVisNumber and DebugHumanAlpha between 0 and 1.
                    if (GameForm.DebugStatusY == 3)
                    {
                        if (canvas_.CheckKeyRepeat(262144))
                        {
                            GameForm.DebugHumanDirec++;
                            if (GameForm.DebugHumanDirec >= 4)
                            {
                                GameForm.DebugHumanDirec = 0;
                            }
                        }
                        if (canvas_.CheckKeyRepeat(65536))
                        {
                            GameForm.DebugHumanDirec--;
                            if (GameForm.DebugHumanDirec < 0)
                            {
                                GameForm.DebugHumanDirec = 3;
                            }
                        }
                    }
                    if (GameForm.DebugStatusY == 4)
                    {
                        if (canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(65536))
                        {
                            GameForm.DebugVisNumber++;
                            if (GameForm.DebugVisNumber >= 2)
                            {
                                GameForm.DebugVisNumber = 0;
                            }
                        }
                    }
                    if (GameForm.DebugStatusY == 5)
                    {
                        if (canvas_.CheckKeyRepeat(262144) || canvas_.CheckKeyRepeat(65536))
                        {
                            GameForm.DebugHumanAlpha++;
                            if (GameForm.DebugHumanAlpha >= 2)
                            {
                                GameForm.DebugHumanAlpha = 0;
                            }
                        }
                    }
                }
                else if (GameForm.DebugScrollBar == 1)
                {
                    // States 1 to 7 form a chain: key 131072 steps one state back and key 524288
                    // one state forward, and stepping back from 1 returns to row editing. States 1
                    // to 5 also zero KeyAnimeT on every frame.
                    GameForm.KeyAnimeT = 0;
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        GameForm.DebugScrollBar = 0;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        GameForm.DebugScrollBar = 2;
                    }
                }
                else if (GameForm.DebugScrollBar == 2)
                {
                    GameForm.KeyAnimeT = 0;
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        GameForm.DebugScrollBar = 1;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        GameForm.DebugScrollBar = 3;
                    }
                }
                else if (GameForm.DebugScrollBar == 3)
                {
                    GameForm.KeyAnimeT = 0;
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        GameForm.DebugScrollBar = 2;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        GameForm.DebugScrollBar = 4;
                    }
                }
                else if (GameForm.DebugScrollBar == 4)
                {
                    GameForm.KeyAnimeT = 0;
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        GameForm.DebugScrollBar = 3;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        GameForm.DebugScrollBar = 5;
                    }
                }
                else if (GameForm.DebugScrollBar == 5)
                {
                    GameForm.KeyAnimeT = 0;
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        GameForm.DebugScrollBar = 4;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        GameForm.DebugScrollBar = 6;
                    }
                }
                else if (GameForm.DebugScrollBar == 6)
                {
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        GameForm.DebugScrollBar = 5;
                    }
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                        GameForm.DebugScrollBar = 7;
                    }
                }
                else if (GameForm.DebugScrollBar == 7)
                {
                    if (canvas_.CheckKeyRepeat(131072))
                    {
                        GameForm.DebugScrollBar = 6;
                    }
                    // State 7 ends the chain, so key 524288 does nothing here.
                    if (canvas_.CheckKeyRepeat(524288))
                    {
                    }
                }
                return true;
            }
            //----------------------------------------
            if (GameForm.MainMode == 99)//デバッグ機能
            {
                // While MainMode is 99, keys 262144 and 65536 change DebugHumanPataX by 1 and keys
                // 131072 and 524288 change DebugHumanPataY by 1. Key 4194304 sets MainMode back to
                // 0.
                if (canvas_.CheckKeyRepeat(262144))
                {
                    GameForm.DebugHumanPataX++;
                }
                if (canvas_.CheckKeyRepeat(65536))
                {
                    GameForm.DebugHumanPataX--;
                }
                if (canvas_.CheckKeyRepeat(131072))
                {
                    GameForm.DebugHumanPataY--;
                }
                if (canvas_.CheckKeyRepeat(524288))
                {
                    GameForm.DebugHumanPataY++;
                }
                if (canvas_.CheckKeyPulse(4194304))
                {
                    GameForm.MainMode = 0;
                }
                return true;
            }

            // Reached when no branch returned earlier, including modes not handled above; the
            // result is still true.
            return true;
        }

    }
}
