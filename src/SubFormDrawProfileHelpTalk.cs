/*
 * Draws, once per call, whichever of three modal screens GameForm.ModeForm selects: 6 is a
 * resident profile with four pages chosen by GameForm.FormY, 7 is a 36-page help window indexed by
 * GameForm.HelpX whose last page is a credits scene, and 8 is a conversation window that reveals
 * four text lines a few characters at a time. It reads static GameForm state for the resident at
 * GameForm.HumanIndex. It also writes back the owned-vehicle and owned-item lists, the instance
 * fields select_ and scrollValue_, and the conversation counter KaiwaTime. Tap areas are
 * registered with GameView.AddTouch while drawing, and all motion comes from the frame counter
 * GameForm.KeyAnimeT.
 */
using java.lang;
using bririlin.unity.surface;
using bririlin.unity.ui;
using main;
using surface;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Callers must keep the indexes this method dereferences in range: GameForm.HumanIndex for
        /// the per-resident arrays in mode 6, HelpX from 0 to 35 in mode 7, and KaiwaPage such that
        /// KaiwaPage*4+3 is a valid KaiwaLine index in mode 8. The three mode checks are separate
        /// ifs, so any screen whose number matches ModeForm is drawn; since ModeForm holds one
        /// value, at most one is.
        /// </summary>
        private void _draw2(Graphics g)
        {
            // Flag read from system save slot 13. It is used only by the land-price DrawMoney call
            // on profile page 0, where it is passed as the final argument.
            bool estimateKane = AppData.GetInstance().sysSave_.ints[13] == 1;
            // These scratch integers take unrelated meanings in different branches (loop counter,
            // pixel offset, running maximum, flag), so each branch assigns them before reading and
            // no value carries between branches.
            int i;
            int i2;
            int i3;
            int i4;
            int i5;
            Font font = g.GetFont(null);
            // ----------------------- FORM -------------------------

            // ----------
            if (GameForm.ModeForm == 6)
            {
                // 職業情報
                GameForm.ListHaveMax = 0;
                // Rebuilds the owned-vehicle list from scratch on every call. Each car index with
                // a positive count for this resident is appended with mode 0, so ListHaveMax ends
                // equal to the number of owned vehicle kinds; owning indexes 0 and 3 gives
                // ListHaveIndex {0, 3} and ListHaveMax 2. Resetting the count first keeps entries
                // from a previous resident out of the used range.
                for (i = 0; i < GameForm.CarMax; i = i + 1)
                {
                    if (GameForm.HumanHaveCar[GameForm.HumanIndex][i] > 0)
                    {
                        GameForm.ListHaveMode[GameForm.ListHaveMax] = 0;
                        GameForm.ListHaveIndex[GameForm.ListHaveMax] = i;
                        GameForm.ListHaveMax++;
                    }
                }
                // Shared walk frame for the pet sprites on pages 0 and 1. The step changes every 6
                // ticks and cycles through four WalkAnime entries; KeyAnimeT 30 gives 30/6 = 5 and
                // 5 % 4 = 1, so the frame is 6 + WalkAnime[1]. The pet code splits it into sprite
                // column walkFrame % 3 and row walkFrame / 3.
                int walkFrame = 2 * 3 + GameForm.WalkAnime[(GameForm.KeyAnimeT / 6) % 4];
                GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, "住民ﾌﾟﾛﾌｨｰﾙ");

                // ウィンドウ
                GameForm.DrawBox(g, 17, 85 + 0, 219, 85 + 110);
                // Keeps select_ and scrollValue_ consistent with the page and cursor under the
                // rule scrollValue_ == FormY and select_ == StatusY + scrollValue_. If either no
                // longer holds, both are recomputed; FormY 2 with StatusY 1 gives scrollValue_ 2
                // and select_ 3.
                if (GameForm.StatusY != this.select_ - this.scrollValue_ || GameForm.FormY != this.scrollValue_)
                {
                    this.scrollValue_ = GameForm.FormY;
                    this.select_ = GameForm.StatusY + this.scrollValue_;
                }
                // Tap strip at x 220, just right of the box. It is 107 pixels tall (25 + 2*41),
                // the same height as the scroll bar drawn at x 220 on the fourth page.
                GameView.AddTouch(g, TYPE_SAVE_MENU, 220, 85 + 1, 3, 25 + 2 * 41, 262144, TouchOption.Create(new int[] { 3, 1, 131072 }).Flag(4));


                // Page 0 puts the home preview and land price on the left and job, skill and wage
                // on the right, plus the move range and the item-use row. StatusY chooses which of
                // the two right-hand rows is highlighted.
                if (GameForm.FormY == 0)
                {
                    // 第一メニュー
                    g.SetColor(255, 255, 220);
                    g.FillRect(28.0f, 94.0f, 81.0f, 53.0f);

                    // 住宅地
                    g.SetColor(255, 255, 220);
                    g.FillRect(28.0f, 148.0f, 81.0f, 17.0f);

                    // 役職
                    g.SetColor(224, 255, 224);
                    g.FillRect(114.0f, 94.0f, 95.0f, 53.0f);
                    g.FillRect(114.0f, 148.0f, 95.0f, 17.0f);

                    // 住宅の詳細
                    g.SetClip(28.0f, 94.0f, 81.0f, 53.0f);
                    // A negative HumanHome means no home, so the preview is skipped and the panel
                    // stays blank.
                    if (GameForm.HumanHome[GameForm.HumanIndex] >= 0)
                    {
                        // Horizontal nudge chosen from the building's KentikuKatati value: 1
                        // shifts right by 15, 2 shifts left by 15, and anything else keeps 0, so
                        // the sample lands at x 54, 24 or 39.
                        i4 = 0;
                        if (GameForm.KentikuKatati[(int)GameForm.BillKentiku[(int)GameForm.HumanHome[GameForm.HumanIndex]]] == 1)
                        {
                            i4 = 15;
                        }
                        else
                        {
                            if (GameForm.KentikuKatati[(int)GameForm.BillKentiku[(int)GameForm.HumanHome[GameForm.HumanIndex]]] == 2)
                            {
                                i4 = -15;
                            }
                        }
                        GameForm.DrawBillSample(g, 39 + i4, 108, (int)GameForm.BillKentiku[(int)GameForm.HumanHome[GameForm.HumanIndex]]);
                    }
                    g.ClearClip();

                    // StatusY 0 highlights the job row at y 100 and shows the move/job-change
                    // hint; any other value highlights the item row at y 172. In both cases the
                    // cursor image moves across x 203 to 205, one step every 5 ticks.
                    if (GameForm.StatusY == 0)
                    {
                        g.SetColor(255, 177, 159);
                        g.FillRect(119.0f, 100.0f, 85.0f, 14.0f);

                        // operation
                        g.SetColor(60, 100, 200);
                        g.DrawString("上下で移動 決定で転職", 120.0f, 198.0f, 2);
                        g.DrawImage(GameForm.imgMain, (float)(203 + (GameForm.KeyAnimeT / 5) % 3), 102.0f, 66, 0, TITLE_HEIGHT, TYPE_TEST);
                    }
                    else
                    {
                        // アイテム使用モード
                        g.SetColor(255, 177, 159);
                        g.FillRect(119.0f, 172.0f, 85.0f, 14.0f);
                        g.DrawImage(GameForm.imgMain, (float)(203 + (GameForm.KeyAnimeT / 5) % 3), 174.0f, 66, 0, TITLE_HEIGHT, TYPE_TEST);

                        // 持っているアイテムの数を算出
                        GameForm.ItemListMax = 0;
                        // Compacts the indexes of items with a positive count into ItemList,
                        // resetting ItemListMax first so the count matches this call. The count
                        // then chooses between the no-items message and the use prompt.
                        for (i = 0; i < GameForm.ItemMax; i = i + 1)
                        {
                            if (GameForm.ItemHave[i] > 0)
                            {
                                GameForm.ItemList[GameForm.ItemListMax++] = i;
                            }
                        }

                        // アイテムリスト
                        if (GameForm.ItemListMax == 0)
                        {
                            // アイテムを持っていない
                            g.SetColor(30, 30, 30);
                            g.DrawString("アイテムを持っていません", 120.0f, 198.0f, 2);
                        }
                        else
                        {
                            g.SetColor(60, 100, 200);
                            g.DrawString("決定でアイテム使用 ", 120.0f, 198.0f, 2);
                        }
                    }
                    // The tap rows use the same rectangles as the two highlight bars (y 100 and y
                    // 172, 85 by 14). Their ids are one apart, so the handler can tell the rows
                    // apart.
                    GameView.AddTouch(g, 3, 119, 100, 85, 14, 131072);
                    GameView.AddTouch(g, 3, 119, 172, 85, 14, 131073);

                    // 表示項目
                    g.SetColor(30, 30, 30);
                    g.DrawString(LF("11,-6,+1"), GameForm.ZyuminName[(int)GameForm.HumanZyumin[GameForm.HumanIndex]], 36.0f, 70.0f);
                    g.SetColor(60, 100, 200);
                    g.DrawImage(GameForm.imgMain, 120.0f, 68.0f, 66, TYPE_TEST2, TITLE_HEIGHT, 15);
                    g.DrawString(LF("11,-2,+1"), "貯金", 140.0f, 70.0f);

                    // 貯金
                    g.SetColor(30, 30, 30);
                    g.DrawString(LF("11,+16,+1"), MyFormBase.YEN("万", GameForm.HumanChokin[GameForm.HumanIndex]), 204.0f, 70.0f, 4);
                    g.SetColor(60, 100, 200);
                    g.DrawString("給料", 120.0f, 150.0f);

                    // 熟練度
                    g.DrawImage(GameForm.imgDataIcon, 120.0f, 117.0f, 54, 88, 15, 15);
                    g.DrawString("熟練度", 140.0f, 118.0f);
                    // Skill of the resident's current job, shown as a number and as a bar. The
                    // fill is (i5*82)/100 pixels over an 82-pixel background cut from the same
                    // image, so 50 gives 41 pixels and 33 gives 27 after integer truncation.
                    i5 = GameForm.JobSkill[(int)GameForm.ZyuminJobIndex[(int)GameForm.HumanZyumin[GameForm.HumanIndex]]];
                    GameForm.DrawYen(g, 202, 120, i5, 0, 1, 0);
                    g.DrawImage(GameForm.imgMain, 120.0f, 134.0f, 149, 77, 82, 7);
                    g.DrawImage(GameForm.imgMain, 120.0f, 134.0f, 149, 84, (i5 * 82) / 100, 7);

                    g.DrawString("地価", 34.0f, 150.0f);
                    g.SetColor(30, 30, 30);
                    g.DrawString("アイテム使う", 161.0f, 173.0f, 2);
                    g.SetColor(60, 100, 200);
                    g.DrawString("移動", 34.0f, 172.0f);
                    g.SetColor(30, 30, 30);
                    // Largest reachable distance over every car index, 0 included. SubHumanWalk is
                    // called a second time only when a new maximum is found, and the value 999 is
                    // printed as an infinity mark instead of a number.
                    int maxWalk = 0;
                    for (i5 = 0; i5 < GameForm.CarMax; i5 = i5 + 1)
                    {
                        if (maxWalk < GameForm.SubHumanWalk(GameForm.HumanIndex, i5))
                        {
                            maxWalk = GameForm.SubHumanWalk(GameForm.HumanIndex, i5);
                        }
                    }
                    if (maxWalk == 999)
                    {
                        g.DrawString("∞ﾏｽ", 106.0f, 172.0f, 4);
                    }
                    else
                    {
                        g.DrawString(MyFormBase.LT("", (long)maxWalk), 106.0f, 172.0f, 4);
                    }

                    // 給与
                    g.SetColor(30, 30, 30);
                    // Job name and wage come through the ZyuminJobIndex of the resident's record,
                    // the same job index used for the skill value above.
                    g.DrawString(GameForm.JobName[(int)GameForm.ZyuminJobIndex[(int)GameForm.HumanZyumin[GameForm.HumanIndex]]], 161.0f, 101.0f, 2);
                    g.DrawString(MyFormBase.YEN("万", GameForm.JobKyuyo[(int)GameForm.ZyuminJobIndex[(int)GameForm.HumanZyumin[GameForm.HumanIndex]]]), 204.0f, 150.0f, 4);
                    // Land price at the home's map coordinates. NedanColor derives the text colour
                    // from the same price.
                    i4 = GameForm.MapNedan(GameForm.BillPointX[(int)GameForm.HumanHome[GameForm.HumanIndex]], GameForm.BillPointY[(int)GameForm.HumanHome[GameForm.HumanIndex]]);
                    GameForm.DrawMoney(g, 98, 151, i4, GameForm.DRAWMONEY_MODE_NORMAL, GameForm.NedanColor(i4), estimateKane);

                    // 住民
                    i5 = (GameForm.KeyAnimeT % 80) / 2;
                    if (i5 > TYPE_TEST)
                    {
                        i5 = TYPE_TEST;
                    }
                    GameForm.DrawHuman(g, 36 - i5 + TYPE_SAVE_MENU, 112 + i5 / 2, GameForm.HumanFace(GameForm.HumanIndex), GameForm.HumanBody(GameForm.HumanIndex), walkFrame);
                    if (GameForm.HumanHavePet[GameForm.HumanIndex] >= 0)
                    {
                        // PetPoint 3 uses one fixed source frame at (0, 38); other pets animate
                        // from walkFrame.
                        if (GameForm.PetPoint[(int)GameForm.HumanHavePet[GameForm.HumanIndex]] == 3)
                        {
                            g.DrawImage(GameForm.imgAnimal[GameForm.PetGraph[(int)GameForm.HumanHavePet[GameForm.HumanIndex]]], (float)((36 - i5 + TYPE_SAVE_MENU) + 5), (float)((112 + i5 / 2) - 2), 0, 38, 18, 19);
                        }
                        else
                        {
                            // When walkFrame is 6 or more, the row offset reaches 38 and the
                            // sprite is drawn mirrored from row offset 57 - 19*row. For example,
                            // walkFrame 7 gives row 2 and source (18, 19), flipped. Flip mode goes
                            // back to 0 right after, so later images are not mirrored.
                            if (19 * (walkFrame / 3) >= 38)
                            {
                                g.SetFlipMode(1);
                                g.DrawImage(GameForm.imgAnimal[GameForm.PetGraph[(int)GameForm.HumanHavePet[GameForm.HumanIndex]]], (float)((36 - i5 + TYPE_SAVE_MENU) + TITLE_HEIGHT), (float)((112 + i5 / 2) + 8), 18 * (walkFrame % 3), 57 - 19 * (walkFrame / 3), 18, 19);
                                g.SetFlipMode(0);
                            }
                            else
                            {
                                g.DrawImage(GameForm.imgAnimal[GameForm.PetGraph[(int)GameForm.HumanHavePet[GameForm.HumanIndex]]], (float)((36 - i5 + TYPE_SAVE_MENU) + TITLE_HEIGHT), (float)((112 + i5 / 2) + 8), 18 * (walkFrame % 3), 19 * (walkFrame / 3), 18, 19);
                            }
                        }
                    }
                }
                else if (GameForm.FormY == 1)
                {
                    // 第二メニュー
                    // 能力
                    g.SetColor(255, 255, 220);
                    // Page 1 shows the four abilities, the home, the pet, the pet's trait bonus
                    // and two history counters.
                    g.FillRect(28.0f, 94.0f, 81.0f, 92.0f);

                    g.SetColor(224, 255, 224);
                    g.FillRect(114.0f, 94.0f, 95.0f, 92.0f);

                    g.SetColor(30, 30, 30);
                    g.DrawString(GameForm.ZyuminName[(int)GameForm.HumanZyumin[GameForm.HumanIndex]], 36.0f, 70.0f);
                    g.SetColor(60, 100, 200);
                    g.DrawImage(GameForm.imgMain, 120.0f, 68.0f, 66, TYPE_TEST2, TITLE_HEIGHT, 15);
                    g.DrawString(LF("11,-2,+1"), "貯金", 140.0f, 70.0f);
                    g.SetColor(30, 30, 30);
                    g.DrawString(LF("11,+16,+1"), MyFormBase.YEN("万", GameForm.HumanChokin[GameForm.HumanIndex]), 204.0f, 70.0f, 4);
                    g.SetColor(60, 100, 200);
                    g.DrawString("決定でアイテム使用", 120.0f, 198.0f, 2);

                    g.SetColor(30, 30, 30);
                    // The figure walks on a 120-tick cycle, t = KeyAnimeT % 120. Up to t 50 the
                    // offset is min(t, 24) with frame base 3, switching to base 6 from t 48. After
                    // that the offset is 24 - (t - 50), clamped to 0, so the figure walks back
                    // between t 51 and 74. Base 6 is kept until the unclamped offset drops below
                    // -24 (t 99), then base 3 returns; t 60 gives offset 14 with base 6.
                    i5 = 0;
                    if ((GameForm.KeyAnimeT % 120) <= 50)
                    {
                        i5 = GameForm.KeyAnimeT % 120;
                        i4 = 3 + GameForm.WalkAnime[(GameForm.KeyAnimeT % 120 / 6) % 4];
                        if (i5 >= 48)
                        {
                            i4 = 6 + GameForm.WalkAnime[(GameForm.KeyAnimeT % 120 / 6) % 4];
                        }
                        if (i5 >= 24)
                        {
                            i5 = 24;
                        }
                    }
                    else
                    {
                        i5 = 24 - (GameForm.KeyAnimeT % 120 - 50);
                        i4 = 6 + GameForm.WalkAnime[(GameForm.KeyAnimeT % 120 / 6) % 4];
                        if (i5 < -24)
                        {
                            i4 = 3 + GameForm.WalkAnime[(GameForm.KeyAnimeT % 120 / 6) % 4];
                        }
                        if (i5 < 0)
                        {
                            i5 = 0;
                        }
                    }
                    GameForm.DrawHuman(g, 34 + i5, 94, GameForm.HumanFace(GameForm.HumanIndex), GameForm.HumanBody(GameForm.HumanIndex), i4);

                    g.SetColor(60, 100, 200);
                    g.DrawString("能力", 102.0f, 98.0f, 4);
                    g.DrawString(LF("11,,+1"), "住居", 120.0f, 98.0f);
                    g.DrawString(LF("11,,+1"), "ﾍﾟｯﾄ", 120.0f, 116.0f);
                    g.DrawString(LF("11,,+1"), "大人買い", 120.0f, 152.0f);
                    g.DrawString(LF("11,,+1"), "ボーナス", 120.0f, 170.0f);

                    // Pet on page 1: PetPoint 3 keeps a fixed frame at (0, 19); otherwise the
                    // sprite row is one above walkFrame's row.
                    if (GameForm.HumanHavePet[GameForm.HumanIndex] >= 0)
                    {
                        if (GameForm.PetPoint[(int)GameForm.HumanHavePet[GameForm.HumanIndex]] == 3)
                        {
                            g.DrawImage(GameForm.imgAnimal[GameForm.PetGraph[(int)GameForm.HumanHavePet[GameForm.HumanIndex]]], 122.0f, 128.0f, 0, 19, 18, 19);
                        }
                        else
                        {
                            g.DrawImage(GameForm.imgAnimal[GameForm.PetGraph[(int)GameForm.HumanHavePet[GameForm.HumanIndex]]], 122.0f, 128.0f, 18 * (walkFrame % 3), 19 * (walkFrame / 3 - 1), 18, 19);
                        }
                    }

                    g.SetColor(30, 30, 30);
                    g.DrawString(LF("11,+5,+1"), GameForm.KentikuName[(int)GameForm.BillKentiku[(int)GameForm.HumanHome[GameForm.HumanIndex]]], 174.0f, 98.0f, 2);
                    if (GameForm.HumanHavePet[GameForm.HumanIndex] >= 0)
                    {
                        g.DrawString(LF("11,,+1"), GameForm.PetName[(int)GameForm.HumanHavePet[GameForm.HumanIndex]], 174.0f, 116.0f, 2);
                    }
                    else
                    {
                        g.DrawString(LF("11,,+1"), "なし", 174.0f, 116.0f, 2);
                    }
                    if (GameForm.HumanHavePet[GameForm.HumanIndex] >= 0)
                    {
                        // Each of the four traits with a positive PetSeikaku value gets a label
                        // with its name and an up suffix. Every label goes to the same point (180,
                        // 134), so when several are positive the highest index is drawn last and
                        // ends up on top.
                        for (i = 0; i < 4; i = i + 1)
                        {
                            if (GameForm.PetSeikaku[(int)GameForm.HumanHavePet[GameForm.HumanIndex]][i] > 0)
                            {
                                g.SetColor(30, 30, 30);
                                g.DrawString(MyFormBase.LT("<0>ｱｯﾌﾟ", MyFormBase.LT(GameForm.SeikakuName[i])), 180.0f, 134.0f, 2);
                            }
                        }
                    }

                    // HumanRireki entries 0 and 1 supply the counts shown in the 大人買い and ボーナス
                    // rows.
                    g.DrawString(MyFormBase.LT("<0>回", GameForm.HumanRireki[GameForm.HumanIndex][0]), 204.0f, 152.0f, 4);
                    g.DrawString(MyFormBase.LT("<0>回", GameForm.HumanRireki[GameForm.HumanIndex][1]), 204.0f, 170.0f, 4);
                    // Four ability rows, 18 pixels apart from y 115. Each row gets its icon from
                    // DrawFukiParam and its current value from ZyuminParaNow.
                    for (i = 0; i < 4; i = i + 1)
                    {
                        GameForm.DrawFukiParam(g, 32, 115 + 18 * i, i);
                        GameForm.DrawYen(g, 98, 119 + 18 * i, GameForm.ZyuminParaNow(GameForm.HumanZyumin[GameForm.HumanIndex], i), 0, 1, 0);
                    }
                    // One tap area covers the whole box (17, 85 to 219, 195), matching the DrawBox
                    // call above.
                    GameView.AddTouch(g, 3, 17, 85, 202, 110, 131072);
                }
                else if (GameForm.FormY == 2)
                {
                    // 第三メニュー
                    g.SetClip(0.0f, 67.0f, 240.0f, 19.0f);
                    // Clipping to the 19-pixel title strip shows only the upper part of the figure
                    // beside the heading.
                    GameForm.DrawHuman(g, 189, 67, GameForm.HumanFace(GameForm.HumanIndex), GameForm.HumanBody(GameForm.HumanIndex), 2 * 3);
                    g.ClearClip();

                    g.SetColor(60, 100, 200);
                    g.DrawString("乗り物と追加の移動距離", 108.0f, 70.0f, 2);

                    i2 = 0;
                    i3 = 0;
                    // If either vehicle of the bottom row (CarIndexPoint 13 or TYPE_TEST2, drawn
                    // at y 183) is owned, i3 is 0 and TYPE_TEST background slots are drawn.
                    // Otherwise i3 = TYPE_TEST moves the slot grid and every text row down, and 8
                    // slots are drawn. Slots form two columns 92 pixels apart and rows 19 pixels
                    // apart.
                    if (GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[13]] > 0 || GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[TYPE_TEST2]] > 0)
                    {
                        i3 = 0;
                        for (i = 0; i < TYPE_TEST; i = i + 1)
                        {
                            g.SetColor(255, 255, 220);
                            g.FillRect(30 + 92 * (i % 2), 94 + 19 * (i / 2), 84.0f, 16.0f);
                        }
                    }
                    else
                    {
                        i3 = TYPE_TEST;
                        for (i = 0; i < 8; i = i + 1)
                        {
                            g.SetColor(255, 255, 220);
                            g.FillRect(30 + 92 * (i % 2), 94 + 19 * (i / 2) + i3, 84.0f, 16.0f);
                        }
                    }

                    // なしにするか
                    i4 = 0;
                    // The scan starts at index 1 because index 0 is shown separately as the
                    // walking distance. If nothing else is owned, the list shows なし in the first
                    // row.
                    for (i = 1; i < GameForm.CarMax; i = i + 1)
                    {
                        if (GameForm.HumanHaveCar[GameForm.HumanIndex][i] > 0)
                        {
                            i4 = 1;
                        }
                    }
                    if (i4 == 0)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString("なし", 36.0f, (107 + i3) - TYPE_SAVE_MENU);
                    }

                    // リスト
                    g.SetColor(60, 100, 200);
                    // Fixed layout: left-column names at x 36 with the extra distance ending at x
                    // 110, right column at x 128 and 202. Rows sit at (107 + i3) - TYPE_SAVE_MENU
                    // and then in 19-pixel steps. Each row shows one CarIndexPoint entry's name
                    // and its CallPlusWalk text.
                    if (GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[1]] > 0)
                    {
                        g.SetColor(60, 100, 200);
                        g.DrawString(GameForm.CarName[GameForm.CarIndexPoint[1]], 36.0f, (107 + i3) - TYPE_SAVE_MENU);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.CallPlusWalk(GameForm.CarIndexPoint[1]), 110.0f, (107 + i3) - TYPE_SAVE_MENU, 4);
                    }
                    // This row appears when any of CarIndexPoint 4 to 7 is owned, but it always
                    // shows the name and bonus of entry 4. The right-column first row does the
                    // same for entries 2 and 3.
                    if (GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[4]] > 0 || GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[5]] > 0 || GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[6]] > 0 || GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[7]] > 0)
                    {
                        g.SetColor(60, 100, 200);
                        g.DrawString(GameForm.CarName[GameForm.CarIndexPoint[4]], 36.0f, (126 + i3) - TYPE_SAVE_MENU);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.CallPlusWalk(GameForm.CarIndexPoint[4]), 110.0f, (126 + i3) - TYPE_SAVE_MENU, 4);
                    }
                    if (GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[8]] > 0)
                    {
                        g.SetColor(60, 100, 200);
                        g.DrawString(GameForm.CarName[GameForm.CarIndexPoint[8]], 36.0f, (145 + i3) - TYPE_SAVE_MENU);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.CallPlusWalk(GameForm.CarIndexPoint[8]), 110.0f, (145 + i3) - TYPE_SAVE_MENU, 4);
                    }
                    if (GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[14]] > 0)
                    {
                        g.SetColor(60, 100, 200);
                        g.DrawString(GameForm.CarName[GameForm.CarIndexPoint[14]], 36.0f, (164 + i3) - TYPE_SAVE_MENU);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.CallPlusWalk(GameForm.CarIndexPoint[14]), 110.0f, (164 + i3) - TYPE_SAVE_MENU, 4);
                    }
                    if (GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[13]] > 0)
                    {
                        g.SetColor(60, 100, 200);
                        g.DrawString(GameForm.CarName[GameForm.CarIndexPoint[13]], 36.0f, (183 + i3) - TYPE_SAVE_MENU);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.CallPlusWalk(GameForm.CarIndexPoint[13]), 110.0f, (183 + i3) - TYPE_SAVE_MENU, 4);
                    }
                    if (GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[2]] > 0 || GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[3]] > 0)
                    {
                        g.SetColor(60, 100, 200);
                        g.DrawString(GameForm.CarName[GameForm.CarIndexPoint[2]], 128.0f, (107 + i3) - TYPE_SAVE_MENU);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.CallPlusWalk(GameForm.CarIndexPoint[2]), 202.0f, (107 + i3) - TYPE_SAVE_MENU, 4);
                    }
                    if (GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[9]] > 0)
                    {
                        g.SetColor(60, 100, 200);
                        g.DrawString(GameForm.CarName[GameForm.CarIndexPoint[9]], 128.0f, (126 + i3) - TYPE_SAVE_MENU);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.CallPlusWalk(GameForm.CarIndexPoint[9]), 202.0f, (126 + i3) - TYPE_SAVE_MENU, 4);
                    }
                    if (GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[TYPE_SAVE_MENU]] > 0)
                    {
                        g.SetColor(60, 100, 200);
                        g.DrawString(GameForm.CarName[GameForm.CarIndexPoint[TYPE_SAVE_MENU]], 128.0f, (145 + i3) - TYPE_SAVE_MENU);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.CallPlusWalk(GameForm.CarIndexPoint[TYPE_SAVE_MENU]), 202.0f, (145 + i3) - TYPE_SAVE_MENU, 4);
                    }
                    if (GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[TYPE_TEST]] > 0)
                    {
                        g.SetColor(60, 100, 200);
                        g.DrawString(GameForm.CarName[GameForm.CarIndexPoint[TYPE_TEST]], 128.0f, (164 + i3) - TYPE_SAVE_MENU);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.CallPlusWalk(GameForm.CarIndexPoint[TYPE_TEST]), 202.0f, (164 + i3) - TYPE_SAVE_MENU, 4);
                    }
                    if (GameForm.HumanHaveCar[GameForm.HumanIndex][GameForm.CarIndexPoint[TYPE_TEST2]] > 0)
                    {
                        g.SetColor(60, 100, 200);
                        g.DrawString(GameForm.CarName[GameForm.CarIndexPoint[TYPE_TEST2]], 128.0f, (183 + i3) - TYPE_SAVE_MENU);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.CallPlusWalk(GameForm.CarIndexPoint[TYPE_TEST2]), 202.0f, (183 + i3) - TYPE_SAVE_MENU, 4);
                    }

                    g.SetColor(60, 100, 200);
                    g.DrawString("徒歩移動", 30.0f, 198.0f);
                    g.SetColor(30, 30, 30);
                    // The walking distance is SubHumanWalk for car index 0.
                    g.DrawString(MyFormBase.LT("<0>ﾏｽ", GameForm.SubHumanWalk(GameForm.HumanIndex, 0)), 110.0f, 198.0f, 4);

                    // max distance
                    g.SetColor(60, 100, 200);
                    g.DrawString("最大距離", 128.0f, 198.0f);

                    g.SetColor(30, 30, 30);
                    i2 = 0;
                    // Same maximum-over-all-cars rule as page 0, with 999 again shown as infinity.
                    for (i5 = 0; i5 < GameForm.CarMax; i5 = i5 + 1)
                    {
                        if (i2 < GameForm.SubHumanWalk(GameForm.HumanIndex, i5))
                        {
                            i2 = GameForm.SubHumanWalk(GameForm.HumanIndex, i5);
                        }
                    }
                    if (i2 == 999)
                    {
                        g.DrawString("∞ﾏｽ", 208.0f, 198.0f, 4);
                    }
                    else
                    {
                        g.DrawString(MyFormBase.LT("", (long)i2), 208.0f, 198.0f, 4);
                    }
                }
                else
                {
                    // 第四メニュー
                    if (GameForm.StatusX == 2)
                    {
                        // The fourth page draws its content only when StatusX is 2. The scroll bar
                        // at x 220 lines up with the tap strip registered for every page.
                        GameForm.DrawScrollBarY(g, 220, 86, 107, 1, 0, 1);

                        // 四項目
                        g.SetColor(60, 100, 200);
                        for (i = 0; i < 4; i = i + 1)
                        {
                            g.SetColor(60, 100, 200);
                            // The +TYPE_SAVE_MENU and -TYPE_SAVE_MENU cancel, so y is 84 +
                            // TITLE_HEIGHT*(2+i). Names and values share this y, so each value
                            // lines up with its trait.
                            g.DrawString(GameForm.SeikakuName[i], 148.0f, (float)((((74 + TITLE_HEIGHT * (2 + i)) + 6) + 4 + TYPE_SAVE_MENU) - TYPE_SAVE_MENU));
                        }

                        // 四項目
                        for (i = 0; i < 4; i = i + 1)
                        {
                            g.SetColor(30, 30, 30);
                            g.DrawString(GameForm.ZyuminParaNow(GameForm.HumanZyumin[GameForm.HumanIndex], i) + "", 200.0f, (float)((((74 + TITLE_HEIGHT * (2 + i)) + 6) + 4 + TYPE_SAVE_MENU) - TYPE_SAVE_MENU), 4);
                        }
                    }
                }
            }

            // ----------
            if (GameForm.ModeForm == 7)
            {
                // ヘルプ
                GameForm.DrawWindow(g, 180, 180, TYPE_TEST2, MyFormBase.LT("遊び方") + " " + (GameForm.HelpX + 1) + "/36");

                // ウィンドウ
                GameForm.DrawBox(g, 37, 66, 203, 213);
                // Left and right page arrows. (KeyAnimeT / 4) % 3 moves them 0 to 2 pixels outward
                // in opposite directions, one step every 4 ticks.
                GameView.AddTouch(g, 1, 42 - (GameForm.KeyAnimeT / 4) % 3, 48, apdat_.resCom_.seb[0], 3, TITLE_HEIGHT);
                GameView.AddTouch(g, 1, 198 + (GameForm.KeyAnimeT / 4) % 3, 48, apdat_.resCom_.seb[0], 1, 18);
                g.SetColor(30, 30, 30);
                // Pages 0 to 34 are text; HelpX 35 or more shows the credits scene.
                if (GameForm.HelpX < 35)
                {
                    // Seven entries make one page: page HelpX reads entries HelpX*7 to HelpX*7+6,
                    // so page 34 needs at least 245 entries. Every page except page 0 starts with
                    // a ▼ heading, and empty strings pad short pages to seven lines. Adding or
                    // removing one line shifts every later page.
                    string[] array = new string[]{
                        "　このゲームは財閥運営の",
                        "SLGです。",
                        "　マップに会社や住宅を配",
                        "置して住民を育てて街を大",
                        "きくしてきましょう。",
                        "　住民はふれあい成長し産",
                        "業も増加していきます。",
                        "▼ 画面上のアイコン 1/2",
                        "　お店から飛び出る黒いフ",
                        "チの数字は住民が使った金",
                        "額です。オフィスから飛び",
                        "出る黄色の数字は住民が稼",
                        "いだ給料の額です。",
                        "",
                        "▼ 画面上のアイコン 2/2",
                        "　お店に入った住民からフ",
                        "キダシでおにぎり等のマー",
                        "クが出てくる場合がありま",
                        "す。これは住民が発見した",
                        "研究ポイントとして財閥に",
                        "貯まっていきます。",
                        "▼ 高成長のコツ",
                        "　オフィスの周りにお店を",
                        "作るようにしましょう。ま",
                        "たお店はお店とくっつけて",
                        "、住宅は林や公園と近づけ",
                        "ると地価が上がり街も成長",
                        "しやすくなります。",
                        "▼ 住民の動き 1/3",
                        "　住民はオフィスで働き給",
                        "料をもらいます。ここでの",
                        "給料は財閥の資金とは関係",
                        "なく、住民が新規に稼ぎ出",
                        "して自分の貯金として蓄え",
                        "るものです。",
                        "▼ 住民の動き 2/3",
                        "　住民は貯金の範囲内でお",
                        "買い物に出かけます。使う",
                        "金額は行き先のお店の商品",
                        "価格によって変わります。",
                        "貯金がなくなるとオフィス",
                        "に行って働きます。",
                        "▼ 住民の動き 3/3",
                        "　住民には移動範囲があり",
                        "住宅から移動できる範囲内",
                        "の建物にしか行けません。",
                        "　住民にアイテムを使うか",
                        "乗り物を手に入れると移動",
                        "距離が広がります。",
                        "▼ 町おこし",
                        "　街全体に対して開催中だ",
                        "け特別な効果がする場合が",
                        "あります。",
                        "　住民の職業が増えると町",
                        "おこしの内容も新しく発見",
                        "されます。",
                        "▼ 大人買い",
                        "　お店の人気が高いと住民",
                        "が最大商品価格の４倍まで",
                        "買い物をします。",
                        "　周囲に植物を植えると人",
                        "気はアップします。",
                        "",
                        "▼ 植物の役割",
                        "　周囲の地価や人気を簡単",
                        "に上げられます。",
                        "　近くを人が通ると研究ポ",
                        "イントを見つけることがあ",
                        "り、多く植えると最大数も",
                        "増えていきます。",
                        "▼ 住民のふれあい 1/2",
                        "　道沿いに公園があると住",
                        "民が二人で公園に入り、会",
                        "話をします。研究ポイント",
                        "を発見したり、能力の低い",
                        "方の住民が相手の話を聞い",
                        "て能力がｱｯﾌﾟします。",
                        "▼ 住民のふれあい 2/2",
                        "　会話が長く続くかはお互",
                        "いの魅力が関係し、どれだ",
                        "けの成果があがるかは才能",
                        "が主に関係します。",
                        "",
                        "",
                        "▼ 住民の増え方",
                        "　住宅誘致を配置しておく",
                        "と年月や街の様子によって",
                        "住民が転入してきます。転",
                        "入の際にはその地価の６倍",
                        "のお金が財閥に入ります。",
                        "",
                        "▼ 建てる場所について",
                        "　建物を建てる場合はどこ",
                        "に建てるかは重要です。",
                        "　例えばまわりに公園や植",
                        "物があると地価があがりま",
                        "す。相性のいい会社を並べ",
                        "るのも効果的です。",
                        "▼ 研究ポイント 1/2",
                        "　住民がお店に入ると下の",
                        "研究ポイントを発見する場",
                        "合があり、産業の研究やア",
                        "イテムの製造に使えます。",
                        "",
                        "",
                        "▼ 研究ポイント 2/2",
                        "　研究ポイントを発見する",
                        "確率は住民のIQや入ったお",
                        "店によって異なります。",
                        "　貯めておける上限値があ",
                        "り、職業をマスターすると",
                        "上限値がアップします。",
                        "▼ 新しい産業",
                        "　住民の職業や街の状況に",
                        "よって新しい産業が発見さ",
                        "れます。研究ポイントを使",
                        "い研究を行うと実際にマッ",
                        "プに建てられるようになり",
                        "ます。",
                        "▼ アイテムの製造",
                        "　ゲーム序盤は製造できま",
                        "せんが、街が発展すると製",
                        "造できるようになります。",
                        "　能力アップや地価が上が",
                        "る物、移動距離が上がる物",
                        "などがあります。",
                        "▼ 住民の家",
                        "　住民の家の規模は住民の",
                        "貯金額や周囲の道路によっ",
                        "て発展していきます。",
                        "　頑張って働いた住民は大",
                        "きな家に引っ越して快適な",
                        "生活を過ごします。",
                        "▼ 住民の家賃",
                        "　毎年３月末になると住民",
                        "が住んでいる家の規模と地",
                        "価に応じた家賃が財閥に入",
                        "ってきます。家賃を払って",
                        "も住民の貯金が減ることは",
                        "ありません。",
                        "▼ 住民の職業 1/3",
                        "　住民はオフィスに入ると",
                        "転職を行う場合があります",
                        "。まわりにお店があるとサ",
                        "ラリーマン以外にも、周り",
                        "のお店によって専門職を見",
                        "つけます。",
                        "▼ 住民の職業 2/3",
                        "　専門職は住民が稼ぎ出す",
                        "給料が高い他、新産業の発",
                        "見をしてくれる場合もあり",
                        "ます。",
                        "",
                        "",
                        "▼ 住民の職業 3/3",
                        "　専門職になるには、財閥",
                        "がお金を負担して転職に挑",
                        "戦させてあげます。成功す",
                        "る確率は、挑戦する職業と",
                        "住民のパラメータによって",
                        "変わります。",
                        "▼ ペットがいると",
                        "　魅力が高いとペットを飼",
                        "ことがあり、住民の能力が",
                        "上がったり公園で長く話す",
                        "ようになります。",
                        "　魅力が下がると逃げてし",
                        "まうことも…",
                        "▼ 街の規模について 1/3",
                        "　村→市街地",
                        "住民の数が一定数以上にな",
                        "ると自動的に市街地になり",
                        "ます。新しく研究できる産",
                        "業も追加されるので、小都",
                        "市を目指しましょう。",
                        "▼ 街の規模について 2/3",
                        "　市街地→小都市",
                        "住民数が更に増えて専門職",
                        "を持った住民が数人いるこ",
                        "とが条件です。住民を専門",
                        "職に転職させられるかがキ",
                        "ーになります。",
                        "▼ 街の規模について 3/3",
                        "　小都市→大都会",
                        "住民の数が多く、専門職を",
                        "持つ人も多く、さらにマッ",
                        "プに専門街がいくつかある",
                        "と到達できる規模です。",
                        "",
                        "▼ 専門街とは 1/3",
                        "　相性のいいお店が近くに",
                        "集まると専門街に認定され",
                        "ます。例えば「パチンコ・",
                        "ゲームセンター・ボーリン",
                        "グ場の三つが並ぶと『歓楽",
                        "街』の指定を受けます。",
                        "▼ 専門街とは 2/3",
                        "　専門街に指定されると周",
                        "りのお店も含めて地価や商",
                        "品価格が大幅アップして売",
                        "上を伸ばしやすくなります",
                        "。",
                        "",
                        "▼ 専門街とは 3/3",
                        "　この他にも『ｾﾚﾌﾞ街』",
                        "『ｸﾞﾙﾒ街』『学生街』など",
                        "があります。専門街同士が",
                        "隣り合えば、非常に高い地",
                        "価や商品価格のお店を作る",
                        "ことが出来ます。",
                        "▼ 専門街の影響",
                        "　専門街ができると、その",
                        "周囲にある建物も専門街の",
                        "影響を受けます。影響を受",
                        "けるマスは専門街を中心に",
                        "上下左右ナナメ各１マスず",
                        "つです。",
                        "▼ その他… 1/2",
                        "　ゲームがエンディングに",
                        "なるとクリアポイントが算",
                        "出されます。この数値はネ",
                        "ットランキングで他のプレ",
                        "イヤーと競うことが出来ま",
                        "す。",
                        "▼ その他… 2/2",
                        "　一度出したキャラクター",
                        "の絵はニューゲームプレイ",
                        "時に選ぶことが出来ます。",
                        "ヒミツのキャラクターの絵",
                        "もあるかもしれません…",
                        " ",
                        "▼ ゲームのコツ",
                        "　専門街に住宅を隣接する",
                        "と地価がアップして家賃収",
                        "入が多くなります。",
                        "　オフィスの周りにお店を",
                        "建てて新しい職業を見つけ",
                        "るのも良いでしょう。",
                        "▼ データの引継ぎ",
                        "　第一転入者の能力と一部",
                        "パラメータ、建設した業種",
                        "の能力は他のマップでも共",
                        "通して引き継がれます。",
                        "　専門街辞典も次のプレイ",
                        "に持ち越されます。"
                        };
                    for (i5 = 0; i5 < 7; i5 = i5 + 1)
                    {
                        // Lines are 18 pixels apart, starting from y 79 + TYPE_TEST2 -
                        // TYPE_SAVE_MENU.
                        g.DrawString(array[GameForm.HelpX * 7 + i5], 48.0f, (float)((79 + 18 * i5) + TYPE_TEST2 - TYPE_SAVE_MENU));
                    }
                    // Page 14 ends with two blank lines, and this block fills that space with a
                    // 2-by-2 grid of four icons and KenkyuName labels. Cells are 70 pixels apart
                    // across and 18 down, and icon i is taken from x TITLE_HEIGHT*i in the sheet.
                    if (GameForm.HelpX == 14)
                    {
                        i2 = 52;
                        i3 = 164;
                        for (i = 0; i < 4; i = i + 1)
                        {
                            g.DrawImage(GameForm.imgDataIcon, (float)((i2 + 6) + 70 * (i % 2)), (float)((i3 + 4) + 18 * (i / 2)), TITLE_HEIGHT * i, 17, TITLE_HEIGHT, 15);
                            g.SetColor(30, 30, 30);
                            g.DrawString(GameForm.KenkyuName[i], (float)((i2 + 25) + 70 * (i % 2)), (float)(((i3 + 17) + 18 * (i / 2)) - TYPE_SAVE_MENU));
                        }
                    }
                }
                else
                {
                    // Credits page: a background illustration and a set of figures with fixed
                    // face, body and frame numbers. Only the figure at (112, 140) animates, using
                    // the same WalkAnime step as elsewhere.
                    g.SetColor(197, 208, 211);
                    g.FillRect(44.0f, 89.0f, 152.0f, 82.0f);
                    g.DrawImage(GameForm.imgEvent[0], 45.0f, 90.0f, 15, 0, 150, 80);
                    GameForm.DrawHuman(g, 60, 135, 48, 19, 124);
                    GameForm.DrawHuman(g, 80, 133, 29, 20, 3);
                    GameForm.DrawHuman(g, 145, 133, 14, 26, 6);
                    GameForm.DrawHuman(g, 169, 135, 19, 51, 266);
                    GameForm.DrawHuman(g, 48, 142, 71, 55, 3);
                    GameForm.DrawHuman(g, 72, 139, 66, 43, 3);
                    GameForm.DrawHuman(g, 92, 138, 67, 41, 3);
                    GameForm.DrawHuman(g, 173, 142, 54, 54, 6);
                    GameForm.DrawHuman(g, 153, 139, 0, 0, 6);
                    GameForm.DrawHuman(g, 135, 138, 30, 22, 6);
                    GameForm.DrawHuman(g, 112, 140, 63, 45, 3 + GameForm.WalkAnime[(GameForm.KeyAnimeT / 6) % 4]);
                    GameForm.DrawFuki2(g, 118, 113, 28);
                    g.SetColor(60, 100, 200);
                    g.DrawString("このゲームについて", 120.0f, 72.0f, 2);
                    // A " Lite" suffix is appended when Config.TRIAL_VERSION is set.
                    g.DrawString("財閥タウンズＶ" + (bririlin.common.cfg.Config.TRIAL_VERSION ? " Lite" : ""), 120.0f, 176.0f, 2);
                    g.DrawString("(C)ミドリ工房", 120.0f, 192.0f, 2);
                }
            }

            // ----------
            if (GameForm.ModeForm == 8)
            {
                // 会話
                if (GameForm.KaiwaTime < StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 0] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]))
                {
                    // Advances the reveal by 3 characters per call when Jp() is true and by 5
                    // otherwise. The clamp below stops it at the total length of the page's four
                    // lines; with a total of 40, KaiwaTime 39 becomes 42 and then 40. Because this
                    // runs inside drawing, the text speed follows how often this method is called.
                    GameForm.KaiwaTime += (MyFormBase.Jp() ? 3 : 5);
                }
                if (GameForm.KaiwaTime > StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 0] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]))
                {
                    GameForm.KaiwaTime = StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 0] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]);
                }
                GameForm.DrawWindow(g, 204, 132, 0, "会話ウィンドウ");
                GameForm.DrawBox(g, 25, 81, 214, 158);
                // A figure is drawn when either the face or body graphic is non-negative. When
                // both are negative, an icon toggles between two 15-pixel frames every
                // TYPE_SAVE_MENU ticks.
                if (GameForm.KaiwaFaceG >= 0 || GameForm.KaiwaBodyG >= 0)
                {
                    GameForm.DrawHuman(g, 187, 155, GameForm.KaiwaFaceG, GameForm.KaiwaBodyG, 6);
                }
                else
                {
                    g.DrawImage(GameForm.imgDataIcon, 187.0f, 155.0f, 0 + 15 * ((GameForm.KeyAnimeT / TYPE_SAVE_MENU) % 2), 58, 15, 28);
                }

                // 矢印
                g.DrawImage(GameForm.imgInterface[3], 178.0f, 156.0f, 14, 113, 5, 7);

                // 四つに記録する
                int[] array2 = new int[]{
                    0,
                    0,
                    0,
                    0
                };
                // Splits the revealed count over the four lines so earlier lines fill before later
                // ones. With lengths 10, 8, 12 and 6 and KaiwaTime 20, the first two tests fail
                // and the third passes, giving {10, 8, 2, 0}. Lines not yet reached keep 0 and
                // draw empty.
                if (GameForm.KaiwaTime <= StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 0]))
                {
                    array2[0] = GameForm.KaiwaTime;
                }
                else
                {
                    if (GameForm.KaiwaTime <= StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 0]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]))
                    {
                        array2[0] = StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 0]);
                        array2[1] = GameForm.KaiwaTime - StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 0]);
                    }
                    else
                    {
                        if (GameForm.KaiwaTime <= StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 0]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2]))
                        {
                            array2[0] = StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 0]);
                            array2[1] = StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]);
                            array2[2] = GameForm.KaiwaTime - StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 0]) - StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]);
                        }
                        else
                        {
                            array2[0] = StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 0]);
                            array2[1] = StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]);
                            array2[2] = StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2]);
                            array2[3] = GameForm.KaiwaTime - StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 0]) - StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]) - StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2]);
                        }
                    }
                }
                g.SetColor(30, 70, 170);
                for (i = 0; i <= 3; i = i + 1)
                {
                    // SubstringJ(0, n) draws the first n characters of each line, with rows
                    // TITLE_HEIGHT apart.
                    g.DrawString(LF(",-2"), GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + i].SubstringJ(0, array2[i]), 36.0f, (float)((102 + TITLE_HEIGHT * i) - TYPE_SAVE_MENU));
                }

                // カーソル
                if (StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 0] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]) <= GameForm.KaiwaTime)
                {
                    // The more-text cursor appears only once the page is fully revealed. Its
                    // height cycles 0, 3, 6 every TYPE_TEST ticks, so one step in three draws
                    // nothing.
                    g.DrawImage(GameForm.imgMain, 198.0f, 149.0f, 60, 0, 6, 3 * ((GameForm.KeyAnimeT / TYPE_TEST) % 3));
                }

                // 名前
                g.SetColor(60, 100, 200);
                g.DrawString(LF("11,,+1"), GameForm.KaiwaName, 104.0f, 166.0f, 2);
                // Registers touch with the single argument 2; unlike the other calls, no rectangle
                // is given.
                GameView.AddTouch(2);
            }
        }
    }
}
