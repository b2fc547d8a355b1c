/*
 * Draws one frame of a pop-up form, chosen by GameForm.ModeForm: a three-period profit table (36),
 * a scrolling item list for making or using items (37), a yes/no research prompt (39), a paged
 * event detail view (40), a timed land-price ranking reveal (43), a timed research-point cap
 * increase (45), a research-point sale screen (46) and a per-map high score page (91). Each branch
 * reads shared GameForm state such as StatusX, StatusY, FormY and FormTime. It draws through the
 * Graphics object and registers touch regions with GameView.AddTouch, so one pass defines both
 * what is shown and where it can be tapped. Several branches also write back to GameForm
 * (new-flags, FormUnload, EventDrawBanzai, KeyAnimeT), so drawing changes state.
 */
using bririlin.unity.ui;
using bririlin.unity.surface;
using bririlin.unity.util;
using main;
using Font = bririlin.unity.ui.Font;

namespace form{
	using GameView = surface.GameView;

	public partial class SubForm : MyFormBase{
		/// <summary>
		/// ModeForm is compared against distinct constants and no branch changes it, so at most one
		/// branch draws. Other values draw nothing. The int locals are shared across branches and
		/// reused for unrelated jobs: num4 is a counted price in mode 43, an arrow frame in 45 and
		/// a list top in 46.
		/// </summary>
		void  _draw6(bririlin.unity.ui.Graphics g){
			// True only when system save slot 13 holds 1. It is read only in mode 43, to choose
			// the placeholder for a missing previous price.
			bool usEn = (AppData.GetInstance().sysSave_.ints[13] == 0x1);
			int i;
			int j;
			int k;
			int q;
			int num;
			int num2;
			int num3;
			int num4;
			int num5;
			int num6;
			bririlin.unity.ui.Font font = g.GetFont(null);
		

			// StatusX picks the period, 0, 1 or 2. It is used both for the title and as the third
			// index of SyusiList, so the title and the figures always refer to the same period.
			if(GameForm.ModeForm==36){
				if(GameForm.StatusX==0){
					GameForm.DrawWindow(g, 220, 186, TYPE_TEST2, LT("本年度利益表")+" "+(GameForm.StatusX+1)+"/3");
				}else if(GameForm.StatusX==1){
					GameForm.DrawWindow(g, 220, 186, TYPE_TEST2, LT("今月の利益表")+" "+(GameForm.StatusX+1)+"/3");
				}else if(GameForm.StatusX==2){
					GameForm.DrawWindow(g, 220, 186, TYPE_TEST2, LT("今週の利益表")+" "+(GameForm.StatusX+1)+"/3");
				}
				// The page arrows move 0..2 pixels outward in opposite directions. For example,
				// KeyAnimeT 20 gives 20/4%3 = 2, putting the left arrow at 22 and the right at
				// 218.
				GameView.AddTouch(g, 1, 24-GameForm.KeyAnimeT/4%3, 46, apdat_.resCom_.seb[0], 3, TITLE_HEIGHT);
				GameView.AddTouch(g, 1, 216+GameForm.KeyAnimeT/4%3, 46, apdat_.resCom_.seb[0], 1, 18);
				GameForm.DrawBox(g, 17, 77, 223, 203);
				g.SetColor(60, 100, 200);
				g.DrawString("項目", 28.0f, 62.0f);
				g.SetColor(30, 30, 30);
				g.DrawString(LF("11,-6,+1"), "収入", 114.0f, 62.0f);
				g.DrawString(LF("11,+6,+1"), "支出", 198.0f, 62.0f, 4);
				// Seven separator lines, one under each category row, placed TITLE_HEIGHT apart
				// from y 97.
				for (i = 0; i < 7; i++)
				{
					g.SetColor(201, 255, 205);
					g.FillRect(38.0f, (float) (97 + TITLE_HEIGHT * i), 164.0f, 1.0f);
				}
				g.SetColor(60, 100, 200);
				g.DrawString(LF("11,,+1"), "外食･娯楽", 28.0f, 86.0f);
				g.DrawString(LF("11,,+1"), "文化･製造", 28.0f, 102.0f);
				g.DrawString(LF("11,,+1"), "ｻｰﾋﾞｽ業", 28.0f, 118.0f);
				g.DrawString(LF("11,,+1"), "ｵﾌｨｽ", 28.0f, 134.0f);
				g.DrawString(LF("11,,+1"), "住宅", 28.0f, 150.0f);
				g.DrawString(LF("11,,+1"), "道路整地", 28.0f, 166.0f);
				g.DrawString(LF("11,,+1"), "その他", 28.0f, 182.0f);

				// num7 and num8 sum column 0 and column 1 of SyusiList for the chosen period while
				// the rows are drawn. For example, row values 3 and 5 in column 0 give a total row
				// of 8. Column 0 is drawn in blue and column 1 in red, matching the two headings.
				int num7 = 0;
				int num8 = 0;
				for (i = 0; i < 7; i++)
				{
					num7 += GameForm.SyusiList[i][0][GameForm.StatusX];
					num8 += GameForm.SyusiList[i][1][GameForm.StatusX];
					g.SetColor(0, 36, 170);
					g.DrawString(LF("11,,+1"), YEN("万", (long) GameForm.SyusiList[i][0][GameForm.StatusX]), 150.0f, (float) (98 + TITLE_HEIGHT * i - TYPE_SAVE_MENU), 4);
					g.SetColor(205, 26, 39);
					g.DrawString(LF("11,,+1"), YEN("万", (long) GameForm.SyusiList[i][1][GameForm.StatusX]), 210.0f, (float) (98 + TITLE_HEIGHT * i - TYPE_SAVE_MENU), 4);
				}

				g.SetColor(60, 100, 200);
				g.DrawString(LF("11,,+1"), "合計", 28.0f, 206.0f);
				g.SetColor(0, 36, 170);
				g.DrawString(LF("11,,+1"), YEN("万", (long) num7), 150.0f, 206.0f, 4);
				g.SetColor(205, 26, 39);
				g.DrawString(LF("11,,+1"), YEN("万", (long) num8), 210.0f, 206.0f, 4);
			}
			// Page 0 is the make page. Any higher page sets num9 to 1, which adds one visible row
			// (6 instead of 5) and makes the box and scroll region one TITLE_HEIGHT taller.
			if(GameForm.ModeForm==37){
				int num9 = 0;
				if(GameForm.FormPageNow>0){
				    num9 = 1;
				}
				if(GameForm.FormPageNow==0){
				    GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, LT("アイテムの製造")+" "+(GameForm.StatusX+1)+"/2");
					GameView.AddTouch(g, 1, 24-GameForm.KeyAnimeT/4%3, 53, apdat_.resCom_.seb[0], 3, TITLE_HEIGHT);
					GameView.AddTouch(g, 1, 216+GameForm.KeyAnimeT/4%3, 53, apdat_.resCom_.seb[0], 1, 18);
					g.SetColor(60, 100, 200);
					// On the make page, StatusX switches between the name view (0) and the cost
					// view (1). The cost view heads its four columns with the four research-kind
					// icons, taken TITLE_HEIGHT apart from the icon sheet.
					if(GameForm.StatusX==0){
					    g.DrawString("何を作りますか", 48.0f, 70.0f);
					}else if(GameForm.StatusX==1){
					    g.DrawString("消費", 28.0f, 70.0f);
						for (q = 0; q < 4; q++)
						{
							g.DrawImage(GameForm.imgDataIcon, (float) (56 + 34 * q), 68f, TITLE_HEIGHT * q, 17, TITLE_HEIGHT, 15);
						}
					}
				}else{
				    GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, "アイテムを使う");
				    g.SetColor(60, 100, 200);
				    g.DrawString("名称", 48.0f, 70.0f);
				}
				GameForm.DrawBox(g, 17, 85, 219, 179 + num9 * TITLE_HEIGHT);
				// Resyncs the local scroll and selection whenever GameForm's values differ from
				// them. scrollValue_ becomes FormY and select_ becomes the absolute index
				// FormY+StatusY; for example, FormY 3 and StatusY 2 give select_ 5, so
				// select_-scrollValue_ equals StatusY again.
				if (GameForm.StatusY != this.select_ - this.scrollValue_ || GameForm.FormY != this.scrollValue_)
				{
				    scrollValue_ = GameForm.FormY;
				    select_ = GameForm.StatusY + scrollValue_;
				}
				// The scroll region gets the total item count and the visible row count. The
				// Flag(4) variant is used only when the items outnumber the visible rows.
				if (GameForm.ItemListMax > 5 + num9)
				{
					GameView.AddTouch(g, TYPE_SAVE_MENU, 220, 86, 3, 92 + num9 * TITLE_HEIGHT, 262144, TouchOption.Create(GameForm.ItemListMax, 5 + num9, 131072).Flag(4));
				}
				else
				{
					GameView.AddTouch(g, TYPE_SAVE_MENU, 220, 86, 3, 92 + num9 * TITLE_HEIGHT, 262144, TouchOption.Create(GameForm.ItemListMax, 5 + num9, 131072));
				}
				g.SetColor(60, 100, 200);
				g.DrawString(LF("11,,+1"), "所有", 210.0f, 70.0f, 4);
				// The footer on the make page shows held points for all four kinds. A kind is
				// drawn in style 2 when it is below what the selected item needs, otherwise in
				// style 1. The bounds check keeps an empty slot past ItemListMax from indexing
				// ItemList.
				if (GameForm.FormPageNow == 0 && GameForm.FormY + GameForm.StatusY < GameForm.ItemListMax)
				{
					for (q = 0; q < 4; q++)
					{
						i = 1;
						if (GameForm.KenkyuPoint[q] < GameForm.ItemKenkyuP[GameForm.ItemList[GameForm.FormY + GameForm.StatusY]][q])
						{
							i = 2;
						}
						GameForm.DrawYen(g,72+q*34,184,GameForm.KenkyuPoint[q],0,1,i);
					}
				}
				g.SetColor(255, 177, 159);
				// StatusY is a screen row, not an item index, so the highlight bar and cursor are
				// placed by StatusY alone.
				g.FillRect(24.0f, (float) (106 + TITLE_HEIGHT * GameForm.StatusY - 13), 189.0f, 14.0f);
				g.DrawImage(GameForm.imgMain, (float) (213 - GameForm.KeyAnimeT / 5 % 3), (float) (106 + TITLE_HEIGHT * GameForm.StatusY - 13 + 2), 66, 0, TITLE_HEIGHT, TYPE_TEST);
				
