/*
 * Draws one of several sub-form panels, each guarded by its own check of GameForm.ModeForm. They
 * are a single building's information pages, a building-group detail panel, a paged statistics
 * panel switched by StatusX, a research list that is checked against owned points and funds, and a
 * paged notice viewer. Almost every value comes from shared GameForm arrays. Each frame the code
 * re-registers its touch regions and keeps this.scrollValue_ and this.select_ in step with FormY
 * and StatusY. Drawing also writes some state back, such as the rebuilt lists and FormScrollMax,
 * KentikuIndex, a forced FormY of zero, the new-entry markers and the warning countdown, so later
 * frames and other code see those values.
 */
namespace form
{
	public partial class SubForm : MyFormBase
	{
		private void _draw3 (bririlin.unity.ui.Graphics g)
		{
			// Setting slot 13 of the system save turns on an alternate money format. The flag is
			// computed once and passed to every DrawMoney call in this method.
			bool moneyStyle = main.AppData.GetInstance ().sysSave_.ints [13] == 1;
			string text;
            int i;
            int work;
            int need;
            bririlin.unity.ui.Font font = g.GetFont(null);
            #region 建物情報
            // Building panel. The per-bill lists are rebuilt from scratch on every draw, so
            // entries past the new counts are stale and must not be read.
            if (GameForm.ModeForm == TYPE_TEST)
            {
                // BillIndex is copied from PointerBill and every read below goes through it. It
                // keeps this value after the method returns.
                GameForm.BillIndex = GameForm.PointerBill;
                // SenmonList collects, in ascending order, each senmon index whose BillSenmon
                // entry for this bill is positive. SenmonListMax is reset to 0 and then works as
                // both the write position and the final count.
                GameForm.SenmonListMax = 0;
                i = 0;
                while (i < GameForm.SenmonMax)
                {
                    if (GameForm.BillSenmon[GameForm.BillIndex][i] > 0)
                    {
                        int senmonListMax = GameForm.SenmonListMax;
                        GameForm.SenmonListMax = senmonListMax + 1;
                        GameForm.SenmonList[senmonListMax] = i;
                    }
                    i++;
                }
                // JobList collects the enabled jobs whose JobBill is this bill. JobList and
                // JobListMax are shared fields, and the StatusX 3 page further down reads them
                // without rebuilding them.
                GameForm.JobListMax = 0;
                i = 0;
                while (i < GameForm.JobMax)
                {
                    if (GameForm.JobEnabled[i] == 1 && GameForm.JobBill[i] == GameForm.BillIndex)
                    {
                        int jobListMax = GameForm.JobListMax;
                        GameForm.JobListMax = jobListMax + 1;
                        GameForm.JobList[jobListMax] = i;
                    }
                    i++;
                }
                // The page count depends on the building's mode. In mode 2, page 0 is the
                // overview, page 1 is the detail page, and the senmon list follows at six per
                // page. With 7 entries the count is 3 + 6/6 = 4. With 0 entries, (0 - 1) / 6
                // truncates toward zero, so the count is still 3. Mode 3 adds job pages of
                // TYPE_SAVE_MENU entries after the overview. Every other mode has a single page.
                if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 2)
                {
                    GameForm.FormScrollMax = 3 + (GameForm.SenmonListMax - 1) / 6;
                }
                else if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 3)
                {
                    GameForm.FormScrollMax = 2 + (GameForm.JobListMax - 1) / TYPE_SAVE_MENU;
                }
                else
                {
                    GameForm.FormScrollMax = 1;
                }
                // Only mode 2 buildings show a level in the title. KentikuLevel is zero-based, so
                // level 0 is shown as Lv.1.
                if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 2)
                {
                    GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, MyFormBase.LT("建物情報") + " " + MyFormBase.LT(GameForm.KentikuName[(int)GameForm.BillKentiku[GameForm.BillIndex]]) + " " + MyFormBase.LT("Lv.<0>", (long)(GameForm.KentikuLevel[(int)GameForm.BillKentiku[GameForm.BillIndex]] + 1)));
                }
                else
                {
                    GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, MyFormBase.LT("建物情報") + " " + MyFormBase.LT(GameForm.KentikuName[(int)GameForm.BillKentiku[GameForm.BillIndex]]));
                }
                GameForm.DrawBox(g, 17, 85, 219, 195);
                // This resync keeps two rules: scrollValue_ equals FormY, and select_ equals
                // StatusY plus scrollValue_. When FormY or StatusY changed since the last frame,
                // both local fields are rebuilt from them before the touch regions below use
                // scrollValue_.
                if (GameForm.StatusY != this.select_ - this.scrollValue_ || GameForm.FormY != this.scrollValue_)
                {
                    this.scrollValue_ = GameForm.FormY;
                    this.select_ = GameForm.StatusY + this.scrollValue_;
                }
                // Registers the vertical scroll strip at the right edge. The option array carries
                // FormScrollMax and a second value of 1, which matches the one page shown at a
                // time. The news and research lists pass 6 and 5 here, which is how many rows they
                // draw.
                surface.GameView.AddTouch(g, TYPE_SAVE_MENU, 220, 85, 3, 110, 262144, bririlin.unity.surface.TouchOption.Create(new int[]
                {
                    GameForm.FormScrollMax,
                    1,
                    131072
                }).Flag(4));
                // Page 0 is the overview. It always ends with the shared sample box and land price
                // below. Before that, a mode-specific section draws into the right half.
                if (GameForm.FormY == 0)
                {
                    g.SetColor(60, 100, 200);
                    g.SetColor(90, 50, 30);
                    g.DrawString(LF("11,-3,+1"), GameForm.BillName[GameForm.BillIndex], 26f, 70f);
                    // sampleX is the left anchor of the building sample box. Branches that fill
                    // the right half keep 41. Branches that only print text at the bottom move the
                    // sample to 84, and a building that matches none of the branches keeps 41.
                    int sampleX = 41;
                    if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 2)
                    {
                        g.SetColor(224, 255, 224);
                        g.FillRect(114f, 94f, 95f, 16f);
                        g.FillRect(114f, 111f, 95f, 54f);
                        g.SetColor(60, 100, 200);
                        g.DrawString(LF("10,,+2"), "商品価格", 96f, 70f);
                        g.DrawString(LF("11,-2,+1"), "年利益", 120f, 96f);
                        // A negative yearly profit is drawn in red and anything else in dark grey.
                        // The colour is reset right after the number is drawn.
                        if (GameForm.BillRieki[GameForm.BillIndex] < 0)
                        {
                            g.SetColor(255, 30, 30);
                        }
                        else
                        {
                            g.SetColor(30, 30, 30);
                        }
                        g.DrawString(LF("11,+2,+1"), MyFormBase.YEN("万", (long)GameForm.BillRieki[GameForm.BillIndex]), 204f, 96f, 4);
                        g.SetColor(30, 30, 30);
                        // When the base price in KentikuHanbai[..][0] equals what CallHanbai
                        // returns for this bill, one price is shown. Otherwise a "base- current"
                        // range is drawn, right-aligned at x 216 with its own font tweak so it
                        // fits.
                        if (GameForm.KentikuHanbai[(int)GameForm.BillKentiku[GameForm.BillIndex]][0] == GameForm.CallHanbai(GameForm.BillIndex))
                        {
                            g.DrawString(LF("11,,+1"), MyFormBase.YEN("万", (long)GameForm.KentikuHanbai[(int)GameForm.BillKentiku[GameForm.BillIndex]][0]), 204f, 70f, 4);
                        }
                        else
                        {
                            g.DrawString(LF("10,+10,+2"), MyFormBase.YEN("万", (long)GameForm.KentikuHanbai[(int)GameForm.BillKentiku[GameForm.BillIndex]][0]) + "- " + MyFormBase.YEN("万", (long)GameForm.CallHanbai(GameForm.BillIndex)), 216f, 70f, 4);
                        }
                        g.SetColor(255, 177, 159);
                        g.FillRect(114f, 172f, 95f, 14f);
                        // KeyAnimeT / 5 % 3 moves the arrow 0, 1 or 2 pixels and changes step
                        // every five ticks, which makes it wobble. The touch region on the next
                        // line covers the same rectangle as the filled button.
                        g.DrawImage(GameForm.imgMain, (float)(203 + GameForm.KeyAnimeT / 5 % 3), 174f, 66, 0, TITLE_HEIGHT, TYPE_TEST);
                        surface.GameView.AddTouch(g, 3, 114, 172, 95, 14, 131072);
                        g.SetColor(30, 30, 30);
                        g.DrawString("アイテム使う", 161f, 173f, 2);
                        g.SetColor(60, 100, 200);
                        g.DrawString("決定でアイテム使用", 120f, 198f, 2);
                        // Level 4 and above counts as the top level, so the progress bar is
                        // skipped. The threshold lookup below indexes KentikuLvUpRaikyaku by the
                        // current level, so it only runs for lower levels.
                        if (GameForm.KentikuLevel[(int)GameForm.BillKentiku[GameForm.BillIndex]] >= 4)
                        {
                            g.SetColor(60, 100, 200);
                            g.DrawString("最高Lvに", 120f, 124f);
                            g.DrawString(LF(",+80,,4"), "成長しました", 120f, 140f);
                        }
                        else
                        {
                            g.SetColor(60, 100, 200);
                            g.DrawString(LF("11,,+1"), "次のLvまで", 120f, 118f);
                            g.DrawString("あと", 120f, 146f);
                            // need is the size of the current level's span, which is the threshold
                            // for this level minus the previous one. work is how far KentikuHuman
                            // has got into that span. For example, thresholds [100, 300] at level
                            // 1 with KentikuHuman 180 give need 200, work 80 and "120" remaining.
                            // At level 0 both values are measured from zero.
                            need = GameForm.KentikuLvUpRaikyaku[(int)GameForm.BillKentiku[GameForm.BillIndex]][0 + GameForm.KentikuLevel[(int)GameForm.BillKentiku[GameForm.BillIndex]]];
                            if (GameForm.KentikuLevel[(int)GameForm.BillKentiku[GameForm.BillIndex]] > 0)
                            {
                                need -= GameForm.KentikuLvUpRaikyaku[(int)GameForm.BillKentiku[GameForm.BillIndex]][0 + GameForm.KentikuLevel[(int)GameForm.BillKentiku[GameForm.BillIndex]] - 1];
                            }
                            work = GameForm.KentikuHuman[(int)GameForm.BillKentiku[GameForm.BillIndex]];
                            if (GameForm.KentikuLevel[(int)GameForm.BillKentiku[GameForm.BillIndex]] > 0)
                            {
                                work -= GameForm.KentikuLvUpRaikyaku[(int)GameForm.BillKentiku[GameForm.BillIndex]][0 + GameForm.KentikuLevel[(int)GameForm.BillKentiku[GameForm.BillIndex]] - 1];
                            }
                            g.SetColor(30, 30, 30);
                            g.DrawString(MyFormBase.LT("<0>人", (long)(need - work)), 204f, 146f, 4);
                            // The fill width scales work onto the 86-pixel bar image drawn behind
                            // it. Continuing the example, 80 * 86 / 200 = 34 pixels. Integer
                            // division rounds down.
                            int barWidth = work * 86 / need;
                            g.DrawImage(GameForm.imgMain, 118f, 133f, 149, 61, 86, 7);
                            g.DrawImage(GameForm.imgMain, 118f, 133f, 149, 69, barWidth, 7);
                        }
                        g.SetColor(60, 100, 200);
                        g.DrawString("人気", 34f, 172f);
                        GameForm.DrawYen(g, 98, 173, GameForm.BillNinki(GameForm.BillIndex), 0, 1, 0);
                    }
                    else if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 3)
                    {
                        // Mode 3 overview shows the monthly upkeep and how many jobs were found.
                        // The count is the JobListMax just rebuilt for this bill.
                        sampleX = 41;
                        g.SetColor(60, 100, 200);
                        g.DrawString("維持費", 120f, 100f);
                        g.DrawString("発見された職業", 120f, 132f);
                        g.SetColor(30, 30, 30);
                        g.DrawString(MyFormBase.LT("<0>/月", MyFormBase.YEN("万", (long)GameForm.KentikuIzihi[(int)GameForm.BillKentiku[GameForm.BillIndex]])), 210f, 100f, 4);
                        g.DrawString(MyFormBase.LT("<0>個", (long)GameForm.JobListMax), 210f, 148f, 4);
                        g.SetColor(30, 30, 30);
                        g.DrawString("住民が働いて給料を稼ぎ出す", 120f, 176f, 2);
                        g.DrawString("周囲の建物から新しい職業も発見", 120f, 198f, 2);
                    }
                    else if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 4)
                    {
                        sampleX = 84;
                        g.SetColor(30, 30, 30);
                        g.DrawString("住民がふれあって能力を高める", 120f, 176f, 2);
                        g.DrawString("研究ﾎﾟｲﾝﾄを発見することも", 120f, 198f, 2);
                    }
                    else if (GameForm.KentikuPoint[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 81)
                    {
                        // These branches are tested in a fixed order: modes 2, 3 and 4, then
                        // KentikuPoint 81, then mode 5, then KentikuPoint 28. A building that
                        // meets several conditions gets only the first one that matches.
                        sampleX = 84;
                        g.SetColor(30, 30, 30);
                        g.DrawString("役立つアイテムを自動的に", 120f, 176f, 2);
                        g.DrawString("収穫することがあります", 120f, 198f, 2);
                    }
                    else if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 5)
                    {
                        // Mode 5 shows an age measured from BillTimeDay. The day counter uses 4
                        // units per month and 48 per year.
                        sampleX = 41;
                        g.SetColor(60, 100, 200);
                        g.DrawString("樹齢", 120f, 70f);
                        g.SetColor(30, 30, 30);
                        // The age is shown in months while (days / 4 + 1) does not exceed
                        // TYPE_SAVE_MENU, and in whole years after that. For example, 10 elapsed
                        // units give 10 / 4 + 1 = 3 months.
                        if ((GameForm.TimeDay - GameForm.BillTimeDay[GameForm.BillIndex]) / 4 + 1 > TYPE_SAVE_MENU)
                        {
                            g.DrawString(MyFormBase.LT(" <0>年", (long)((GameForm.TimeDay - GameForm.BillTimeDay[GameForm.BillIndex]) / 48)), 210f, 70f, 4);
                        }
                        else
                        {
                            g.DrawString(MyFormBase.LT("<0>ヶ月", (long)((GameForm.TimeDay - GameForm.BillTimeDay[GameForm.BillIndex]) / 4 + 1)), 210f, 70f, 4);
                        }
                        g.SetColor(60, 100, 200);
                        g.DrawString("周囲の建物の", 132f, 100f);
                        g.SetColor(30, 30, 30);
                        g.DrawString("地価", 150f, 120f);
                        g.DrawString("人気", 150f, 140f);
                        if (GameForm.KentikuHanbai[(int)GameForm.BillKentiku[GameForm.BillIndex]][0] > 0)
                        {
                            // An animated icon appears beside the land price row when
                            // KentikuHanbai[..][0] is positive. KeyAnimeT / TYPE_TEST % 3 picks
                            // one of three frames, each 9 pixels wide.
                            g.DrawImage(GameForm.imgDataIcon, 180f, 120f, 0 + 9 * (GameForm.KeyAnimeT / TYPE_TEST % 3), 124, 9, TYPE_SAVE_MENU);
                        }
                        if (GameForm.KentikuSeikaku[(int)GameForm.BillKentiku[GameForm.BillIndex]][2][0] > 0)
                        {
                            g.DrawImage(GameForm.imgDataIcon, 180f, 140f, 0 + 9 * (GameForm.KeyAnimeT / TYPE_TEST % 3), 124, 9, TYPE_SAVE_MENU);
                        }
                        // work is reused here as a flag. It becomes 1 if any of the four
                        // KentikuKenkyu entries is positive, and that choice selects which of the
                        // two descriptions is drawn.
                        work = 0;
                        i = 0;
                        while (i < 4)
                        {
                            if (GameForm.KentikuKenkyu[(int)GameForm.BillKentiku[GameForm.BillIndex]][i][0] > 0)
                            {
                                work = 1;
                            }
                            i++;
                        }
                        if (work == 1)
                        {
                            g.DrawString("近くを通ると研究ﾎﾟｲﾝﾄも発掘", 120f, 176f, 2);
                        }
                        else
                        {
                            g.DrawString("周囲にやすらぎを与えます", 120f, 176f, 2);
                        }
                        // KentikuSeikaku[..][0][0] indexes SeasonName directly. Values of 4 or
                        // more skip the line, so no season is named.
                        if (GameForm.KentikuSeikaku[(int)GameForm.BillKentiku[GameForm.BillIndex]][0][0] < 4)
                        {
                            g.DrawString(MyFormBase.LT("<0>に効果が最大になります", MyFormBase.LT(GameForm.SeasonName[(int)GameForm.KentikuSeikaku[(int)GameForm.BillKentiku[GameForm.BillIndex]][0][0]])), 120f, 198f, 2);
                        }
                    }
                    else if (GameForm.KentikuPoint[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 28)
                    {
                        sampleX = 84;
                        g.SetColor(30, 30, 30);
                        g.DrawString("新たな住民がやってきます", 120f, 176f, 2);
                    }
                    // This shared block runs for every mode on page 0. It draws the sample
                    // background and a land price row, and takes the price from MapNedan at the
                    // bill's map point, coloured by NedanColor.
                    g.SetColor(255, 255, 220);
                    g.FillRect(sampleX - 13, 94f, 81f, 53f);
                    g.SetColor(255, 255, 220);
                    g.FillRect(sampleX - 13, 148f, 81f, 17f);
                    g.SetColor(60, 100, 200);
                    g.DrawString("地価", (float)(sampleX - 7), 150f);
                    work = GameForm.MapNedan(GameForm.BillPointX[GameForm.BillIndex], GameForm.BillPointY[GameForm.BillIndex]);
                    GameForm.DrawMoney(g, sampleX + 57, 151, work, GameForm.DRAWMONEY_MODE_NORMAL, GameForm.NedanColor(work), moneyStyle);
                    // The clip limits DrawBillSample to the 81×53 box just filled, so a large
                    // sprite cannot spill over the text. ClearClip must follow before anything
                    // else is drawn.
                    g.SetClip(sampleX - 13, 94f, 81f, 53f);
                    int offsetX = 0;
                    int offsetY = 0;
                    // KentikuKatati shifts the sample inside the box: 1 moves it 15 pixels right,
                    // 2 moves it 15 pixels left, and 3 moves it down by TYPE_SAVE_MENU. Any other
                    // value leaves it centred on sampleX.
                    if (GameForm.KentikuKatati[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 1)
                    {
                        offsetX = 15;
                    }
                    else if (GameForm.KentikuKatati[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 2)
                    {
                        offsetX = -15;
                    }
                    else if (GameForm.KentikuKatati[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 3)
                    {
                        offsetY = TYPE_SAVE_MENU;
                    }
                    GameForm.DrawBillSample(g, sampleX + offsetX, 113 + offsetY, (int)GameForm.BillKentiku[GameForm.BillIndex]);
                    g.ClearClip();
                }
                // The pages after the overview depend on the mode. Mode 3 lists jobs from page 1
                // on. Mode 2 uses page 1 for details and pages 2 and later for the senmon list.
                if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 3)
                {
                    if (GameForm.FormY >= 1)
                    {
                        g.SetColor(30, 30, 30);
                        // Job pages start at FormY 1 because page 0 is the overview. Page p shows
                        // JobList entries from (p - 1) * TYPE_SAVE_MENU onward, and the bound
                        // check skips empty slots on the last page.
                        int jobPageTop = 1;
                        g.SetColor(60, 100, 200);
                        g.DrawString("このｵﾌｨｽで発見された職業", 120f, 70f, 2);
                        g.SetColor(30, 30, 30);
                        i = 0;
                        while (i < TYPE_SAVE_MENU)
                        {
                            if ((GameForm.FormY - jobPageTop) * TYPE_SAVE_MENU + i < GameForm.JobListMax)
                            {
                                int index = GameForm.JobList[(GameForm.FormY - jobPageTop) * TYPE_SAVE_MENU + i];
                                // Entries are laid out two per row. An even i goes in the left
                                // column at x 28 and an odd i in the right column at x 122, and i
                                // / 2 picks the row.
                                g.DrawString(GameForm.JobName[index], (float)(28 + 94 * (i % 2)), (float)(76 + TITLE_HEIGHT * (2 + i / 2) - TYPE_SAVE_MENU));
                            }
                            i++;
                        }
                        // A count line is drawn at the bottom when jobs exist. Otherwise a
                        // placeholder is drawn near the top, where the first entry would be.
                        if (GameForm.JobListMax > 0)
                        {
                            g.SetColor(60, 100, 200);
                            g.DrawString(MyFormBase.LT("<0>個の職業が発見されました", (long)GameForm.JobListMax), 120f, 198f, 2);
                        }
                        else
                        {
                            g.SetColor(70, 50, 90);
                            g.DrawString("発見された職業はありません", 120f, 94f, 2);
                        }
                    }
                }
                else if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 2 && GameForm.FormY == 1)
                {
                    // Sets the shared GameForm.KentikuIndex to this bill's building type.
                    // SubKentikuPara reads it below, and the ModeForm 35 panel also draws from
                    // KentikuIndex.
                    GameForm.KentikuIndex = (int)GameForm.BillKentiku[GameForm.BillIndex];
                    g.SetColor(30, 30, 30);
                    g.DrawString(LF("11,+3,+1"), MyFormBase.LT("<0>/月", MyFormBase.YEN("万", (long)GameForm.KentikuIzihi[GameForm.KentikuIndex])), 210f, 198f, 4);
                    GameForm.DrawFukiTitle(g, 0, 107, 69);
                    g.DrawString("年来客", 32f, 70f);
                    g.DrawString(LF(",+6"), MyFormBase.LT("<0>人", (long)GameForm.BillRaikyaku[GameForm.BillIndex]), 74f, 70f);
                    // For en-US the bonus count is written out with a singular or plural English
                    // word and its own font offset. Every other language uses the localized
                    // counter pattern.
                    if (bririlin.unity.util.Language.GetLanguageCode() != "en-US")
                    {
                        g.DrawString(MyFormBase.LT("<0>回", (long)GameForm.BillBonus[GameForm.BillIndex]), 188f, 70f, 4);
                    }
                    else if (GameForm.BillBonus[GameForm.BillIndex] == 1)
                    {
                        g.DrawString(LF("9,,+3"), GameForm.BillBonus[GameForm.BillIndex] + "time", 182f, 70f, 4);
                    }
                    else
                    {
                        g.DrawString(LF("9,,+3"), GameForm.BillBonus[GameForm.BillIndex] + "times", 182f, 70f, 4);
                    }
                    // The rate is bonuses per visitor in whole percent, and it is skipped when
                    // there are no visitors so the division cannot be by zero. For example, 3
                    // bonuses over 40 visitors gives 300 / 40 = 7%.
                    if (GameForm.BillRaikyaku[GameForm.BillIndex] > 0)
                    {
                        g.DrawString(GameForm.BillBonus[GameForm.BillIndex] * 100 / GameForm.BillRaikyaku[GameForm.BillIndex] + "%", 218f, 70f, 4);
                    }
                    g.SetColor(60, 100, 200);
                    g.DrawString("お客への影響", 104f, 98f, 4);
                    g.SetColor(30, 30, 30);
                    // Aisyo values up to 5 have an icon strip entry, 15 pixels per value starting
                    // at x 1, and the name is shifted right to make room. Higher values print the
                    // name alone, starting further left.
                    if (GameForm.KentikuAisyo[(int)GameForm.KentikuIndex] <= 5)
                    {
                        g.DrawString(LF("11,,+1"), GameForm.AisyoName[(int)GameForm.KentikuAisyo[(int)GameForm.KentikuIndex]], 51f, 198f);
                        g.DrawImage(GameForm.imgMain, 32f, 197f, 1 + 15 * GameForm.KentikuAisyo[(int)GameForm.KentikuIndex], 84, 15, 15);
                    }
                    else
                    {
                        g.DrawString(LF("11,,+1"), GameForm.AisyoName[(int)GameForm.KentikuAisyo[(int)GameForm.KentikuIndex]], 30f, 198f);
                    }
                    g.SetColor(60, 100, 200);
                    g.DrawString(LF("11,,+1"), "維持費", 124f, 198f);
                    // The four influence rows use SubKentikuPara parameters 0 to 3. Each raw value
                    // is mapped through SubEikyoGraph and drawn as a plus gauge, 18 pixels per
                    // row.
                    i = 0;
                    while (i < 4)
                    {
                        GameForm.DrawFukiParam(g, 32, 114 + 18 * i, i);
                        int eikyo = GameForm.SubEikyoGraph(GameForm.SubKentikuPara(GameForm.KentikuIndex, i));
                        GameForm.DrawPlus(g, 72, 118 + 18 * i, eikyo);
                        i++;
                    }
                    g.DrawString("獲得研究ﾎﾟｲﾝﾄ", 124f, 98f);
                    // Parameters 4 to 7 give research point counts for the four kinds. Each point
                    // draws one icon, taken from column i of the icon sheet, so a count of 3 gives
                    // three icons in a row.
                    i = 0;
                    while (i < 4)
                    {
                        int pointCount = GameForm.SubKentikuPara(GameForm.KentikuIndex, 4 + i);
                        work = 0;
                        while (work < pointCount)
                        {
                            g.DrawImage(GameForm.imgDataIcon, (float)(122 + TITLE_HEIGHT * work), (float)(96 + 18 * (i + 1)), 0 + i * TITLE_HEIGHT, TITLE_HEIGHT, TITLE_HEIGHT, TITLE_HEIGHT);
                            work++;
                        }
                        i++;
                    }
                }
                else if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 2)
                {
                    if (GameForm.FormY >= 2)
                    {
                        g.SetColor(30, 30, 30);
                        // Senmon pages start at FormY 2, after the overview and the detail page.
                        // Page FormY shows entries (FormY - 2) * 6 up to six more, so FormY 3
                        // covers entries 6 to 11.
                        int senmonPageTop = 2;
                        g.SetColor(60, 100, 200);
                        g.DrawString(LF("11,-3"), "名称", 28f, 70f);
                        g.DrawString(LF("11,+8,+1"), "地価 ", 124f, 70f, 2);
                        g.DrawString(LF("11,,+1"), "商品価格", 192f, 70f, 2);
                        g.SetColor(30, 30, 30);
                        i = 0;
                        while (i < 6)
                        {
                            if ((GameForm.FormY - senmonPageTop) * 6 + i < GameForm.SenmonListMax)
                            {
                                int senmon = GameForm.SenmonList[(GameForm.FormY - senmonPageTop) * 6 + i];
                                g.DrawString(LF("11,-3,+1"), GameForm.SenmonName[senmon], 28f, (float)(76 + TITLE_HEIGHT * (2 + i) - TYPE_SAVE_MENU));
                                g.DrawString(LF("11,+7,+1"), MyFormBase.LT("<0>%ｱｯﾌﾟ", (long)GameForm.SenmonUpMap[senmon]), 146f, (float)(64 + TITLE_HEIGHT * (2 + i) + TYPE_SAVE_MENU - TYPE_SAVE_MENU), 4);
                                g.DrawString(LF("11,,+1"), MyFormBase.LT("<0>%ｱｯﾌﾟ", (long)GameForm.SenmonUpKakaku[senmon]), 212f, (float)(64 + TITLE_HEIGHT * (2 + i) + TYPE_SAVE_MENU - TYPE_SAVE_MENU), 4);
                            }
                            i++;
                        }
                        if (GameForm.SenmonListMax > 0)
                        {
                            g.SetColor(60, 100, 200);
                            g.DrawString(MyFormBase.LT("<0>個の専門街に指定されてます", (long)GameForm.SenmonListMax), 120f, 198f, 2);
                        }
                        else
                        {
                            g.SetColor(70, 50, 90);
                            g.DrawString("専門街の指定はありません", 120f, 94f, 2);
                        }
                    }
                }
            }
            #endregion

            #region 建物詳細画面
            // Building-group detail panel. It has the same layout as the mode 2 detail page above,
            // but it reads the building type straight from the shared KentikuIndex instead of
            // deriving it from a bill.
            if (GameForm.ModeForm == 35)
            {
                GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, "建物情報");
                GameForm.DrawBox(g, 17, 85, 219, 195);
                g.SetColor(30, 30, 30);
                // The name and the one-based level are joined by a tab and passed as one argument
                // to a pattern with two placeholders. The date strings below are built the same
                // way.
                g.DrawString(MyFormBase.LT("<0>ｸﾞﾙｰﾌﾟ Lv.<1>", MyFormBase.LT(GameForm.KentikuName[GameForm.KentikuIndex]) + "\t" + (GameForm.KentikuLevel[GameForm.KentikuIndex] + 1)), 120f, 70f, 2);
                g.SetColor(30, 30, 30);
                g.DrawString(LF("11,+6,+1"), MyFormBase.LT("<0>/月", MyFormBase.YEN("万", (long)GameForm.KentikuIzihi[GameForm.KentikuIndex])), 210f, 198f, 4);
                if (GameForm.KentikuAisyo[GameForm.KentikuIndex] <= 5)
                {
                    g.DrawString(LF("11,,+1"), GameForm.AisyoName[(int)GameForm.KentikuAisyo[GameForm.KentikuIndex]], 51f, 198f);
                    g.DrawImage(GameForm.imgMain, 32f, 197f, 1 + 15 * GameForm.KentikuAisyo[GameForm.KentikuIndex], 84, 15, 15);
                }
                else
                {
                    g.DrawString(GameForm.AisyoName[(int)GameForm.KentikuAisyo[GameForm.KentikuIndex]], 30f, 198f);
                }
                g.SetColor(60, 100, 200);
                g.DrawString(LF("11,,+1"), "維持費", 124f, 198f);
                g.SetColor(60, 100, 200);
                g.DrawString("お客への影響", 104f, 98f, 4);
                i = 0;
                while (i < 4)
                {
                    GameForm.DrawFukiParam(g, 32, 114 + 18 * i, i);
                    int detailEikyo = GameForm.SubEikyoGraph(GameForm.SubKentikuPara(GameForm.KentikuIndex, i));
                    GameForm.DrawPlus(g, 72, 118 + 18 * i, detailEikyo);
                    i++;
                }
                g.DrawString("獲得研究ﾎﾟｲﾝﾄ", 124f, 98f);
                i = 0;
                while (i < 4)
                {
                    int detailPointCount = GameForm.SubKentikuPara(GameForm.KentikuIndex, 4 + i);
                    work = 0;
                    while (work < detailPointCount)
                    {
                        g.DrawImage(GameForm.imgDataIcon, (float)(122 + TITLE_HEIGHT * work), (float)(96 + 18 * (i + 1)), 0 + i * TITLE_HEIGHT, TITLE_HEIGHT, TITLE_HEIGHT, TITLE_HEIGHT);
                        work++;
                    }
                    i++;
                }
            }
            #endregion

            #region 産業情報画面
            // Paged statistics panel. StatusX selects the page, and the title shows StatusX + 1
            // over a total of 3. The two arrow touch regions beside the title wobble in step with
            // KeyAnimeT / 4 % 3.
            if (GameForm.ModeForm == TYPE_TEST2)
            {
                GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, string.Concat(new object[]
                                                                            {
                                                                                MyFormBase.LT("<0>の情報", GameForm.ZaibatuName),
                                                                                " ",
                                                                                GameForm.StatusX + 1,
                                                                                "/3"
                                                                            }));
                surface.GameView.AddTouch(g, 1, 24 - GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, TITLE_HEIGHT);
                surface.GameView.AddTouch(g, 1, 216 + GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18);
                if (GameForm.StatusX == 0)
                {
                    GameForm.DrawBox(g, 17, 85, 219, 195);
                    g.DrawImage(GameForm.imgDataIcon, 23f, 69f, 54, 59, 13, 14);
                    g.SetColor(30, 30, 30);
                    g.DrawString(GameForm.MapName[GameForm.TownIndex], 44f, 70f);
                    g.SetColor(224, 255, 224);
                    g.SetColor(224, 255, 224);
                    i = 0;
                    while (i < 5)
                    {
                        g.SetColor(255, 245, 255);
                        g.FillRect(24f, (float)(90 + 19 * (1 + i) - TYPE_SAVE_MENU - 2), 74f, 18f);
                        i++;
                    }
                    // In the non-Japanese layout the three buttons grow 18 pixels to the left, for
                    // longer labels. The fills, touch regions and cursor arrow below all apply the
                    // same offset so they stay lined up.
                    bool japaneseStyle = main.AppData.IsJapaneseStyle();
                    g.SetColor(255, 177, 159);
                    GameForm.DrawFillTouch(g, 160 - (japaneseStyle ? 0 : 18), 114, 48 + (japaneseStyle ? 0 : 18), 17, GameForm.FormTime);
                    GameForm.DrawFillTouch(g, 160 - (japaneseStyle ? 0 : 18), 133, 48 + (japaneseStyle ? 0 : 18), 17, GameForm.FormTime);
                    GameForm.DrawFillTouch(g, 160 - (japaneseStyle ? 0 : 18), 152, 48 + (japaneseStyle ? 0 : 18), 17, GameForm.FormTime);
                    // Row 0 is highlighted with a fixed 66-pixel rectangle at x 142 that does not
                    // depend on the layout. Rows 1 and 2 use the layout-dependent button geometry.
                    if (GameForm.StatusY == 0)
                    {
                        g.FillRect(142f, (float)(128 + 19 * GameForm.StatusY - TYPE_SAVE_MENU - 2), 66f, 17f);
                    }
                    else
                    {
                        g.FillRect((float)(160 - (japaneseStyle ? 0 : 18)), (float)(128 + 19 * GameForm.StatusY - TYPE_SAVE_MENU - 2), (float)(48 + (japaneseStyle ? 0 : 18)), 17f);
                    }
                    g.DrawImage(GameForm.imgMain, (float)(208 + (japaneseStyle ? 0 : 6) - GameForm.KeyAnimeT / 5 % 3), (float)(128 + 19 * GameForm.StatusY - TYPE_SAVE_MENU + 2), 66, 0, TITLE_HEIGHT, TYPE_TEST);
                    // This page never scrolls, so FormY is forced to 0 before the resync. That
                    // leaves scrollValue_ at 0 and select_ equal to StatusY.
                    GameForm.FormY = 0;
                    if (GameForm.StatusY != this.select_ - this.scrollValue_ || GameForm.FormY != this.scrollValue_)
                    {
                        this.scrollValue_ = GameForm.FormY;
                        this.select_ = GameForm.StatusY + this.scrollValue_;
                    }
                    // The three button rows get consecutive touch ids. The first uses the same
                    // fixed rectangle as the row 0 highlight.
                    surface.GameView.AddTouch(g, 3, 142, 114, 66, 17, 131072);
                    surface.GameView.AddTouch(g, 3, 160 - (japaneseStyle ? 0 : 18), 133, 48 + (japaneseStyle ? 0 : 18), 17, 131073);
                    surface.GameView.AddTouch(g, 3, 160 - (japaneseStyle ? 0 : 18), 152, 48 + (japaneseStyle ? 0 : 18), 17, 131074);
                    g.SetColor(60, 100, 200);
                    g.DrawString("上下で移動 決定で詳細", 120f, 198f, 2);
                    g.SetColor(60, 100, 200);
                    g.DrawString(LF("11,,+1"), "産業", 28f, 135f);
                    g.DrawString(LF("11,,+1"), "住人", 28f, 97f);
                    g.DrawString(LF("11,,+1"), "建物", 28f, 116f);
                    g.DrawString(LF("11,,+1"), "専門職", 28f, 154f);
                    g.DrawString(LF("11,,+1"), "専門街", 28f, 173f);
                    g.DrawString(LF("11,,+1"), "今期の利益", 108f, 97f);
                    g.DrawString(LF("11,,+1"), "会社地価", 108f, 135f);
                    g.DrawString(LF("11,,+1"), "住宅地価", 108f, 154f);
                    g.DrawString(LF("11,,+1"), "全国ﾗﾝｸ", 108f, 173f);
                    // The page statistics are recomputed on every draw by scanning the full
                    // GameForm arrays. The two price maxima start at 0, so with no qualifying
                    // building 0 is shown.
                    int officePriceMax = 0;
                    int housePriceMax = 0;
                    int industryCount = 0;
                    i = 0;
                    while (i < GameForm.KentikuMax)
                    {
                        // An industry is counted when it is a mode 2 building type and either its
                        // KentikuEnabled is 3 or more or its KaishaPListMax entry is positive.
                        if (GameForm.KentikuMode[i] == 2 && (GameForm.KentikuEnabled[i] >= 3 || GameForm.KaishaPListMax[GameForm.KentikuPoint[i]] > 0))
                        {
                            industryCount++;
                        }
                        i++;
                    }
                    int residentCount = 0;
                    i = 0;
                    while (i < GameForm.HumanMax)
                    {
                        if (GameForm.HumanEnabled[i] == 1)
                        {
                            residentCount++;
                        }
                        i++;
                    }
                    int billCount = 0;
                    i = 0;
                    while (i < GameForm.BillMax)
                    {
                        // The building count takes enabled bills whose type mode is at least 1 and
                        // not 5. The price maxima only consider bills with BillKouzi at 0, with
                        // mode 2 types for the office maximum and mode 1 types for the house
                        // maximum.
                        if (GameForm.BillEnabled[i] == 1 && GameForm.KentikuMode[(int)GameForm.BillKentiku[i]] >= 1 && GameForm.KentikuMode[(int)GameForm.BillKentiku[i]] != 5)
                        {
                            billCount++;
                        }
                        if (GameForm.BillEnabled[i] == 1 && GameForm.BillKouzi[i] == 0 && GameForm.KentikuMode[(int)GameForm.BillKentiku[i]] == 2 && officePriceMax < GameForm.BillNedan[i])
                        {
                            officePriceMax = GameForm.BillNedan[i];
                        }
                        if (GameForm.BillEnabled[i] == 1 && GameForm.BillKouzi[i] == 0 && GameForm.KentikuMode[(int)GameForm.BillKentiku[i]] == 1 && housePriceMax < GameForm.BillNedan[i])
                        {
                            housePriceMax = GameForm.BillNedan[i];
                        }
                        i++;
                    }
                    int senmonCount = 0;
                    i = 0;
                    while (i < GameForm.SenmonMax)
                    {
                        if (GameForm.SenmonPointList[i] > 0)
                        {
                            senmonCount++;
                        }
                        i++;
                    }
                    int jobCount = 0;
                    i = 0;
                    while (i < GameForm.JobMax)
                    {
                        // A job counts when its JobPoint is 5 or more and the JobPointMax for that
                        // point is positive.
                        if (GameForm.JobPointMax[GameForm.JobPoint[i]] > 0 && GameForm.JobPoint[i] >= 5)
                        {
                            jobCount++;
                        }
                        i++;
                    }
                    g.SetColor(30, 30, 30);
                    g.DrawString(GameForm.ScaleName[GameForm.TownScale], 188f, 70f, 2);
                    g.DrawString(LF("11,,+1"), MyFormBase.LT("", (long)residentCount), 94f, 97f, 4);
                    g.DrawString(LF("11,,+1"), billCount + "", 94f, 116f, 4);
                    g.DrawString(LF("11,,+1"), industryCount + "", 94f, 135f, 4);
                    g.DrawString(LF("11,,+1"), jobCount + "", 94f, 154f, 4);
                    g.DrawString(LF("11,,+1"), senmonCount + "", 94f, 173f, 4);
                    // Ranks above 100 are shown as a fixed out-of-range label instead of a number.
                    if (GameForm.ZaibatuTikaRank > 100)
                    {
                        g.DrawString(LF("11,,+1"), "圏外", 202f, 173f, 4);
                    }
                    else
                    {
                        g.DrawString(LF("11,,+1"), MyFormBase.LT("<0>位", (long)GameForm.ZaibatuTikaRank), 202f, 173f, 4);
                    }
                    // The profit is the sum of the first seven SyusiList entries, income in
                    // [i][0][0] minus expense in [i][1][0], shown as a single net figure.
                    int income = 0;
                    int expense = 0;
                    i = 0;
                    while (i < 7)
                    {
                        income += GameForm.SyusiList[i][0][0];
                        expense += GameForm.SyusiList[i][1][0];
                        i++;
                    }
                    g.SetColor(30, 30, 30);
                    g.DrawString(LF("11,,+1"), MyFormBase.YEN("万", (long)(income - expense)), (float)(202 + (japaneseStyle ? 0 : 6)), 116f, 4);
                    work = officePriceMax;
                    GameForm.DrawMoney(g, 194, 137, work, GameForm.DRAWMONEY_MODE_NORMAL, GameForm.NedanColor(work), moneyStyle);
                    work = housePriceMax;
                    GameForm.DrawMoney(g, 194, 156, work, GameForm.DRAWMONEY_MODE_NORMAL, GameForm.NedanColor(work), moneyStyle);
                }
                else if (GameForm.StatusX == 1)
                {
                    GameForm.DrawBox(g, 17, 85, 219, 195);
                    g.SetColor(60, 100, 200);
                    g.DrawString("研究ﾎﾟｲﾝﾄ", 56f, 70f);
                    g.DrawString("上限", 202f, 70f, 4);
                    // Each research kind draws a 52-pixel empty bar and then a fill proportional
                    // to KenkyuPoint / KenkyuPointMax. For example, 30 of 120 gives 52 * 30 / 120
                    // = 13 pixels.
                    i = 0;
                    while (i < 4)
                    {
                        g.DrawImage(GameForm.imgMain, 118f, (float)(110 + 18 * i - 9), 149, 91, 52, 8);
                        g.DrawImage(GameForm.imgMain, 118f, (float)(110 + 18 * i - 9), 149, 99, 52 * GameForm.KenkyuPoint[i] / GameForm.KenkyuPointMax[i], 8);
                        g.DrawImage(GameForm.imgDataIcon, 32f, (float)(110 + 18 * i - TYPE_SAVE_MENU - 1), TITLE_HEIGHT * i, 17, TITLE_HEIGHT, 15);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.KenkyuName[i], 56f, (float)(110 + 18 * i - TYPE_SAVE_MENU));
                        GameForm.DrawYen(g, 110, 110 + 18 * i - TYPE_TEST, GameForm.KenkyuPoint[i], 0, 1, 1);
                        GameForm.DrawYen(g, 202, 110 + 18 * i - TYPE_TEST, GameForm.KenkyuPointMax[i], 0, 1, 0);
                        i++;
                    }
                    g.SetColor(60, 100, 200);
                    g.DrawString("車の普及", 32f, 174f);
                    g.DrawString("飛行体", 132f, 174f);
                    g.SetColor(30, 30, 30);
                    // Only enabled residents are counted. A resident counts once as a car owner if
                    // they hold any of the vehicles at CarIndexPoint slots 4 to 7 or
                    // TYPE_SAVE_MENU, and once as a flyer owner for slots 8, 9, TYPE_TEST or
                    // TYPE_TEST2. One resident can count in both groups.
                    int humanCount = 0;
                    int carCount = 0;
                    int flyerCount = 0;
                    i = 0;
                    while (i < GameForm.HumanMax)
                    {
                        if (GameForm.HumanEnabled[i] > 0)
                        {
                            if (GameForm.HumanHaveCar[i][GameForm.CarIndexPoint[4]] > 0 || GameForm.HumanHaveCar[i][GameForm.CarIndexPoint[5]] > 0 || GameForm.HumanHaveCar[i][GameForm.CarIndexPoint[6]] > 0 || GameForm.HumanHaveCar[i][GameForm.CarIndexPoint[7]] > 0 || GameForm.HumanHaveCar[i][GameForm.CarIndexPoint[TYPE_SAVE_MENU]] > 0)
                            {
                                carCount++;
                            }
                            if (GameForm.HumanHaveCar[i][GameForm.CarIndexPoint[8]] > 0 || GameForm.HumanHaveCar[i][GameForm.CarIndexPoint[9]] > 0 || GameForm.HumanHaveCar[i][GameForm.CarIndexPoint[TYPE_TEST]] > 0 || GameForm.HumanHaveCar[i][GameForm.CarIndexPoint[TYPE_TEST2]] > 0)
                            {
                                flyerCount++;
                            }
                            humanCount++;
                        }
                        i++;
                    }
                    // Math.Max keeps the divisor at least 1, so a town with no residents shows 0%
                    // instead of dividing by zero. For example, 7 car owners out of 20 residents
                    // gives 35%.
                    g.DrawString(carCount * 100 / System.Math.Max(humanCount, 1) + "%", 120f, 174f, 4);
                    g.DrawString(flyerCount * 100 / System.Math.Max(humanCount, 1) + "%", 204f, 174f, 4);
                    g.SetColor(30, 30, 30);
                    g.DrawString("開催された町おこし", 32f, 198f);
                    // need is reused as a counter of Taikai entries that are both enabled and have
                    // a positive TaikaiKako.
                    need = 0;
                    i = 0;
                    while (i < GameForm.TaikaiMax)
                    {
                        if (GameForm.TaikaiEnabled[i] > 0 && GameForm.TaikaiKako[i] > 0)
                        {
                            need++;
                        }
                        i++;
                    }
                    g.DrawString(MyFormBase.LT("", (long)need), 204f, 198f, 4);
                }
                else if (GameForm.StatusX == 2)
                {
                    GameForm.DrawBox(g, 17, 85, 219, 195);
                    // Scrolling list page. FormY is the index of the top news item and StatusY is
                    // the cursor row, and the same resync keeps scrollValue_ and select_ matching
                    // them.
                    if (GameForm.StatusY != this.select_ - this.scrollValue_ || GameForm.FormY != this.scrollValue_)
                    {
                        this.scrollValue_ = GameForm.FormY;
                        this.select_ = GameForm.StatusY + this.scrollValue_;
                    }
                    surface.GameView.AddTouch(g, TYPE_SAVE_MENU, 220, 86, 3, 107, 262144, bririlin.unity.surface.TouchOption.Create(new int[]
                    {
                        GameForm.NewsMax,
                        6,
                        131072
                    }).Flag(4));
                    g.SetColor(60, 100, 200);
                    g.DrawString("過去ニュース", 28f, 70f);
                    g.SetColor(255, 177, 159);
                    // The highlight bar and cursor arrow follow StatusY in steps of TITLE_HEIGHT,
                    // aligned with the row touch regions below.
                    g.FillRect(24f, (float)(106 + TITLE_HEIGHT * GameForm.StatusY - 13), 189f, 14f);
                    g.DrawImage(GameForm.imgMain, (float)(213 - GameForm.KeyAnimeT / 5 % 3), (float)(106 + TITLE_HEIGHT * GameForm.StatusY - 13 + 2), 66, 0, TITLE_HEIGHT, TYPE_TEST);
                    g.DrawImage(GameForm.imgDataIcon, 192f, 66f, 87, 35, 22, 20);
                    i = 0;
                    while (i < 6)
                    {
                        // Each visible news row registers a touch whose id is 131072 ORed with the
                        // absolute list index scrollValue_ + i, since + binds tighter than |. Rows
                        // past NewsMax get neither a touch nor text.
                        if (GameForm.FormY + i < GameForm.NewsMax)
                        {
                            surface.GameView.AddTouch(g, TYPE_TEST2, 24, 106 + TITLE_HEIGHT * i - 13 - 1, 189, TITLE_HEIGHT, 131072 | this.scrollValue_ + i, bririlin.unity.surface.TouchOption.Create().Margin(20, 20, 0, 0));
                            g.SetColor(70, 50, 90);
                            g.DrawString(GameForm.NewsTitle[GameForm.FormY + i], 28f, (float)(106 + TITLE_HEIGHT * i - TYPE_SAVE_MENU));
                        }
                        i++;
                    }
                    // The selected item's day value becomes year, month and week. The year is day
                    // / 48 + 1 and the week is day % 4 + 1. For example, day 53 gives year 2 and
                    // week 2, and the month is the remaining whole months after full years, plus
                    // one.
                    if (GameForm.FormY + GameForm.StatusY < GameForm.NewsMax)
                    {
                        g.SetColor(60, 100, 200);
                        text = MyFormBase.LT("<0>年 <1>月 <2>週", string.Concat(new object[]
                        {
                            GameForm.NewsDay[GameForm.FormY + GameForm.StatusY] / 48 + 1,
                            "\t",
                            GameForm.NewsDay[GameForm.FormY + GameForm.StatusY] / 4 - GameForm.NewsDay[GameForm.FormY + GameForm.StatusY] / 48 * TYPE_SAVE_MENU + 1,
                            "\t",
                            GameForm.NewsDay[GameForm.FormY + GameForm.StatusY] % 4 + 1
                        }));
                        g.SetColor(30, 30, 30);
                        g.DrawString(text, 186f, 70f, 4);
                        g.DrawString("決定で全文が読めます", 120f, 198f, 2);
                    }
                    if (GameForm.NewsMax == 0)
                    {
                        g.SetColor(70, 50, 90);
                        g.DrawString("ニュース記事はありません", 120f, 94f, 2);
                    }
                }
                else if (GameForm.StatusX == 3)
                {
                    GameForm.DrawBox(g, 17, 85, 219, 195);
                    g.SetColor(30, 30, 30);
                    // Lists every job in the shared JobList. That list was last rebuilt by the
                    // building panel, so it holds only the jobs of the most recently shown bill.
                    g.DrawString(MyFormBase.LT("全 <0>職", (long)GameForm.JobListMax), 28f, 70f);
                    g.DrawString("給料", 133f, 70f);
                    g.DrawString("街全体", 210f, 70f, 4);
                    g.SetColor(60, 100, 200);
                    // The scroll bar is drawn from FormY and JobListMax with six visible rows,
                    // which matches the six rows drawn below.
                    GameForm.DrawScrollBarY(g, 220, 86, 108, 6, GameForm.FormY, GameForm.JobListMax);
                    g.SetColor(255, 177, 159);
                    g.DrawImage(GameForm.imgMain, (float)(213 - GameForm.KeyAnimeT / 5 % 3), (float)(106 + TITLE_HEIGHT * GameForm.StatusY - 13 + 2), 66, 0, TITLE_HEIGHT, TYPE_TEST);
                    i = 0;
                    while (i < 6)
                    {
                        if (GameForm.FormY + i < GameForm.JobListMax)
                        {
                            g.SetColor(70, 50, 90);
                            g.DrawString(GameForm.JobName[GameForm.JobList[GameForm.FormY + i]], 28f, (float)(94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
                            g.DrawString(MyFormBase.YEN("万", (long)GameForm.JobKyuyo[GameForm.JobList[GameForm.FormY + i]]), 157f, (float)(94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - TYPE_SAVE_MENU), 4);
                            g.DrawString(MyFormBase.LT("<0>人", (long)GameForm.JobPointMax[GameForm.JobPoint[GameForm.JobList[GameForm.FormY + i]]]), 210f, (float)(94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - TYPE_SAVE_MENU), 4);
                        }
                        i++;
                    }
                }
            }
            #endregion

            #region 産業発掘
            // Research list panel. FormX switches between two pages: page 0 shows the level and
            // money cost, and page 1 shows the point costs of the four kinds. The list items are
            // building types taken from GameForm.List, with FormY as the top index and StatusY as
            // the cursor row.
            if (GameForm.ModeForm == TYPE_SAVE_MENU)
            {
                GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, string.Concat(new object[]
                {
                    MyFormBase.LT("産業発掘"),
                    " ",
                    GameForm.FormX + 1,
                    "/2"
                }));
                GameForm.DrawBox(g, 17, 85, 219, 179);
                surface.GameView.AddTouch(g, 1, 30 - GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, TITLE_HEIGHT);
                surface.GameView.AddTouch(g, 1, 210 + GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18);
                g.DrawImage(GameForm.imgDataIcon, 25f, 69f, 54, 59, 13, 14);
                g.SetColor(60, 100, 200);
                if (GameForm.FormX == 0)
                {
                    g.DrawString(LF("11,-4,+1"), "新しい産業", 46f, 70f);
                    g.DrawString(LF("11,,+1"), "研究費", 210f, 70f, 4);

                }
                else
                {
                    g.DrawString(LF("11,-2,+1"), "消費ﾎﾟｲﾝﾄ", 46f, 70f);
                    for (int jou = 0; jou < 4; jou++)
                    {
                        g.DrawImage(GameForm.imgDataIcon, (float)(98 + 28 * jou + TYPE_SAVE_MENU), 68f, TITLE_HEIGHT * jou, 17, TITLE_HEIGHT, 15);
                    }
                }
                if (GameForm.StatusY != this.select_ - this.scrollValue_ || GameForm.FormY != this.scrollValue_)
                {
                    this.scrollValue_ = GameForm.FormY;
                    this.select_ = GameForm.StatusY + this.scrollValue_;
                }
                // The scroll strip passes ListMax and 5, matching the five rows drawn per view.
                // The highlight and arrow below follow StatusY.
                surface.GameView.AddTouch(g, TYPE_SAVE_MENU, 220, 86, 3, 91, 262144, bririlin.unity.surface.TouchOption.Create(new int[]
                {
                    GameForm.ListMax,
                    5,
                    131072
                }).Flag(4));
                g.SetColor(255, 177, 159);
                g.FillRect(24f, (float)(106 + TITLE_HEIGHT * GameForm.StatusY - 13), 189f, 14f);
                g.DrawImage(GameForm.imgMain, (float)(213 - GameForm.KeyAnimeT / 5 % 3), (float)(106 + TITLE_HEIGHT * GameForm.StatusY - 13 + 2), 66, 0, TITLE_HEIGHT, TYPE_TEST);
                // The owned-point row at the bottom is checked against the selected item's cost
                // for each kind. A kind the player cannot afford is drawn red, and DrawYen gets
                // style 2 instead of 1. Nothing is drawn when the selection is past ListMax.
                for (i = 0; i < 4; i++)
                {
                    if (GameForm.KenkyuCost(GameForm.List[GameForm.FormY + GameForm.StatusY], i) > GameForm.KenkyuPoint[i] && GameForm.FormY + GameForm.StatusY < GameForm.ListMax)
                    {
                        g.SetColor(235, 26, 39);
                    }
                    else
                    {
                        g.SetColor(0, 36, 170);
                    }
                    if (GameForm.FormY + GameForm.StatusY < GameForm.ListMax)
                    {
                        work = 1;
                        if (GameForm.KenkyuPoint[i] < GameForm.KenkyuCost(GameForm.List[GameForm.FormY + GameForm.StatusY], i))
                        {
                            work = 2;
                        }
                        GameForm.DrawYen(g, 126 + i * 28, 184, GameForm.KenkyuPoint[i], 0, 1, work);
                    }
                }
                i = 0;
                while (i < 5)
                {
                    if (GameForm.FormY + i < GameForm.ListMax)
                    {
                        surface.GameView.AddTouch(g, TYPE_TEST2, 24, 106 + TITLE_HEIGHT * i - 13 - 1, 189, TITLE_HEIGHT, 131072 | this.scrollValue_ + i, bririlin.unity.surface.TouchOption.Create().Margin(20, 20, 0, 0));
                        // shortage becomes nonzero when any of the four point kinds falls short of
                        // this row's cost. Together with the money check (cost index 4 against
                        // Shikin), it turns the row's name red.
                        int shortage = 0;
                        work = 0;
                        while (work < 4)
                        {
                            if (GameForm.KenkyuPoint[work] < GameForm.KenkyuCost(GameForm.List[GameForm.FormY + i], work))
                            {
                                shortage = i + 1;
                            }
                            work++;
                        }
                        if (GameForm.KentikuAisyo[GameForm.List[GameForm.FormY + i]] <= 6)
                        {
                            g.DrawImage(GameForm.imgMain, 24f, (float)(94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - 14), 1 + 15 * GameForm.KentikuAisyo[GameForm.List[GameForm.FormY + i]], 84, 15, 15);
                        }
                        // A KentikuHakkutuNew value of 1 or 2 draws a blinking marker, alternating
                        // every 15 ticks. Drawing a value of 1 moves it to 2, so this draw also
                        // marks the entry as seen.
                        if (GameForm.KentikuHakkutuNew[GameForm.List[GameForm.FormY + i]] > 0 && GameForm.KentikuHakkutuNew[GameForm.List[GameForm.FormY + i]] <= 2)
                        {
                            if (GameForm.KentikuHakkutuNew[GameForm.List[GameForm.FormY + i]] == 1)
                            {
                                GameForm.KentikuHakkutuNew[GameForm.List[GameForm.FormY + i]] = 2;
                            }
                            g.DrawImage(GameForm.imgMain, 0f, (float)(94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - 13), 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, TYPE_SAVE_MENU);
                        }
                        if (GameForm.Shikin < GameForm.KenkyuCost(GameForm.List[GameForm.FormY + i], 4) || shortage != 0)
                        {
                            g.SetColor(255, 30, 30);
                        }
                        else
                        {
                            g.SetColor(70, 50, 90);
                        }
                        g.DrawString(LF("11,-4,+1"), MyFormBase.LT(GameForm.KentikuName[GameForm.List[GameForm.FormY + i]]), 46f, (float)(94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
                        // Page 0 shows the one-based level and the money cost. Page 1 shows only
                        // the point kinds with a positive cost, each in its own 28-pixel column,
                        // using DrawYen style 2 when owned points are short and 1 otherwise.
                        if (GameForm.FormX == 0)
                        {
                            g.DrawString(LF("11,,+1"), MyFormBase.LT("Lv.<0>", (long)(GameForm.KentikuLevel[GameForm.List[GameForm.FormY + i]] + 1)), 122f, (float)(106 + TITLE_HEIGHT * i - TYPE_SAVE_MENU));
                            g.DrawString(LF("11,,+1"), MyFormBase.YEN("万", (long)GameForm.KenkyuCost(GameForm.List[GameForm.FormY + i], 4)), 210f, (float)(106 + TITLE_HEIGHT * i - TYPE_SAVE_MENU), 4);
                        }
                        else
                        {
                            for (work = 0; work < 4; work++)
                            {
                                if (GameForm.KenkyuCost(GameForm.List[GameForm.FormY + i], work) > 0)
                                {
                                    if (GameForm.KenkyuPoint[work] < GameForm.KenkyuCost(GameForm.List[GameForm.FormY + i], work))
                                    {
                                        GameForm.DrawYen(g, 126 + work * 28, 94 + TITLE_HEIGHT * i + 2, GameForm.KenkyuCost(GameForm.List[GameForm.FormY + i], work), 0, 1, 2);
                                    }
                                    else
                                    {
                                        GameForm.DrawYen(g, 126 + work * 28, 94 + TITLE_HEIGHT * i + 2, GameForm.KenkyuCost(GameForm.List[GameForm.FormY + i], work), 0, 1, 1);
                                    }
                                }
                            }
                        }
                    }
                    i++;
                }
                g.SetColor(60, 100, 200);
                g.DrawString(LF("11,-16,+1"), "所有ﾎﾟｲﾝﾄ", 38f, 182f);
                // While KeikokuTime is positive, a warning replaces the normal hint. The counter
                // drops by one per drawn frame, so its length is counted in frames. KeikokuMode 0
                // means a lack of funds, and mode n from 1 up names research point kind n - 1.
                if (GameForm.KeikokuTime > 0)
                {
                    GameForm.KeikokuTime--;
                    g.SetColor(205, 26, 39);
                    g.DrawImage(GameForm.imgMain, 48f, (float)(198 - GameForm.KeikokuTime / 5 % 2), 101, TYPE_TEST2, 6, 14);
                    if (GameForm.KeikokuMode == 0)
                    {
                        g.DrawString("資金が足りません", 60f, 198f);
                    }
                    else if (GameForm.KeikokuMode >= 1)
                    {
                        g.DrawString(MyFormBase.LT("<0>ﾎﾟｲﾝﾄが足りません", MyFormBase.LT(GameForm.KenkyuName[GameForm.KeikokuMode - 1])), 60f, 198f);
                    }
                }
                else
                {
                    if (GameForm.FormY + GameForm.StatusY < GameForm.ListMax)
                    {
                        // The hint for the selected item checks funds first, then points, then
                        // shows the ready message. work ends at one more than the last short kind
                        // index, but only whether it is nonzero matters here.
                        work = 0;
                        i = 0;
                        while (i < 4)
                        {
                            if (GameForm.KenkyuPoint[i] < GameForm.KenkyuCost(GameForm.List[GameForm.FormY + GameForm.StatusY], i))
                            {
                                work = i + 1;
                            }
                            i++;
                        }
                        if (GameForm.Shikin < GameForm.KenkyuCost(GameForm.List[GameForm.FormY + GameForm.StatusY], 4))
                        {
                            g.SetColor(235, 26, 39);
                            g.DrawString("研究費が足りません", 120f, 198f, 2);
                        }
                        else if (work >= 1)
                        {
                            g.SetColor(235, 26, 39);
                            g.DrawString("研究ﾎﾟｲﾝﾄが足りません", 120f, 198f, 2);
                        }
                        else
                        {
                            g.SetColor(0, 36, 170);
                            g.DrawString("決定で研究を行います", 120f, 198f, 2);
                        }
                    }
                    // This message is drawn only when the warning is not active, because it sits
                    // in the same else branch.
                    if (GameForm.ListMax == 0)
                    {
                        g.SetColor(70, 50, 90);
                        g.DrawString("研究対象がありません", 120f, 94f, 2);
                    }
                }
            }
            #endregion

            #region これはお知らせ
            // Notice viewer with six lines per page. KaiwaPage picks the page, and KaiwaLine holds
            // the text lines.
            if (GameForm.ModeForm == 13)
            {
                int newsIndex = GameForm.KaiwaNextNews;
                // A negative KaiwaNextNews is clamped to 0, so the NewsMode and NewsDay lookups
                // always use a non-negative index.
                if (newsIndex < 0)
                {
                    newsIndex = 0;
                }
                // NewsMode 0 selects one title and any other value the other. The page total is
                // (KaiwaMax - 1) / 6 + 1, so 13 lines give 3 pages, and 0 lines still give 1
                // because -1 / 6 truncates to 0.
                if (GameForm.NewsMode[newsIndex] == 0)
                {
                    GameForm.DrawWindow(g, 192, 186, TYPE_TEST2, MyFormBase.LT("ﾀｳﾝｽﾞｳｫｰｶｰ") + " " + (GameForm.KaiwaPage + 1) + "/" + ((GameForm.KaiwaMax - 1) / 6 + 1) + "");
                }
                else
                {
                    GameForm.DrawWindow(g, 192, 186, TYPE_TEST2, MyFormBase.LT("すこやかテレビ") + " " + (GameForm.KaiwaPage + 1) + "/" + ((GameForm.KaiwaMax - 1) / 6 + 1) + "");
                }
                surface.GameView.AddTouch(2);
                surface.GameView.AddTouch(g, 1, 36 - GameForm.KeyAnimeT / 4 % 3, 45, apdat_.resCom_.seb[0], 3, TITLE_HEIGHT);
                surface.GameView.AddTouch(g, 1, 204 + GameForm.KeyAnimeT / 4 % 3, 45, apdat_.resCom_.seb[0], 1, 18);
                GameForm.DrawBox(g, 31, 90, 209, 216);
                g.DrawImage(GameForm.imgInterface[0], 27f, 60f, 0, 170, 187, 28);
                g.SetColor(30, 30, 30);
                // The date uses the same breakdown as the news list: 48 day units per year and 4
                // per month, with the week as day % 4 + 1.
                text = MyFormBase.LT("<0>年 <1>月 <2>週", string.Concat(new object[]
                {
                    GameForm.NewsDay[newsIndex] / 48 + 1,
                    "\t",
                    GameForm.NewsDay[newsIndex] / 4 - GameForm.NewsDay[newsIndex] / 48 * TYPE_SAVE_MENU + 1,
                    "\t",
                    GameForm.NewsDay[newsIndex] % 4 + 1
                }));
                g.DrawString(text, 120f, 68f, 2);
                g.SetColor(30, 30, 30);
                work = 0;
                i = 0;
                // Draws lines KaiwaPage * 6 to KaiwaPage * 6 + 5, 18 pixels apart, and stops at
                // KaiwaMax so a short last page leaves blank rows.
                while (i < 6)
                {
                    if (GameForm.KaiwaMax > GameForm.KaiwaPage * 6 + i)
                    {
                        g.DrawString(GameForm.KaiwaLine[GameForm.KaiwaPage * 6 + i], 42f, (float)(114 + 18 * i - TYPE_SAVE_MENU));
                    }
                    i++;
                }
            }
            #endregion
        }
    }
}