				// Draws up to 5+num9 rows starting at item FormY. Rows past ItemListMax are
				// skipped, so a short list leaves blank rows.
				for (j = 0; j < 5 + num9; j++)
				{
					if (GameForm.FormY + j < GameForm.ItemListMax)
					{
						// Each row's touch value ORs the absolute item index scrollValue_+j into
						// 131072.
						GameView.AddTouch(g, TYPE_TEST2, 24, 106 + TITLE_HEIGHT * j - 13 - 1, 189, TITLE_HEIGHT, 131072 | this.scrollValue_ + j, TouchOption.Create(TITLE_HEIGHT).Margin(20, 20, 0, 0));
						g.DrawImage(GameForm.imgItem, 28.0f, (float) (106 + TITLE_HEIGHT * j - 13), 13 * GameForm.ItemGraph[GameForm.ItemList[GameForm.FormY + j]], 0, 13, 13);
						g.SetColor(30, 30, 30);
						// The row text turns red when any nonzero requirement exceeds held points
						// (make page), when ItemUser is 0 (page 2), or when ItemUser is 1 (page
						// 1). Otherwise it stays dark gray.
						if (GameForm.FormPageNow == 0)
						{
							for (q = 0; q < 4; q++)
							{
								if (GameForm.ItemKenkyuP[GameForm.ItemList[GameForm.FormY + j]][q] > 0 && GameForm.KenkyuPoint[q] < GameForm.ItemKenkyuP[GameForm.ItemList[GameForm.FormY + j]][q])
								{
									g.SetColor(235, 26, 39);
								}
							}
						}
						else if (GameForm.FormPageNow == 2 && GameForm.ItemUser[GameForm.ItemList[GameForm.FormY + j]] == 0)
						{
							g.SetColor(235, 26, 39);
						}
						else if (GameForm.FormPageNow == 1 && GameForm.ItemUser[GameForm.ItemList[GameForm.FormY + j]] == 1)
						{
							g.SetColor(235, 26, 39);
						}
						// An ItemHakkenNew value of 1 or 2 shows a marker that flips frames every
						// 15 KeyAnimeT ticks. A value of 1 is changed to 2 the first time the row
						// is drawn; the marker keeps showing while the value is 2.
						if (GameForm.ItemHakkenNew[GameForm.ItemList[GameForm.FormY + j]] > 0 && GameForm.ItemHakkenNew[GameForm.ItemList[GameForm.FormY + j]] <= 2)
						{
						    if (GameForm.ItemHakkenNew[GameForm.ItemList[GameForm.FormY + j]] == 1)
						    {
						        GameForm.ItemHakkenNew[GameForm.ItemList[GameForm.FormY + j]] = 2;
						    }
							g.DrawImage(GameForm.imgMain, 0.0f, (float) (94 + TITLE_HEIGHT * j + TYPE_SAVE_MENU - 13), 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, TYPE_SAVE_MENU);
						}
						// In the cost view, each nonzero requirement is drawn in its kind's column
						// at x 72+34q. Style 1 means affordable and style 2 means short, and zero
						// requirements are left blank.
						if (GameForm.StatusX == 0)
						{
							g.DrawString(GameForm.ItemName[GameForm.ItemList[GameForm.FormY + j]], 48.0f, (float) (106 + TITLE_HEIGHT * j - TYPE_SAVE_MENU));
						}
						else
						{
							for (q = 0; q < 4; q++)
							{
								if (GameForm.ItemKenkyuP[GameForm.ItemList[GameForm.FormY + j]][q] > 0)
								{
									if (GameForm.KenkyuPoint[q] >= GameForm.ItemKenkyuP[GameForm.ItemList[GameForm.FormY + j]][q])
									{
										GameForm.DrawYen(g,72+q*34,106+TITLE_HEIGHT*j-TYPE_SAVE_MENU,(int)GameForm.ItemKenkyuP[GameForm.ItemList[GameForm.FormY + j]][q],0,1,1);
									}
									else
									{
										GameForm.DrawYen(g,72+q*34,106+TITLE_HEIGHT*j-TYPE_SAVE_MENU,(int)GameForm.ItemKenkyuP[GameForm.ItemList[GameForm.FormY + j]][q],0,1,2);
									}
								}
							}
						}
						g.SetColor(30, 30, 30);
						g.DrawString(LT("<0>個", (long)GameForm.ItemHave[GameForm.ItemList[GameForm.FormY + j]]), 210.0f, (float)(106 + TITLE_HEIGHT * j - TYPE_SAVE_MENU), 4);
					}
				}
				g.SetColor(60, 100, 200);
				// The description of the selected item is shown only when the selection points at
				// a real entry.
				if (GameForm.FormY + GameForm.StatusY < GameForm.ItemListMax)
				{
				    g.DrawString(GameForm.ItemMemo[GameForm.ItemList[GameForm.FormY + GameForm.StatusY]], 120f, 198f, 2);
				}
			}
			// StatusX 0 or 1 moves the highlight 60 pixels, from x 70 to x 130. The two touch
			// regions at those spots report 983040 and 983041, which differ only in the lowest
			// bit.
			if(GameForm.ModeForm==39){
			    GameForm.DrawWindow(g, 214, 176, TYPE_TEST2, "新しい産業を発掘");
				GameForm.DrawBox(g, 20, 66, 220, 212);
				DrawEvent(g, 30, 75, GameForm.EventGraphic);
				g.SetColor(30, 30, 30);
				g.DrawString(LT("<0>の研究をします", LT(GameForm.KentikuName[GameForm.KentikuIndex])), 120f, 160f, 2);
				g.SetColor(60, 100, 200);
				g.DrawString("研究費用", 60f, 176f);
				g.SetColor(30, 30, 30);
				// The cost shown is KenkyuCost for the current KentikuIndex, with 4 as the second
				// argument.
				g.DrawString(YEN("万", (long) GameForm.KenkyuCost(GameForm.KentikuIndex, 4)), 180f, 176f, 4);
				g.SetColor(159, 189, 255);
				g.FillRect((float) (70 + 60 * GameForm.StatusX), 191f, 40f, 14f);

				GameView.AddTouch(g, 3, 70,  191, 40, 14, 983040);
				GameView.AddTouch(g, 3, 130, 191, 40, 14, 983041);
				g.DrawImage(GameForm.imgMain, (float) (108 + 60 * GameForm.StatusX - 1 + GameForm.KeyAnimeT / 6 % 2), 194f, 66, 0, TITLE_HEIGHT, TYPE_TEST);
				g.SetColor(30, 30, 30);
				g.DrawString("はい", 90f, 192f, 2);
				g.DrawString("いいえ", 150f, 192f, 2);
			}
			// StatusX pages through ListMax entries, and each is mapped through List to an event
			// index. The detail panel is drawn only when StatusY is 0, while the bottom status or
			// start line is always drawn.
			if (GameForm.ModeForm == 40)
			{
				int num11 = 0;
				int num12 = 30;
				int num13 = 75;
				GameForm.DrawWindow(g, 220, 182, TYPE_TEST2, LT("町おこしの内容") + " " + (GameForm.StatusX + 1) + "/" + GameForm.ListMax);
				GameView.AddTouch(g, 1, 24 - GameForm.KeyAnimeT / 4 % 3, 53, this.apdat_.resCom_.seb[0], 3, TITLE_HEIGHT);
				GameView.AddTouch(g, 1, 216 + GameForm.KeyAnimeT / 4 % 3, 53, this.apdat_.resCom_.seb[0], 1, 18);
				GameForm.DrawBox(g, 17, 65, 219, 198);
				GameView.AddTouch(g, TYPE_SAVE_MENU, 220, 67, 3, 130, 1048576, TouchOption.Create(1, 1, 0).Flag(2));
				if (GameForm.StatusY == 0)
				{
					g.SetColor(197, 208, 211);
					// Draws the frame, the top of the background, the overlay, and then the lower
					// 38-pixel strip of the background. The person is clipped to the overlay
					// window, and the clip is cleared right after so later drawing is not cut off.
					g.FillRect((float)(num12 - 1), (float)(num13 - 1), 182f, 80f);
					g.DrawImage(GameForm.imgEvent[0], (float)num12, (float)num13, 0, 0, 180, 78);
					g.DrawImage(GameForm.imgInterface[6], 65f, (float)(num13 + 5 - 3), 0, 0, 110, 75);
					g.DrawImage(GameForm.imgEvent[0], (float)num12, (float)(num13 + 80 - 38), 0, 80, 180, 38);
					g.DrawImage(GameForm.imgMatiokosi, 84f, 120f, 20 * GameForm.TaikaiPoint[GameForm.List[GameForm.StatusX]], 0, 20, 20);
					g.SetClip(73f, (float)(num13 + 5 - 3 + 5), 93f, 59f);
					GameForm.DrawHuman(g, 141, num13 + 5 - 3 + 44, (int)GameForm.TaikaiFace[GameForm.List[GameForm.StatusX]], (int)GameForm.TaikaiBody[GameForm.List[GameForm.StatusX]], 6);
					g.ClearClip();
					g.SetColor(30, 30, 30);
					if (GameForm.TaikaiKako[GameForm.List[GameForm.StatusX]] > 0)
					{
						// TaikaiKako above 0 shows the next ordinal, Kako+1; for example, 2 past
						// holdings show 3. When it is exactly 0, the blinking new marker is drawn
						// further down instead.
						g.DrawString(LT("第<0>回", (long)(GameForm.TaikaiKako[GameForm.List[GameForm.StatusX]] + 1)), 120f, 86f, 2);
					}
					g.DrawString(GameForm.TaikaiName[GameForm.List[GameForm.StatusX]], 120f, 102f, 2);
					// A new-flag of 1 is set to 2 as soon as the entry is displayed.
					if (GameForm.TaikaiHakkenNew[GameForm.List[GameForm.StatusX]] > 0 && GameForm.TaikaiHakkenNew[GameForm.List[GameForm.StatusX]] <= 2 && GameForm.TaikaiHakkenNew[GameForm.List[GameForm.StatusX]] == 1)
					{
						GameForm.TaikaiHakkenNew[GameForm.List[GameForm.StatusX]] = 2;
					}
					// The memo text is handed to AddKaiwa, and only KaiwaLine[0] is drawn
					// afterwards.
					GameForm.AddKaiwa(LT(GameForm.TaikaiMemo[GameForm.List[GameForm.StatusX]]), 0, 0, 15, 2);
					g.SetColor(30, 30, 30);
					g.DrawString(GameForm.KaiwaLine[0], 120f, 160f, 2);
					g.SetColor(30, 30, 30);
					for (num11 = 0; num11 < 4; num11++)
					{
						g.DrawImage(GameForm.imgDataIcon, (float)(28 + num11 * 47), 175f, TITLE_HEIGHT * num11, 17, TITLE_HEIGHT, 15);
						// Each of the four research requirements is styled 2 when held points fall
						// short, otherwise 1.
						if (GameForm.KenkyuPoint[num11] < GameForm.TaikaiKenkyu[GameForm.List[GameForm.StatusX]][num11])
						{
							GameForm.DrawYen(g, 66 + num11 * 47, 183, GameForm.TaikaiKenkyu[GameForm.List[GameForm.StatusX]][num11], 0, 1, 2);
						}
						else
						{
							GameForm.DrawYen(g, 66 + num11 * 47, 183, GameForm.TaikaiKenkyu[GameForm.List[GameForm.StatusX]][num11], 0, 1, 1);
						}
					}
					if (GameForm.TaikaiKako[GameForm.List[GameForm.StatusX]] == 0)
					{
						g.DrawImage(GameForm.imgMain, 76f, 86f, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, TYPE_SAVE_MENU);
					}
				}
				// When this event is the running one, a status line replaces the start button.
				// Otherwise the button shows either the money cost, in red when it exceeds Shikin,
				// or a points-only note when TaikaiCost is 0 or less.
				if (GameForm.TaikaiZikkoIndex == GameForm.List[GameForm.StatusX])
				{
					g.SetColor(30, 30, 255);
					g.DrawString("現在開催中です", 120f, 204f, 2);
				}
				else
				{
					g.SetColor(255, 177, 159);
					g.FillRect(51f, 203f, 138f, 14f);
					g.DrawImage(GameForm.imgMain, (float)(185 + GameForm.KeyAnimeT / 6 % 3), 206f, 66, 0, TITLE_HEIGHT, TYPE_TEST);
					g.SetColor(30, 30, 30);
					GameView.AddTouch(g, 3, 51, 203, 138, 14, 131072, TouchOption.Create(TITLE_HEIGHT));
					if (GameForm.TaikaiCost(GameForm.List[GameForm.StatusX]) > 0)
					{
						if (GameForm.TaikaiCost(GameForm.List[GameForm.StatusX]) > GameForm.Shikin)
						{
							g.SetColor(255, 30, 30);
						}
						g.DrawString("開催費用", 60f, 204f);
						g.DrawString(YEN("万", (long)GameForm.TaikaiCost(GameForm.List[GameForm.StatusX])), 180f, 204f, 4);
					}
					else
					{
						g.DrawString("研究ﾎﾟｲﾝﾄだけで開催", 120f, 204f, 2);
					}
				}
			}
			if (GameForm.ModeForm == 43)
			{
				GameForm.DrawWindow(g, 214, 176, TYPE_TEST2, "公示地価ランキング");
				GameForm.DrawBox(g, 20, 66, 220, 212);
				// The reveal runs on FormTime. Up to 105 EventDrawBanzai is 3; from 106 it is 1 if
				// the rank number dropped (improved), 2 if it rose or is 101, and 4 if unchanged.
				// KeyAnimeT is reset once, at FormTime 106.
				num = GameForm.FormTime - 105;
				if (num > 0)
				{
					if (num == 1)
					{
						GameForm.KeyAnimeT = 0;
					}
					if (GameForm.ZaibatuKonkaiRank < GameForm.ZaibatuZenkaiTikaRank)
					{
						GameForm.EventDrawBanzai = 1;
					}
					else if (GameForm.ZaibatuKonkaiRank > GameForm.ZaibatuZenkaiTikaRank || GameForm.ZaibatuKonkaiRank == 101)
					{
						GameForm.EventDrawBanzai = 2;
					}
					else if (GameForm.ZaibatuKonkaiRank == GameForm.ZaibatuZenkaiTikaRank)
					{
						GameForm.EventDrawBanzai = 4;
					}
				}
				else
				{
					GameForm.EventDrawBanzai = 3;
				}
				DrawEvent(g, 30, 75, GameForm.EventGraphic);
				num = GameForm.FormTime - 110;
				// After FormTime 110 a bubble is chosen. Later tests override earlier ones: rank 1
				// gives 59 even if it improved, ranks up to TYPE_TEST give 35, otherwise an
				// improvement gives 64, and anything else gives no bubble.
				if (num > 0)
				{
					num2 = 0;
					if (GameForm.ZaibatuKonkaiRank < GameForm.ZaibatuZenkaiTikaRank)
					{
						num2 = 64;
					}
					if (GameForm.ZaibatuKonkaiRank <= TYPE_TEST)
					{
						num2 = 35;
					}
					if (GameForm.ZaibatuKonkaiRank <= 1)
					{
						num2 = 59;
					}
					if (num2 > 0)
					{
						GameForm.DrawFuki2(g, 120, 69, num2);
					}
				}
				g.DrawImage(GameForm.imgInterface[0], 40f, 166f, 0, 199, 160, 20);
				g.SetColor(30, 30, 30);
				g.DrawString("地価", 50f, 170f);
				// Counts the price up. num3 is FormTime minus twice TYPE_TEST, clamped to 0..20,
				// and num4 is that fraction of the current price; for example, 15 ticks in with
				// price 8000 gives 8000*15/20 = 6000. Nothing is drawn while num4 is 0.
				num = GameForm.FormTime - TYPE_TEST;
				num3 = num - TYPE_TEST;
				if (num3 < 0)
				{
					num3 = 0;
				}
				if (num3 > 20)
				{
					num3 = 20;
				}
				num4 = GameForm.ZaibatuKonkaiTikaNedan * num3 / 20;
				if (num4 > 0)
				{
					g.DrawString(LF(",+6"), YEN("万円", (long) num4), 128f, 170f, 4);
					// The up arrow appears only once the counted value passes the previous price.
					// It moves 8 pixels right when Jp() is false.
					if (num4 > GameForm.ZaibatuZenkaiTikaNedan)
					{
						g.DrawImage(GameForm.imgDataIcon, (float)(130 + (Jp() == false ? 8 : 0)), 170f, 18, 124, 9, TYPE_SAVE_MENU);
					}
				}
				// num is now FormTime-80. The sound plays once, at exactly 80: variant 0 for ranks
				// up to 100 and variant 8 otherwise.
				num = GameForm.FormTime - 80;
				if (num == 0)
				{
					if (GameForm.ZaibatuKonkaiRank <= 100)
					{
						GameForm.SoundPlay(1, 0);
					}
					else
					{
						GameForm.SoundPlay(1, 8);
					}
				}
				// Integer division truncates toward zero, so num/3 is 0 for FormTime 78..82, 1 for
				// 83..85 and 2 for 86..88. This plays the three growing stamp frames in turn.
				if (num / 3 == 0)
				{
					g.DrawImage(GameForm.imgDataIcon, 154f, 166f, 81, 114, 21, 21);
				}
				if (num / 3 == 1)
				{
					g.DrawImage(GameForm.imgDataIcon, 147f, 159f, 103, 107, 35, 35);
				}
				if (num / 3 == 2)
				{
					g.DrawImage(GameForm.imgDataIcon, 146f, 158f, 139, 107, 39, 36);
				}
				// After FormTime 80 the current rank appears, labelled as outside for values over
				// 100, with an up arrow if it improved. FormUnload is set to 1, and a prompt mark
				// blinks in 8-tick halves.
				if (num > 0)
				{
					if (GameForm.ZaibatuKonkaiRank > 100)
					{
						g.DrawString(LF("11,+12,+1"), "圏外", 178f, 170f, 4);
					}
					else
					{
						g.DrawString(LT("<0>位", (long)GameForm.ZaibatuKonkaiRank), 178f, 170f, 4);
					}
					if (GameForm.ZaibatuKonkaiRank < GameForm.ZaibatuZenkaiTikaRank)
					{
						g.DrawImage(GameForm.imgDataIcon, 182f, 170f, 18, 124, 9, TYPE_SAVE_MENU);
					}
					GameForm.FormUnload = 1;
					if (GameForm.KeyAnimeT / 8 % 2 == 0)
					{
						g.DrawImage(GameForm.imgMain, 208f, 213f, 60, 0, 6, 3);
					}
				}
				num = GameForm.FormTime - 45;
				if (num > 0)
				{
					// From FormTime 46 a down arrow marks a price drop. It cannot coincide with
					// the up arrow, because the counted value never exceeds a positive current
					// price.
					if (GameForm.ZaibatuKonkaiTikaNedan < GameForm.ZaibatuZenkaiTikaNedan)
					{
						g.DrawImage(GameForm.imgDataIcon, (float)(130 + (Jp() == false ? 8 : 0)), 170f, 18, 106, 9, TYPE_SAVE_MENU);
					}
				}

				g.SetColor(80, 100, 100);
				g.DrawString(LF("11,-23,+1"), "前回", 50f, 190f);
				// A previous price of 0 shows a placeholder. Language codes other than en-US and
				// ja-JP get one form; otherwise usEn, then Jp(), then a final form decide which is
				// used.
				if (GameForm.ZaibatuZenkaiTikaNedan == 0)
				{
					if (Language.GetLanguageCode() != "en-US" && Language.GetLanguageCode() != "ja-JP")
					{
						g.DrawString(LF(",+6"), "--G", 128f, 190f, 4);
					}
					else if (usEn)
					{
						g.DrawString(LF(",+6"), "$--", 128f, 190f, 4);
					}
					else if (Jp())
					{
						g.DrawString(LF(",+6"), "--万円", 128f, 190f, 4);
					}
					else
					{
						g.DrawString(LF(",+6"), "\\--K", 128f, 190f, 4);
					}
				}
				else
				{
					g.DrawString(LF(",+6"), YEN("万円", (long) GameForm.ZaibatuZenkaiTikaNedan), 128f, 190f, 4);
				}
				if (GameForm.ZaibatuZenkaiTikaRank > 100)
				{
					g.DrawString(LF("11,+12,+1"), "圏外", 178f, 190f, 4);
				}
				else
				{
					g.DrawString(LT("<0>位", (long) GameForm.ZaibatuZenkaiTikaRank), 178f, 190f, 4);
				}
				GameView.AddTouch(2);
			}
			if (GameForm.ModeForm == 45)
			{
				// A JobIndex of 0 or more names the mastered job in the title, otherwise a generic
				// title is used. The portrait needs a valid HumanIndex whose HumanEnabled entry is
				// positive.
				if (GameForm.JobIndex >= 0)
				{
					GameForm.DrawWindow(g, 220, 152, TYPE_TEST2, LT("<0>をﾏｽﾀｰしました", LT(GameForm.JobName[GameForm.JobIndex])));
				}
				else
				{
					GameForm.DrawWindow(g, 220, 152, TYPE_TEST2, "研究ポイントの上限が増加");
				}
				if (GameForm.HumanIndex >= 0 && GameForm.HumanEnabled[GameForm.HumanIndex] > 0)
				{
					GameForm.DrawHuman(g, 34, 76, GameForm.HumanFace(GameForm.HumanIndex), GameForm.HumanBody(GameForm.HumanIndex), 3);
				}
				GameForm.DrawBox(g, 17, 94, 219, 186);
				g.SetColor(60, 100, 200);
				g.DrawString("研究ﾎﾟｲﾝﾄ", 56f, 79f);
				g.DrawString("上限", 202f, 79f, 4);
				for (num5 = 0; num5 < 4; num5++)
				{
					g.DrawImage(GameForm.imgDataIcon, 32f, (float)(110 + 18 * num5 - TYPE_SAVE_MENU - 1 + 9), TITLE_HEIGHT * num5, 17, TITLE_HEIGHT, 15);
					g.SetColor(30, 30, 30);
					g.DrawString(GameForm.KenkyuName[num5], 56f, (float)(110 + 18 * num5 + 9 - TYPE_SAVE_MENU));
					// num6 animates the gain. It is 0 before FormTime 60, then
					// KenkyuPointUp*(FormTime-60)/20, capped at the full gain; with a gain of 10
					// it is 5 at FormTime 70 and 10 from 80 on.
					num6 = 0;
					if (GameForm.FormTime >= 60)
					{
						num6 = GameForm.KenkyuPointUp[num5] * (GameForm.FormTime - 60) / 20;
						if (num6 > GameForm.KenkyuPointUp[num5])
						{
							num6 = GameForm.KenkyuPointUp[num5];
						}
					}
					g.DrawImage(GameForm.imgMain, 118f, (float)(110 + 18 * num5 - 9 + 9), 149, 91, 52, 8);
					// The bar fill is 52*(points+num6)/(max+num6) pixels, since both values grow
					// together. For example, 30 points, max 60 and num6 10 give 52*40/70 = 29.
					g.DrawImage(GameForm.imgMain, 118f, (float)(110 + 18 * num5 - 9 + 9), 149, 99, 52 * (GameForm.KenkyuPoint[num5] + num6) / (GameForm.KenkyuPointMax[num5] + num6), 8);
					// Before FormTime 50 the plain points are shown. From 50 they include num6 and
					// use style 1 only for kinds that gain.
					if (GameForm.FormTime < 50)
					{
						GameForm.DrawYen(g, 110, 110 + 18 * num5 - TYPE_TEST + 9, GameForm.KenkyuPoint[num5], 0, 1, 1);
					}
					else if (GameForm.FormTime >= 50)
					{
						if (GameForm.KenkyuPointUp[num5] > 0)
						{
							GameForm.DrawYen(g, 110, 110 + 18 * num5 - TYPE_TEST + 9, GameForm.KenkyuPoint[num5] + num6, 0, 1, 1);
						}
						else
						{
							GameForm.DrawYen(g, 110, 110 + 18 * num5 - TYPE_TEST + 9, GameForm.KenkyuPoint[num5] + num6, 0, 1, 0);
						}
					}
					// For gaining kinds, an arrow cycles through three frames every 5 ticks from
					// FormTime 50 and holds the last frame from 95 until 109.
					if (GameForm.FormTime >= 50 && GameForm.FormTime < 110 && GameForm.KenkyuPointUp[num5] > 0)
					{
						num4 = (GameForm.FormTime - 50) / 5 % 3;
						if (GameForm.FormTime >= 95)
						{
							num4 = 2;
						}
						g.DrawImage(GameForm.imgDataIcon, 204f, (float)(110 + 18 * num5 - TYPE_TEST + 7), 0 + 9 * num4, 124, 9, TYPE_SAVE_MENU);
					}
					// The cap column shows the raw gain while FormTime is below 15 or in 25..44,
					// so it blinks off during 15..24 and 45..49. From 50 it shows max plus num6.
					if (GameForm.FormTime < 15 || GameForm.FormTime >= 25 && GameForm.FormTime < 45)
					{
						if (GameForm.KenkyuPointUp[num5] != 0)
						{
							GameForm.DrawYen(g, 202, 110 + 18 * num5 - TYPE_TEST + 9, GameForm.KenkyuPointUp[num5], 2, 1, 0);
						}
					}
					else if (GameForm.FormTime >= 50)
					{
						if (GameForm.KenkyuPointUp[num5] > 0)
						{
							GameForm.DrawYen(g, 202, 110 + 18 * num5 - TYPE_TEST + 9, GameForm.KenkyuPointMax[num5] + num6, 0, 1, 1);
						}
						else
						{
							GameForm.DrawYen(g, 202, 110 + 18 * num5 - TYPE_TEST + 9, GameForm.KenkyuPointMax[num5] + num6, 0, 1, 0);
						}
					}
				}
				// From FormTime 80 num6 has reached the full gain, so the closing line appears and
				// FormUnload is set to 1.
				if (GameForm.FormTime >= 80)
				{
					GameForm.FormUnload = 1;
					g.SetColor(30, 30, 30);
					g.DrawString("研究ﾎﾟｲﾝﾄの上限値がｱｯﾌﾟ!!", 120f, 189f, 2);
					if (GameForm.KeyAnimeT / TYPE_TEST % 2 == 0)
					{
						g.DrawImage(GameForm.imgMain, 202f, 190f, 60, 0, 6, 3);
					}
				}
				GameView.AddTouch(2);
			}
			if (GameForm.ModeForm == 46)
			{
				GameForm.DrawWindow(g, 220, 188, TYPE_TEST2, "研究ﾎﾟｲﾝﾄの買取り");
				GameForm.DrawBox(g, 17, 78, 223, 186);
				g.SetColor(60, 100, 200);
				g.DrawString("価値", 110f, 61f);
				g.DrawString("売却量", 190f, 61f, 4);
				g.SetColor(30, 30, 30);
				g.DrawString("あと", 37f, 61f);
				GameForm.DrawYen(g, 98, 63, GameForm.KenkyuKaitoriMax - GameForm.KenkyuKaitoriNow, 0, 1, 0);
				k = 24;
				num4 = 84;
				// StatusY 0..3 highlights the sale-amount cell of that kind's row. Any higher
				// value highlights the confirm button at the bottom.
				if (GameForm.StatusY < 4)
				{
					g.SetColor(255, 177, 159);
					g.FillRect(168f, (float)(num4 + 17 + 24 * GameForm.StatusY - TYPE_SAVE_MENU), 32f, 14f);
					g.DrawImage(GameForm.imgMain, (float)(204 + GameForm.KeyAnimeT / 4 % 3 + 2 + 6), (float)(num4 + 17 + 24 * GameForm.StatusY - TYPE_SAVE_MENU + 2), 66, 0, TITLE_HEIGHT, TYPE_TEST);
				}
				else
				{
					g.SetColor(255, 177, 159);
					g.FillRect(137f, 197f, 74f, 14f);
					g.DrawImage(GameForm.imgMain, (float)(204 + GameForm.KeyAnimeT / 4 % 3 + 2), 200f, 66, 0, TITLE_HEIGHT, TYPE_TEST);
				}
				g.SetColor(255, 177, 159);
				GameForm.DrawFillTouch(g, 137, 197, 74, 14, GameForm.FormTime);
				// The confirm button reports 131076. Each row's amount cell reports 131072 ORed
				// with 2..5, and both of its arrows report 131072 ORed with 0..3, each with its
				// own ExtendValues.
				GameView.AddTouch(g, 3, 137, 197, 74, 14, 131076, TouchOption.Create(TITLE_HEIGHT));
				for (num5 = 0; num5 < 4; num5++)
				{
					GameView.AddTouch(g, 3, 168, num4 + 17 + 24 * num5 - TYPE_SAVE_MENU, 32, 14, 131072 | 2 + num5);
					GameView.AddTouch(g, 24, 157 - GameForm.KeyAnimeT / 6 % 3 + 2, num4 + 17 + 24 * num5 - TYPE_SAVE_MENU + 2, 0, 8, 131072 | num5, TouchOption.Create().ExtendValues(65552).Margin(45, 25, 15, 15));
					GameView.AddTouch(g, 23, 202 + GameForm.KeyAnimeT / 6 % 3 + 1, num4 + 17 + 24 * num5 - TYPE_SAVE_MENU + 2, 0, 8, 131072 | num5, TouchOption.Create().ExtendValues(65554).Margin(25, 45, 15, 15));
					g.DrawImage(GameForm.imgDataIcon, (float)(k + 6), (float)(num4 + 4 + 24 * num5), TITLE_HEIGHT * num5, 17, TITLE_HEIGHT, 15);
					// The bar shows points left after the planned sale, as (held-sold)*67/max
					// pixels out of 67. For example, 50 held, 20 sold and max 100 give 20.
					num6 = (GameForm.KenkyuPoint[num5] - GameForm.KaitoriPoint[num5]) * 67 / GameForm.KenkyuPointMax[num5];
					g.DrawImage(GameForm.imgInterface[0], (float)(k + 7), (float)(num4 + 4 + 24 * num5 + 15), 37, 91, 67, 3);
					g.DrawImage(GameForm.imgInterface[0], (float)(k + 7), (float)(num4 + 4 + 24 * num5 + 15), 37, 95, num6, 3);
					g.SetColor(30, 30, 30);
					g.DrawString(GameForm.KenkyuName[num5], (float)(k + 25), (float)(num4 + 17 + 24 * num5 - TYPE_SAVE_MENU));
					GameForm.DrawYen(g, k + 74, num4 + 17 + 24 * num5 - TYPE_TEST, GameForm.KenkyuPoint[num5] - GameForm.KaitoriPoint[num5], 0, 1, 1);
					GameForm.DrawYen(g, 184, num4 + 17 + 24 * num5 - TYPE_TEST, GameForm.KaitoriPoint[num5], 0, -1, 0);
				}
				for (num5 = 0; num5 < 4; num5++)
				{
					// KaitoriKati up to 2 gets a red label and 3..7 a normal one. Values above 7
					// up to TYPE_TEST get a blue label, and anything larger gets none.
					if (GameForm.KaitoriKati[num5] <= 2)
					{
						g.SetColor(200, 30, 30);
						g.DrawString("安値", (float)(k + 86), (float)(num4 + 17 + 24 * num5 - TYPE_SAVE_MENU));
					}
					else if (GameForm.KaitoriKati[num5] <= 7)
					{
						g.SetColor(30, 30, 30);
						g.DrawString("普通 ", (float)(k + 86), (float)(num4 + 17 + 24 * num5 - TYPE_SAVE_MENU));
					}
					else if (GameForm.KaitoriKati[num5] <= TYPE_TEST)
					{
						g.SetColor(30, 30, 255);
						g.DrawString("高価", (float)(k + 86), (float)(num4 + 17 + 24 * num5 - TYPE_SAVE_MENU));
					}
				}
				GameForm.DrawHuman(g, 30, 193, 56, 18, 3);
				g.SetColor(60, 100, 200);
				g.DrawString("買取り価格", 58f, 190f);
				g.SetColor(30, 30, 30);
				g.DrawString(YEN("万円", (long) GameForm.KaitoriKakaku()), 118f, 206f, 4);
				g.SetColor(30, 30, 30);
				g.DrawString("売却決定", 174f, 198f, 2);
			}
			// StatusX pages through MapListMax maps and indexes MapName, KirokuSuzi and
			// KirokuName. A score of 0 means no record.
			if (GameForm.ModeForm == 91)
			{
			    GameForm.DrawWindow(g, 200, 170, 0, LT("ハイスコア") + " " + (GameForm.StatusX + 1) + "/" + GameForm.MapListMax);
				GameView.AddTouch(g, 1, 30 - GameForm.KeyAnimeT / 4 % 3, 43, this.apdat_.resCom_.seb[0], 3, TITLE_HEIGHT);
				GameView.AddTouch(g, 1, 210 + GameForm.KeyAnimeT / 4 % 3, 43, this.apdat_.resCom_.seb[0], 1, 18);
				g.SetColor(70, 84, 79);
				g.FillRect(29f, 79f, 182f, 82f);
				g.DrawImage(GameForm.imgEvent[0], 30f, 80f, 0, 0, 180, 80);
				g.SetColor(60, 100, 200);
				if (Jp())
				{
					// Only under Jp() is a suffix appended to the map name.
					g.DrawString(LT(GameForm.MapName[GameForm.StatusX]) + " ｸﾘｱﾎﾟｲﾝﾄ", 120f, 60f, 2);
				}
				else
				{
					g.DrawString(LT(GameForm.MapName[GameForm.StatusX]), 120f, 60f, 2);
				}
				g.SetColor(0, 0, 60);
				if (GameForm.KirokuSuzi[GameForm.StatusX] == 0L)
				{
					g.DrawString("記録がありません", 120f, 166f, 2);
				}
				else
				{
					g.DrawString(GameForm.KirokuName[GameForm.StatusX], 120f, 166f, 2);
				}
				
				if (GameForm.KirokuSuzi[GameForm.StatusX] > 0L)
				{
					// The bubble table has five entries and the resident is read from
					// ZyuminPointIndex[27+StatusX], so maps with a record must have StatusX in
					// 0..4. The walk frame comes from WalkAnime[KeyAnimeT/6%4], added to 6.
					int[] p = new int[] { 29, 28, 35, 48, 59 };
					GameForm.DrawFuki2(g, 120, 104, p[GameForm.StatusX]);
					GameForm.DrawHuman(g, 114, 128, (int) GameForm.ZyuminFace[(int) GameForm.ZyuminPointIndex[27 + GameForm.StatusX]], (int) GameForm.ZyuminBody[(int) GameForm.ZyuminPointIndex[27 + GameForm.StatusX]], 6 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);
				}
				
				g.SetColor(200, 100, 60);
				// The score line is drawn even when there is no record, so it then shows 0.
				g.DrawString(GameForm.JG(GameForm.KirokuSuzi[GameForm.StatusX]) + LT("点"), 180f, 184f, 4);
				g.SetColor(60, 100, 200);
				g.DrawString("ﾊｲｽｺｱ", 60f, 184f);
			}
		}
	}
	
}
