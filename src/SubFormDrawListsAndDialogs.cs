/*
 * Draws the sub-form's modal windows and scrolling lists, choosing which one by GameForm.ModeForm.
 * In the same pass it registers the matching touch regions through surface.GameView.AddTouch. The
 * drawn values are read from static GameForm fields. The only state written here is scroll
 * bookkeeping (scrollValue_, select_, TSubMenuY) and a few GameForm animation flags (KeyAnimeT,
 * EventDrawBanzai, FormUnload), which are set at fixed FormTime ticks. Lists page by FormY, the
 * first visible entry, and StatusY, the cursor row inside the page. Row touch ids are 0x020000
 * OR'd with the absolute entry index, so a tap can be mapped back to a list entry.
 */
namespace form
{
	public partial class SubForm : MyFormBase {
		/// <summary>
		/// Each ModeForm value has its own independent if block, and each block handles one window
		/// type. Several blocks branch further on FormX (sub-screen), StatusX (column page) or
		/// ModeCaption (message id). Positions are fixed pixel coordinates on a 240-wide layout,
		/// and text is centred at x=120.
		/// </summary>
		private void _draw4(bririlin.unity.ui.Graphics g) {
			// Read once per call and passed to every DrawMoney call below, so all money columns on
			// screen use the same currency-symbol style.
			bool useYenSymbol = main.AppData.GetInstance().sysSave_.ints[13] == 1;
			string str;
			int i, j, x, y, y1, point;
			// Only used in ModeForm 23 to measure the Japanese name-plus-hint string, so the
			// highlight bar can be sized to fit that text.
			bririlin.unity.ui.Font font_ = g.GetFont(null);

			// Event result window. FormX chooses the sub-screen: 0 asks yes/no about research, 1
			// reports research done, 2 shows a newcomer, and 3 or 4 play the item-use animation
			// driven by GameForm.FormTime.
			if (GameForm.ModeForm == 14) {
				if (GameForm.FormX == 0 || GameForm.FormX == 1) {
					GameForm.DrawWindow(g, 214, 176, TYPE_TEST2, "産業発掘");
				} else if (GameForm.FormX == 2) {
					GameForm.DrawWindow(g, 214, 176, TYPE_TEST2, "住民増加");
				} else if (GameForm.FormX == 3 || GameForm.FormX == 4) {
					GameForm.DrawWindow(g, 214, 176, TYPE_TEST2, "アイテム使用");
				}
				GameForm.DrawBox(g, 20, 66, 220, 182);
				if (GameForm.FormX == 0 || GameForm.FormX == 1) {
					// The building picture is centred on x=120 and bottom-aligned at y=172 using
					// its KentikuHX/KentikuHY size. For example, a 40x30 picture is drawn at
					// (100,142).
					g.DrawImage(GameForm.imgBill[GameForm.KentikuGraph[GameForm.KentikuIndex]],
						120 - GameForm.KentikuHX[GameForm.KentikuIndex] / 2, 172 - GameForm.KentikuHY[GameForm.KentikuIndex],
						0, 0,
						GameForm.KentikuHX[GameForm.KentikuIndex], GameForm.KentikuHY[GameForm.KentikuIndex]);
				} else if (GameForm.FormX == 2 || GameForm.FormX == 3 || GameForm.FormX == 4) {
					DrawEvent(g, 29, 92, GameForm.EventGraphic);
				}

				if (GameForm.FormX == 0) {
					g.SetColor(30, 30, 30);
					// LT fills <0>, <1>… from a tab-separated argument string. The level is stored
					// zero-based, so it is shown +1 (stored 2 is shown as Lv.3).
					g.DrawString(LT("<0>ｸﾞﾙｰﾌﾟ Lv.<1>", LT(GameForm.KentikuName[GameForm.KentikuIndex]) + "\t" + (GameForm.KentikuLevel[GameForm.KentikuIndex] + 1)), 120, 70, FONT.HCENTER);
					g.DrawString(LT("<0>で研究します", YEN("万", GameForm.KenkyuCost(GameForm.KentikuIndex, 4))), 120, 182, FONT.HCENTER);

					g.SetColor(175, 175, 255);
					// Yes/no highlight: YesNoX 0 puts the bar at x=59 and YesNoX 1 puts it at
					// x=131. The cursor sprite follows at 120+YesNoX*60-7, minus a 0–2 pixel
					// wobble that steps every 5 ticks of KeyAnimeT.
					g.FillRect(59 + GameForm.YesNoX * 72, 185, 50, 16);
					g.DrawImage(GameForm.imgMain, 120 + GameForm.YesNoX * 60 - 6 - 1 - GameForm.KeyAnimeT / 5 % 3, 188, 66, 0, TITLE_HEIGHT, TYPE_TEST);
					// Touch ids 0x0d0000 and 0x0d0001 are the yes and no buttons. The same pair is
					// reused by the yes/no message dialog in ModeForm 15.
					surface.GameView.AddTouch(g, 3, 65, 185, 38, 14, 0x0d0000);
					surface.GameView.AddTouch(g, 3, 137, 185, 38, 14, 0x0d0001);
					g.SetColor(0, 0, 0);
					g.DrawString("はい", 84, 186, FONT.HCENTER);
					g.DrawString("いいえ", 156, 186, FONT.HCENTER);
				} else if (GameForm.FormX == 1) {
					g.SetColor(30, 30, 30);
					g.DrawString(LT("<0>の研究が完了!!", LT(GameForm.KentikuName[GameForm.KentikuIndex])), 123, 70, FONT.HCENTER);
					g.SetColor(60, 100, 200);
					g.DrawString("新しく建てられます", 120, 190, FONT.HCENTER);
					// Registers touch kind 2 with no region, the same call the OK-only message
					// screens use.
					surface.GameView.AddTouch(2);
				} else if (GameForm.FormX == 2) {
					// Counts every slot in 0..HumanMax-1 whose HumanEnabled flag is 1. That count
					// is the number printed on the bottom line.
					int c = 0;
					for (i = 0; i < GameForm.HumanMax; i++) {
						if (GameForm.HumanEnabled[i] == 1) {
							c++;
						}
					}

					x = 70;
					y = 134;
					GameForm.DrawFuki2(g, x + 8, y - 27, 38);
					// The walk frame is 3 plus an entry of the four-step WalkAnime table, which
					// advances every 6 ticks. At KeyAnimeT=14 it uses WalkAnime[2].
					GameForm.DrawHuman(g, x, y, GameForm.HumanFace(GameForm.HumanIndex), GameForm.HumanBody(GameForm.HumanIndex), 3 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);
					g.SetColor(30, 30, 30);
					g.DrawString(LT("<0>さんが転入", GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]]), 123, 74, FONT.HCENTER);
					g.DrawString(LT("", c), 120, 191, FONT.HCENTER);
					g.DrawImage(GameForm.imgMain, 202, 207, 60, 0, 6, 3 * (GameForm.KeyAnimeT / 4 % 2));
					GameForm.DrawYorokobi(g, 144, 131, 5, 1, GameForm.KeyAnimeT);
					GameForm.DrawYorokobi(g, 164, 132, 3, 1, GameForm.KeyAnimeT);
					GameForm.DrawYorokobi(g, 184, 133, 1, 1, GameForm.KeyAnimeT);
					surface.GameView.AddTouch(2);
				} else if (GameForm.FormX == 3 || GameForm.FormX == 4) {
					// Drop curve for the item icon. It moves 2 px per tick up to tick 15 (y2=110),
					// then 1 px per tick. The clamp below stops it at 114, reached at tick 19.
					// Later ticks fall in the third branch, which yields 120 or more and is always
					// clamped.
					int y2 = 0;
					if (GameForm.FormTime <= 15) {
						y2 = 80 + GameForm.FormTime * 2;
					} else if (GameForm.FormTime <= 25) {
						y2 = 110 + (GameForm.FormTime - 15) * 1;
					} else {
						y2 = 120 + (GameForm.FormTime - 25) / 2 * 1;
					}
					if (y2 > 114) {
						y2 = 114;
					}
					if (GameForm.FormX == 3) {
						GameForm.DrawHuman(g, 112, 140, GameForm.HumanFace(GameForm.HumanIndex), GameForm.HumanBody(GameForm.HumanIndex), 3);
					}
					// Clip keeps the falling icon and the effects inside the picture box drawn by
					// DrawBox above. It stays active until ClearClip after the pop-up label.
					g.SetClip(28, 87, 181, 92);
					// The icon is solid through tick 24. From 25 to 34 it shows only when
					// FormTime/2 is even: 25 is shown, 26 and 27 are hidden, 28 is shown. After 34
					// it is gone.
					if (GameForm.FormTime <= 24 || (GameForm.FormTime > 24 && GameForm.FormTime <= 34 && GameForm.FormTime / 2 % 2 == 0)) {
						g.DrawImage(
							GameForm.imgItem,
							113, y2 + TYPE_SAVE_MENU,
							0 + 13 * GameForm.ItemGraph[GameForm.ItemIndex], 0,
							13, 13);
					}
					// Sound is triggered only on the call where FormTime is exactly 36, the same
					// tick the landing effect starts.
					if (GameForm.FormTime == 36) {
						GameForm.SoundPlay(1, 0);
					}
					// FormX 4 plays a firework for 28 ticks (36..63), passing the elapsed tick
					// count. FormX 3 instead steps a four-frame 30x37 strip from imgEffect[2], one
					// frame every 4 ticks, during 36..67.
					if (GameForm.FormX == 4) {
						if (GameForm.FormTime >= 36 && GameForm.FormTime < 64) {
							GameForm.DrawHanabi(g, 120, 132, GameForm.FormTime - 36, 2);
						}
					} else {
						if (GameForm.FormTime >= 36 && GameForm.FormTime < 68) {
							y = 0;
							if (GameForm.FormX == 4) {
								y = 5;
							}
							g.DrawImage(GameForm.imgEffect[2], 103, 132 - y, 30 * ((GameForm.FormTime - 36) / 4 % 4), 0, 30, 37);
						}
					}
					// Parameter pop-up, shown only when ItemKoukaNow is non-zero, for 32 ticks
					// from tick 46. j is the elapsed tick count.
					if (GameForm.ItemKoukaNow != 0 && GameForm.FormTime >= 46 && GameForm.FormTime < 78) {
						j = GameForm.FormTime - 46;
						x = 101;
						y = 116;
						// j/2 picks a growing burst image: j=2–3 draws the 21x21 frame, j=4–5 the
						// 35x35 frame, j=6–7 the 39x36 frame. Other ticks show no burst.
						if (j / 2 == 1) {
							g.DrawImage(GameForm.imgDataIcon,
								x + 19 - TYPE_TEST, y + 7 - TYPE_TEST,
								81, 114,
								21, 21);
						}
						if (j / 2 == 2) {
							g.DrawImage(GameForm.imgDataIcon,
								x + 19 - 17, y + 7 - 17,
								103, 107,
								35, 35);
						}
						if (j / 2 == 3) {
							g.DrawImage(GameForm.imgDataIcon,
								x + 19 - 19 + 1, y + 7 - 18,
								139, 107,
								39, 36);
						}
						// The label rises 1 px per tick for the first 6 ticks and then holds. At
						// j=4 it is drawn at y=112, and from j=6 on at y=110.
						y1 = j;
						if (y1 >= 6) {
							y1 = 6;
						}
						x = 101;
						y -= y1;
						g.DrawImage(GameForm.imgDataIcon,
							x, y,
							28, 124,
							36, 17);
						g.DrawImage(GameForm.imgDataIcon,
							x + 38 - 2, y,
							79, 124,
							2, 17);
						// ItemPoint chooses the label icon. Values 1..4 map to the four parameter
						// icons 0..3, and 5, 6 and 7 map to title icons 6, 8 and 9. Other values
						// draw only the frame.
						if (GameForm.ItemPoint[GameForm.ItemIndex] >= 1 && GameForm.ItemPoint[GameForm.ItemIndex] <= 4) {
							GameForm.DrawFukiParam(g, x + 4, y + 3, GameForm.ItemPoint[GameForm.ItemIndex] - 1, false, false);
						} else if (GameForm.ItemPoint[GameForm.ItemIndex] == 5) {
							GameForm.DrawFukiTitle(g, 6, x + 4, y + 3);
						} else if (GameForm.ItemPoint[GameForm.ItemIndex] == 6) {
							GameForm.DrawFukiTitle(g, 8, x + 4, y + 3);
						} else if (GameForm.ItemPoint[GameForm.ItemIndex] == 7) {
							GameForm.DrawFukiTitle(g, 9, x + 4, y + 3);
						}
						g.DrawImage(GameForm.imgDataIcon,
							x + 26, y + 1,
							18, 124,
							9, TYPE_SAVE_MENU);
					}
					g.ClearClip();
					// The result text appears from tick 70. ItemPoint 8, TYPE_SAVE_MENU and 15
					// show the prepared KaiwaLine page. Otherwise the text depends on whether the
					// item had an effect.
					if (GameForm.FormTime >= 70) {
						if (
							GameForm.ItemPoint[GameForm.ItemIndex] == 8 ||
							GameForm.ItemPoint[GameForm.ItemIndex] == TYPE_SAVE_MENU ||
							GameForm.ItemPoint[GameForm.ItemIndex] == 15) {
							// Light text one pixel lower, then dark text on top, gives a
							// drop-shadow line.
							g.SetColor(220, 240, 255);
							g.DrawString(GameForm.KaiwaLine[GameForm.KaiwaPage * 3], 120, 192, FONT.HCENTER);
							g.SetColor(30, 70, 170);
							g.DrawString(GameForm.KaiwaLine[GameForm.KaiwaPage * 3], 120, 191, FONT.HCENTER);
							// The FormTime==70 test makes these flag writes happen once, on the
							// first tick the result is shown, not on every later call.
							if (GameForm.FormTime == 70) {
								GameForm.KeyAnimeT = 0;
								GameForm.EventDrawBanzai = 4;
							}
						} else if (GameForm.ItemKoukaNow == 0) {
							GameForm.EventDrawBanzai = 2;
							g.SetColor(30, 30, 30);
							g.DrawString("効果が見られませんでした…", 120, 191, FONT.HCENTER);
						} else {
							g.SetColor(30, 30, 30);
							// In the messages below, ItemKoukaNow holds the value before the item
							// was used. The value after is read live, for example ZyuminParaNow
							// for a resident parameter or SubHumanWalk for walking range.
							if (GameForm.FormX == 3) {
								if (GameForm.ItemPoint[GameForm.ItemIndex] >= 1 && GameForm.ItemPoint[GameForm.ItemIndex] <= 4) {
									g.DrawString(LT("<0>が <1>から <2>にｱｯﾌﾟ!!", LT(GameForm.SeikakuName[GameForm.ItemPoint[GameForm.ItemIndex] - 1]) + "\t" + GameForm.ItemKoukaNow + "\t" + GameForm.ZyuminParaNow(GameForm.HumanZyumin[GameForm.HumanIndex], GameForm.ItemPoint[GameForm.ItemIndex] - 1)), 120, 191, FONT.HCENTER);
								} else if (GameForm.ItemPoint[GameForm.ItemIndex] == 6) {
									g.DrawString(LF("11,,+1"), LT("徒歩移動が <0>ﾏｽから <1>ﾏｽにｱｯﾌﾟ!!", GameForm.ItemKoukaNow + "\t" + GameForm.SubHumanWalk(GameForm.HumanIndex, 0)), 120, 191, FONT.HCENTER);
								}
							} else {
								// FormX 4 is the company path. Parameters 1..4 compare the item's
								// value with SubKentikuPara of the current Kentiku, and 5 and 7
								// report land price and maximum goods price.
								if (GameForm.ItemPoint[GameForm.ItemIndex] >= 1 && GameForm.ItemPoint[GameForm.ItemIndex] <= 4) {
									// The Japanese layout places the two graph icons between fixed
									// text pieces at x=32/96/160. The other layout uses different
									// anchors because the translated words differ in length.
									if (Jp()) {
										g.DrawString(GameForm.SeikakuName[GameForm.ItemPoint[GameForm.ItemIndex] - 1], 32, 191);
										g.DrawString(LT("から", LT(GameForm.SeikakuName[GameForm.ItemPoint[GameForm.ItemIndex] - 1])), 96, 191);
										g.DrawString(LT("にｱｯﾌﾟ!! "), 160, 191);

										int k = 0;
										// Both numbers are passed through SubEikyoGraph before
										// DrawPlus draws them at fixed positions.
										k = GameForm.SubEikyoGraph(GameForm.ItemKoukaNow);
										GameForm.DrawPlus(g, 60, 193, k);

										k = GameForm.SubEikyoGraph(GameForm.SubKentikuPara(GameForm.KentikuIndex, GameForm.ItemPoint[GameForm.ItemIndex] - 1));
										GameForm.DrawPlus(g, 124, 193, k);
									} else {
										g.DrawString(LT("から", LT(GameForm.SeikakuName[GameForm.ItemPoint[GameForm.ItemIndex] - 1])), 21, 191);
										g.DrawString(LT("にｱｯﾌﾟ!! "), 165, 191);
										g.DrawString(LT("!"), 216, 191);

										int k = 0;
										k = GameForm.SubEikyoGraph(GameForm.ItemKoukaNow);
										GameForm.DrawPlus(g, 138, 193, k);

										k = GameForm.SubEikyoGraph(GameForm.SubKentikuPara(GameForm.KentikuIndex, GameForm.ItemPoint[GameForm.ItemIndex] - 1));
										GameForm.DrawPlus(g, 186, 193, k);
									}
								} else if (GameForm.ItemPoint[GameForm.ItemIndex] == 5) {
									if (Jp()) {
										if (GameForm.KentikuMode[GameForm.KentikuIndex] == 1) {
											str = LT("住宅地価が <0>から <1>にｱｯﾌﾟ", YEN("万", GameForm.ItemKoukaNow) + "\t" + YEN("万", GameForm.MapNedan(GameForm.BillPointX[GameForm.BillIndex], GameForm.BillPointY[GameForm.BillIndex])));
										} else {
											str = LT("建物地価が <0>から <1>にｱｯﾌﾟ", YEN("万", GameForm.ItemKoukaNow) + "\t" + YEN("万", GameForm.MapNedan(GameForm.BillPointX[GameForm.BillIndex], GameForm.BillPointY[GameForm.BillIndex])));
										}
										g.DrawString(str, 120, 191, FONT.HCENTER);
									} else {
										// Non-Japanese text is longer, so it is sent through
										// AddKaiwa to split into KaiwaLine. The first two lines of
										// the current page are then drawn at y=187 and y=202.
										if (GameForm.KentikuMode[GameForm.KentikuIndex] == 1) {
											GameForm.AddKaiwa(LT("住宅地価が <0>から <1>にｱｯﾌﾟ", YEN("万", GameForm.ItemKoukaNow) + "\t" + YEN("万", GameForm.MapNedan(GameForm.BillPointX[GameForm.BillIndex], GameForm.BillPointY[GameForm.BillIndex]))), 0, 0, TITLE_HEIGHT, 3);
										} else {
											GameForm.AddKaiwa(LT("建物地価が <0>から <1>にｱｯﾌﾟ", YEN("万", GameForm.ItemKoukaNow) + "\t" + YEN("万", GameForm.MapNedan(GameForm.BillPointX[GameForm.BillIndex], GameForm.BillPointY[GameForm.BillIndex]))), 0, 0, TITLE_HEIGHT, 3);
										}
										g.DrawString(GameForm.KaiwaLine[GameForm.KaiwaPage * 3], 120, 187, FONT.HCENTER);
										g.DrawString(GameForm.KaiwaLine[GameForm.KaiwaPage * 3 + 1], 120, 202, FONT.HCENTER);
									}
								} else if (GameForm.ItemPoint[GameForm.ItemIndex] == 7) {
									if (Jp()) {
										g.DrawString(LT("最大商品価格 <0>が <1>にｱｯﾌﾟ!!", YEN("万", GameForm.ItemKoukaNow) + "\t" + YEN("万", GameForm.CallHanbai(GameForm.BillIndex))), 120, 191, FONT.HCENTER);
									} else {
										GameForm.AddKaiwa(LT("最大商品価格 <0>が <1>にｱｯﾌﾟ!!", YEN("万", GameForm.ItemKoukaNow) + "\t" + YEN("万", GameForm.CallHanbai(GameForm.BillIndex))), 0, 0, TITLE_HEIGHT, 3);
										g.DrawString(GameForm.KaiwaLine[GameForm.KaiwaPage * 3], 120, 187, FONT.HCENTER);
										g.DrawString(GameForm.KaiwaLine[GameForm.KaiwaPage * 3 + 1], 120, 202, FONT.HCENTER);
									}
								}
							}
							// One-shot flag writes on tick 70 for the success case, matching the
							// ones made in the special-ItemPoint branch.
							if (GameForm.FormTime == 70) {
								GameForm.KeyAnimeT = 2;
								GameForm.EventDrawBanzai = 1;
							}
						}
						// From tick 86 a speech bubble appears if ItemKoukaFuki is non-negative.
						// It sits 24 px higher for FormX 4, where no resident figure is drawn.
						if (GameForm.FormTime >= 86 && GameForm.ItemKoukaFuki >= 0) {
							y = 0;
							if (GameForm.FormX == 4) {
								y = 24;
							}
							GameForm.DrawFuki2(g,
								120, 117 - y, GameForm.ItemKoukaFuki);
						}
					}
					// FormUnload is set to 1 from tick 86 onward, and the continue indicator
					// blinks on KeyAnimeT.
					if (GameForm.FormTime >= 86) {
						GameForm.FormUnload = 1;
						if (GameForm.KeyAnimeT / TYPE_TEST % 2 == 0) {
							g.DrawImage(GameForm.imgMain, 202, 211, 60, 0, 6, 3);
						}
					}
					g.SetColor(30, 30, 30);
					g.DrawString(LT("<0>を使用", LT(GameForm.ItemName[GameForm.ItemIndex])), 123, 74, FONT.HCENTER);
					surface.GameView.AddTouch(2);
				}
			}

			// Message box. ModeCaption chooses the text. Ids below 150 get a single OK button, and
			// ids 150 and above get yes/no.
			if (GameForm.ModeForm == 15) {
				GameForm.DrawWindow(g, 200, 110, 0, "メッセージ");
				GameForm.DrawBox(g, 26, 90, 213, 148);
				g.SetColor(30, 30, 30);
				if (GameForm.ModeCaption == 1) {
					g.DrawString("このデータは既に", 120, 105, FONT.HCENTER);
					g.DrawString("登録されています", 120, 123, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 2) {
					g.DrawString("ランキングに登録を", 120, 105, FONT.HCENTER);
					g.DrawString("先に行って下さい", 120, 123, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 3) {
					g.DrawString("通信を許可し電波状況", 120, 105, FONT.HCENTER);
					g.DrawString("を確認して下さい", 120, 123, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 4) {
					g.DrawString("ロードできるデータ", 120, 105, FONT.HCENTER);
					g.DrawString("がありません", 120, 123, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 5) {
					g.DrawString("このｱｲﾃﾑは住民に", 120, 105, FONT.HCENTER);
					g.DrawString("しか使えません", 120, 123, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 6) {
					g.DrawString("このｱｲﾃﾑは会社に", 120, 105, FONT.HCENTER);
					g.DrawString("しか使えません", 120, 123, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 7) {
					g.DrawString("お使いの機種はこの", 120, 105, FONT.HCENTER);
					g.DrawString("機能に対応していません", 120, 123, FONT.HCENTER);
				}
				// Ids from 50 upward print a single line centred at y=114. The lower ids print two
				// lines at 105 and 123.
				if (GameForm.ModeCaption == 50) {
					g.DrawString("ゲームセーブ中", 120, 114, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 51) {
					// Id 51 shows either the save-error or the save-done line, depending on
					// SaveErr.
					if (GameForm.SaveErr == 1) {
						g.DrawString("ｾｰﾌﾞｴﾗｰが発生しました…", 120, 114, FONT.HCENTER);
					} else {
						g.DrawString("ゲームセーブ完了", 120, 114, FONT.HCENTER);
					}
				}
				if (GameForm.ModeCaption == 52) {
					g.DrawString("資金が足りません", 120, 114, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 56) {
					g.DrawString("0P は登録できません", 120, 114, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 57) {
					g.DrawString("アイテムを持っていません", 120, 114, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 58) {
					g.DrawString("研究ﾎﾟｲﾝﾄが足りません", 120, 114, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 59) {
					g.DrawString("ｱｲﾃﾑの最大数は99個です", 120, 114, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 100) {
					g.DrawString(LT("現在の職業は<0>です ", LT(GameForm.JobName[GameForm.ZyuminJobIndex[GameForm.HumanZyumin[GameForm.HumanIndex]]])), 120, 114, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 150) {
					g.DrawString("ゲームを終了します", 120, 114, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 151) {
					g.DrawString("ゲームを終了して", 120, 105, FONT.HCENTER);
					g.DrawString("カイロパークへ接続します", 120, 123, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 153) {
					// SlotTimeDay counts in units where 48 make a year and 4 make a month. For day
					// 53 the year is 53/48+1=2 and the week is 53%4+1=2. The month is 53/4 minus
					// 53/48 times TYPE_SAVE_MENU, plus 1.
					g.DrawString(LT("<0> <1>年 <2>月 <3>週", GameForm.SlotName[GameForm.StatusY] + "\t" + (GameForm.SlotTimeDay[GameForm.StatusY] / 48 + 1) + "\t" + (GameForm.SlotTimeDay[GameForm.StatusY] / 4 - GameForm.SlotTimeDay[GameForm.StatusY] / 48 * TYPE_SAVE_MENU + 1) + "\t" + (GameForm.SlotTimeDay[GameForm.StatusY] % 4 + 1)), 120, 105, FONT.HCENTER);
					g.DrawString("に上書き保存します", 120, 123, FONT.HCENTER);
				}
				if (GameForm.ModeCaption == 154) {
					g.DrawString("買取りを中止しますか", 120, 114, FONT.HCENTER);
				}
				// This threshold must match the ids above: 150, 151, 153 and 154 are questions and
				// need the yes/no pair, and the rest are notices.
				if (GameForm.ModeCaption < 150) {
					g.SetColor(255, 177, 159);
					g.FillRect(101, 155, 38, 14);
					g.SetColor(0, 0, 0);
					g.DrawString("了解", 120, 156, FONT.HCENTER);
					surface.GameView.AddTouch(2);
				} else {
					g.SetColor(175, 175, 255);
					g.FillRect(59 + GameForm.YesNoX * 72, 154, 50, 16);
					surface.GameView.AddTouch(g, 3, 65, 155, 38, 14, 0x0d0000);
					surface.GameView.AddTouch(g, 3, 137, 155, 38, 14, 0x0d0001);
					g.SetColor(0, 0, 0);
					// The Japanese layout draws both labels as one spaced string. The other layout
					// draws two labels centred on the two buttons at 84 and 156.
					if (Jp()) {
						g.DrawString(" はい 　　　いいえ", 120, 156, FONT.HCENTER);
					} else {
						g.DrawString("はい", 84, 156, FONT.HCENTER);
						g.DrawString("いいえ", 156, 156, FONT.HCENTER);
					}
				}
			}

			// Pop-up submenu with five 27-px entries. The two later blocks add "new" badges beside
			// entries 4 and 5.
			if (GameForm.ModeForm == TITLE_HEIGHT) {
				string[] formList = new string[]{
					"住民表",
					"財閥情報",
					"子会社",
					"職業一覧",
					"専門街"
				};
				// Keeps the whole menu (3+5*27=138 px) on screen. With a game height of 240 and
				// TSubMenuY=150, TSubMenuY becomes 102.
				if (TSubMenuY + (3 + formList.Length * 27) > view_.GetGameHeight()) {
					TSubMenuY = view_.GetGameHeight() - (3 + formList.Length * 27);
				}
				DrawMenu(g, formList, TSubMenuX, TSubMenuY, GameForm.StatusY);
				// Badges are positioned from TSubMenuX/Y in screen coordinates, so the origin is
				// reset to 0,0 and restored afterwards.
				int ox = g.GetOriginX();
				int oy = g.GetOriginY();
				g.SetOrigin(0, 0);
				j = 0;
				// Counts jobs whose JobHakkenNew value is 1 or 2. If any exist, a blinking badge
				// is drawn; 0 and other values do not count.
				for (i = 0; i < GameForm.JobMax; i++) {
					if (GameForm.JobHakkenNew[i] > 0 && GameForm.JobHakkenNew[i] <= 2) {
						j++;
					}
				}
				if (j > 0) {
					// The +81 and +108 offsets are 3*27 and 4*27, which put the badges on the
					// fourth and fifth menu rows.
					g.DrawImage(GameForm.imgMain,
						TSubMenuX - 2, TSubMenuY + 20 - 19 + 81 + TYPE_SAVE_MENU + 2 - 17,
						0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49,
						23, TYPE_SAVE_MENU);
				}
				j = 0;
				for (i = 0; i < GameForm.SenmonMax; i++) {
					if (GameForm.SenmonHakkenNew[i] > 0 && GameForm.SenmonHakkenNew[i] <= 2) {
						j++;
					}
				}
				if (j > 0) {
					g.DrawImage(GameForm.imgMain,
						TSubMenuX - 2, TSubMenuY + 20 - 19 + 108 + TYPE_SAVE_MENU + 2 - 17,
						0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49,
						23, TYPE_SAVE_MENU);
				}
				g.SetOrigin(ox, oy);
			}

			// List of Kentiku entries held in KentikuList. StatusX pages between profit (0) and
			// goods price (1) columns, shown as "n/2" in the title.
			if (GameForm.ModeForm == 17) {
				GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, LT("産業一覧") + " " + (GameForm.StatusX + 1) + "/2");
				// Left and right arrow touches that flip the column page. Their x position wobbles
				// with KeyAnimeT like the drawn arrows.
				surface.GameView.AddTouch(g, 1, 24 - GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, TITLE_HEIGHT);
				surface.GameView.AddTouch(g, 1, 216 + GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18);
				// Re-syncs the touch layer's scroll state when the cursor or page changed
				// elsewhere. For example, FormY=3 and StatusY=2 give scrollValue_=3 and select_=5,
				// the absolute row.
				if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_) {
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}
				// Scrollbar touch covering the list: total entries, 6 visible rows, and row ids
				// based at 0x020000.
				surface.GameView.AddTouch(g, TYPE_SAVE_MENU, 220, 86, 3, 107, 0x040000, bririlin.unity.surface.TouchOption.Create(new int[]{ GameForm.KentikuListMax, 6, 0x020000 }).Flag(4));
				GameForm.DrawBox(g, 17, 85, 219, 195);
				g.SetColor(30, 30, 30);
				g.DrawString(LF("11,,+1"), "産業名", 46, 70);
				if (GameForm.StatusX == 0) {
					g.DrawString(LF("11,,+1"), "今期利益", 212, 70, FONT.RIGHT);
				} else if (GameForm.StatusX == 1) {
					g.DrawString(LF("11,,+1"), "商品価格", 212, 70, FONT.RIGHT);
				}
				// The maintenance footer is drawn only when the cursor is on a real entry, which
				// avoids reading past the list when the cursor sits below a short list.
				if (GameForm.FormY + GameForm.StatusY < GameForm.KentikuListMax) {
					g.SetColor(60, 100, 200);
					g.DrawString(LF("11,,+1"), "維持費", 28, 198);
					g.SetColor(30, 30, 30);
					g.DrawString(LF("11,-6,+1"), LT("月 <0>/1社", YEN("万", GameForm.KentikuIzihi[GameForm.KentikuList[GameForm.FormY + GameForm.StatusY]])), 116, 198, FONT.HCENTER);
				}
				g.SetColor(60, 100, 200);
				g.DrawString(LF("11,+4,+1"), LT("全<0>産業", GameForm.KentikuListMax), 210, 198, FONT.RIGHT);
				g.SetColor(255, 177, 159);
				// Cursor row bar. Row i spans from 106+TITLE_HEIGHT*i-13 for 14 px, the same
				// formula used for each row's touch area.
				g.FillRect(24, 106 + TITLE_HEIGHT * GameForm.StatusY - 13, 189, 14);
				g.DrawImage(GameForm.imgMain, 213 - GameForm.KeyAnimeT / 5 % 3, 106 + TITLE_HEIGHT * GameForm.StatusY - 13 + 2, 66, 0, TITLE_HEIGHT, TYPE_TEST);
				for (i = 0; i < 6; i++) {
					if (GameForm.FormY + i < GameForm.KentikuListMax) {
						// The row id is 0x020000 OR'd with scrollValue_+i, the absolute entry
						// index. With scrollValue_=3, row 2 sends 0x020005.
						surface.GameView.AddTouch(g, TYPE_TEST2, 24, 106 + TITLE_HEIGHT * i - 13 - 1, 189, TITLE_HEIGHT, 0x020000 | (scrollValue_ + i), bririlin.unity.surface.TouchOption.Create().Margin(20, 20, 0, 0));
						// An icon is drawn only for KentikuAisyo values 0..6, taken from a strip
						// of 15-px cells. Larger values show no icon.
						if (GameForm.KentikuAisyo[GameForm.KentikuList[GameForm.FormY + i]] <= 6) {
							g.DrawImage(GameForm.imgMain, 24, 94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - 14, 1 + 15 * GameForm.KentikuAisyo[GameForm.KentikuList[GameForm.FormY + i]], 84, 15, 15);
						}
						g.SetColor(70, 50, 90);
						g.DrawString(LF("11,,+1"), GameForm.KentikuName[GameForm.KentikuList[GameForm.FormY + i]], 46, 106 + TITLE_HEIGHT * i - TYPE_SAVE_MENU);
						if (GameForm.StatusX == 0) {
							g.DrawString(LF("11,,+1"), LT("<0>社", GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.KentikuList[GameForm.FormY + i]]]), 150, 106 + TITLE_HEIGHT * i - TYPE_SAVE_MENU, FONT.RIGHT);
							g.SetColor(0, 36, 170);
							// Negative profit switches the colour from blue to red before the
							// amount is drawn.
							if (GameForm.KentikuRieki[GameForm.KentikuList[GameForm.FormY + i]] < 0) {
								g.SetColor(205, 26, 39);
							}
							g.DrawString(LF("11,,+1"), YEN("万", GameForm.KentikuRieki[GameForm.KentikuList[GameForm.FormY + i]]), 210, 94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - TYPE_SAVE_MENU, FONT.RIGHT);
						} else if (GameForm.StatusX == 1) {
							g.DrawString(LF("11,+8,+1"), LT("Lv.<0>", GameForm.KentikuLevel[GameForm.KentikuList[GameForm.FormY + i]] + 1), 121, 94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - TYPE_SAVE_MENU);
							g.DrawString(LF("11,,+1"), YEN("万", GameForm.KentikuHanbai[GameForm.KentikuList[GameForm.FormY + i]][0]) + "- ", 210, 94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - TYPE_SAVE_MENU, FONT.RIGHT);
						}
					}
				}
				// An empty list leaves the rows blank, so this message takes the place of the
				// first row.
				if (GameForm.KentikuListMax == 0) {
					g.SetColor(70, 50, 90);
					g.DrawString("子会社がありません", 38, 94);
				}
			}

			// 各会社
			if (GameForm.ModeForm == 18) {
				// Companies of one Kentiku group, taken from
				// KaishaPList[KentikuPoint[KentikuIndex]]. Both the row count and the scrollbar
				// length use KaishaPListMax for the same group index.
				GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, LT(GameForm.KentikuName[GameForm.KentikuIndex]) + " " + LT("一覧"));
				GameForm.DrawBox(g, 17, 85, 219, 195);
				g.SetColor(30, 30, 30);
				g.DrawString(LF("10,-24,+2"), "来客", 138, 70, FONT.RIGHT);
				g.DrawString(LF("10,-15,+2"), "損益", 174, 70, FONT.RIGHT);
				g.DrawString(LF("10,,+2"), "地価 ", 210, 70, FONT.RIGHT);
				g.DrawString("決定でお店に飛びます", 120, 198, FONT.HCENTER);
				if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_) {
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}
				surface.GameView.AddTouch(g, TYPE_SAVE_MENU, 220, 86, 3, 107, 0x040000, bririlin.unity.surface.TouchOption.Create(new int[]{ GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.KentikuIndex]], 6, 0x020000 }).Flag(4));
				g.SetColor(255, 177, 159);
				g.FillRect(24, 106 + TITLE_HEIGHT * GameForm.StatusY - 13, 189, 14);
				g.DrawImage(GameForm.imgMain, 213 - GameForm.KeyAnimeT / 5 % 3, 106 + TITLE_HEIGHT * GameForm.StatusY - 13 + 2, 66, 0, TITLE_HEIGHT, TYPE_TEST);
				for (i = 0; i < 6; i++) {
					if (GameForm.FormY + i < GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.KentikuIndex]]) {
						surface.GameView.AddTouch(g, TYPE_TEST2, 24, 106 + TITLE_HEIGHT * i - 13 - 1, 189, TITLE_HEIGHT, 0x020000 | (scrollValue_ + i), bririlin.unity.surface.TouchOption.Create().Margin(20, 20, 0, 0));
						g.SetColor(70, 50, 90);
						// Clips long company names to 74 px from x=28, so they do not run into the
						// visitor column at x=138.
						g.SetClip(28, 0f, 74, 240);
						g.DrawString(LF("10,,+2"), GameForm.BillName[GameForm.KaishaPList[GameForm.KentikuPoint[GameForm.KentikuIndex]][GameForm.FormY + i]], 28, 106 + TITLE_HEIGHT * i - TYPE_SAVE_MENU);
						g.ClearClip();
						g.DrawString(LF("10,-24,+2"), LT("<0>人", GameForm.BillRaikyaku[GameForm.KaishaPList[GameForm.KentikuPoint[GameForm.KentikuIndex]][GameForm.FormY + i]]), 138, 106 + TITLE_HEIGHT * i - TYPE_SAVE_MENU, FONT.RIGHT);
						g.SetColor(0, 36, 170);
						if (GameForm.BillRieki[GameForm.KaishaPList[GameForm.KentikuPoint[GameForm.KentikuIndex]][GameForm.FormY + i]] < 0) {
							g.SetColor(205, 26, 39);
						}
						g.DrawString(LF("10,-15,+2"), YEN("万", GameForm.BillRieki[GameForm.KaishaPList[GameForm.KentikuPoint[GameForm.KentikuIndex]][GameForm.FormY + i]]), 174, 94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - TYPE_SAVE_MENU, FONT.RIGHT);
						// Land price is read from the map at the company's BillPointX/Y.
						// NedanColor(point) picks the colour for that price.
						point = GameForm.MapNedan(GameForm.BillPointX[GameForm.KaishaPList[GameForm.KentikuPoint[GameForm.KentikuIndex]][GameForm.FormY + i]], GameForm.BillPointY[GameForm.KaishaPList[GameForm.KentikuPoint[GameForm.KentikuIndex]][GameForm.FormY + i]]);
						GameForm.DrawMoney(g, 200, 94 + TITLE_HEIGHT * i + 2, point, GameForm.DRAWMONEY_MODE_NORMAL, GameForm.NedanColor(point), useYenSymbol);
					}
				}
			}

			// 住民表
			if (GameForm.ModeForm == 19) {
				// Resident table. FormPageNow 0 is the normal listing, and any other value reuses
				// the table for choosing a committee chair. StatusX pages through three column
				// sets.
				if (GameForm.FormPageNow == 0) {
					GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, LT("住民表") + " " + (GameForm.StatusX + 1) + "/3");
				} else {
					GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, "委員長に選出 " + (GameForm.StatusX + 1) + "/3");
				}
				surface.GameView.AddTouch(g, 1, 24 - GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, TITLE_HEIGHT);
				surface.GameView.AddTouch(g, 1, 216 + GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18);
				int kyuhyoTotal = 0;
				int choukinTotal = 0;
				int homeTotal = 0;
				int[] nouryoku = new int[4];
				// Totals sum only residents whose HumanEnabled is 1, but the footer averages
				// divide by HumanListMax, the full list length. They are only computed when
				// HumanListMax>0, which avoids division by zero.
				for (i = 0; i < GameForm.HumanListMax; i++) {
					if (GameForm.HumanEnabled[GameForm.HumanList[i]] == 1) {
						kyuhyoTotal += GameForm.JobKyuyo[GameForm.ZyuminJobIndex[GameForm.HumanZyumin[GameForm.HumanList[i]]]];
						choukinTotal += GameForm.HumanChokin[GameForm.HumanList[i]];
						homeTotal += GameForm.BillNedan[GameForm.HumanHome[GameForm.HumanList[i]]];
						for (j = 0; j < 4; j++) {
							nouryoku[j] += GameForm.ZyuminParaNow(GameForm.HumanZyumin[GameForm.HumanList[i]], j);
						}
					}
				}

				GameForm.DrawBox(g, 17, 85, 219, 195);
				g.SetColor(30, 30, 30);
				if (GameForm.FormPageNow == 0) {
					g.SetColor(60, 100, 200);
					g.DrawString(LF(",-12"), "平均", 48, 198);
				} else { // 委員長ﾚﾎﾟｰﾄ
					g.SetColor(60, 100, 200);
					g.DrawString(LT(GameForm.TaikaiName[GameForm.TaikaiIndex]) + "のﾚﾎﾟｰﾄ制作", 120, 198, FONT.HCENTER);
				}

				if (GameForm.StatusX == 0) {
					g.DrawString(LF("11,,+1"), LT("住民 <0>人", GameForm.HumanListMax), 48, 70);
					g.DrawString(LF("11,,+1"), "給料", 168, 70, FONT.RIGHT);
					g.DrawString(LF("11,+6,+1"), "貯金", 210, 70, FONT.RIGHT);
					// Averages are integer divisions: a salary total of 350 over 3 residents shows
					// 116.
					if (GameForm.FormPageNow == 0 && GameForm.HumanListMax > 0) {
						g.SetColor(30, 30, 30);
						g.DrawString(LF("10,,+2"), YEN("万", kyuhyoTotal / GameForm.HumanListMax), 168, 198, FONT.RIGHT);
						g.DrawString(LF("10,,+2"), YEN("万", choukinTotal / GameForm.HumanListMax), 210, 198, FONT.RIGHT);
					}
				} else if (GameForm.StatusX == 1) {
					g.DrawString(LF("11,,+1"), "職業", 48, 70);
					g.DrawString(LF("11,,+1"), "住宅", 115, 70);
					g.DrawString(LF("11,,+1"), "地価 ", 208, 70, FONT.RIGHT);
					if (GameForm.FormPageNow == 0 && GameForm.HumanListMax > 0) {
						point = homeTotal / GameForm.HumanListMax;
						GameForm.DrawMoney(g, 200, 200, point, GameForm.DRAWMONEY_MODE_NORMAL, GameForm.NedanColor(point), useYenSymbol);
					}
				} else if (GameForm.StatusX == 2) {
					g.DrawString(LF("11,,+1"), "移動", 48, 70);
					g.DrawString(GameForm.SeikakuName[0], 102, 70, FONT.HCENTER);
					g.DrawString(GameForm.SeikakuName[1], 134, 70, FONT.HCENTER);
					g.DrawString(GameForm.SeikakuName[2], 166, 70, FONT.HCENTER);
					g.DrawString(GameForm.SeikakuName[3], 198, 70, FONT.HCENTER);

					if (GameForm.FormPageNow == 0 && GameForm.HumanListMax > 0) {
						for (j = 0; j < 4; j++) {
							GameForm.DrawYen(g, 110 + 32 * j, 200, nouryoku[j] / GameForm.HumanListMax, 0, 1, 0);
						}
					}
				}
				if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_) {
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}
				// Flag(4) is added to the scrollbar only when there are more than 6 residents,
				// which is more than one page.
				if (GameForm.HumanListMax > 6) {
					surface.GameView.AddTouch(g, TYPE_SAVE_MENU, 220, 86, 3, 107, 0x040000, bririlin.unity.surface.TouchOption.Create(new int[]{ GameForm.HumanListMax, 6, 0x020000 }).Flag(4));
				} else {
					surface.GameView.AddTouch(g, TYPE_SAVE_MENU, 220, 86, 3, 107, 0x040000, bririlin.unity.surface.TouchOption.Create(new int[]{ GameForm.HumanListMax, 6, 0x020000 }));
				}
				g.SetColor(255, 177, 159);
				g.FillRect(24, 106 + TITLE_HEIGHT * GameForm.StatusY - 13, 189, 14);
				g.DrawImage(GameForm.imgMain, 213 - GameForm.KeyAnimeT / 5 % 3, 106 + TITLE_HEIGHT * GameForm.StatusY - 13 + 2, 66, 0, TITLE_HEIGHT, TYPE_TEST);
				for (i = 0; i < 6; i++) {
					if (GameForm.FormY + i < GameForm.HumanListMax) {
						surface.GameView.AddTouch(g, TYPE_TEST2, 24, 106 + TITLE_HEIGHT * i - 13 - 1, 189, TITLE_HEIGHT, 0x020000 | (scrollValue_ + i), bririlin.unity.surface.TouchOption.Create().Margin(20, 20, 0, 0));
						// The clip crops the character sprite to a 16x18 face window at the left
						// of the row.
						g.SetClip(28, 106 + TITLE_HEIGHT * i - 13 - 4, 16, 18);
						GameForm.DrawHuman(g, 28, 106 + TITLE_HEIGHT * i - 13 - 2,
							GameForm.HumanFace(GameForm.HumanList[GameForm.FormY + i]),
							GameForm.HumanBody(GameForm.HumanList[GameForm.FormY + i]), 6);
						g.ClearClip();

						g.SetColor(70, 50, 90);
						if (GameForm.StatusX == 0) {
							g.SetClip(48, 94 + TITLE_HEIGHT * i, 78, 14);
							g.DrawString(GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanList[GameForm.FormY + i]]], 48, 106 + TITLE_HEIGHT * i - TYPE_SAVE_MENU);
							// Restores a full 240x240 clip after the name was limited to 78 px.
							g.SetClip(0, 0f, 240, 240);

							g.DrawString(LF("10,,+2"), YEN("万", GameForm.JobKyuyo[GameForm.ZyuminJobIndex[GameForm.HumanZyumin[GameForm.HumanList[GameForm.FormY + i]]]]), 168, 94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - TYPE_SAVE_MENU, FONT.RIGHT);
							g.DrawString(LF("10,+2,+2"), YEN("万", GameForm.HumanChokin[GameForm.HumanList[GameForm.FormY + i]]), 210, 94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - TYPE_SAVE_MENU, FONT.RIGHT);
						} else if (GameForm.StatusX == 1) {
							g.DrawString(LF("11,,+1"), GameForm.JobName[GameForm.ZyuminJobIndex[GameForm.HumanZyumin[GameForm.HumanList[GameForm.FormY + i]]]], 48, 94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - TYPE_SAVE_MENU);
							g.DrawString(LF("11,,+1"), GameForm.KentikuName[GameForm.BillKentiku[GameForm.HumanHome[GameForm.HumanList[GameForm.FormY + i]]]], 115, 94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - TYPE_SAVE_MENU);
							point = GameForm.BillNedan[GameForm.HumanHome[GameForm.HumanList[GameForm.FormY + i]]];
							GameForm.DrawMoney(g, 202, 94 + TITLE_HEIGHT * i + 2, point, GameForm.DRAWMONEY_MODE_NORMAL, GameForm.NedanColor(point), useYenSymbol);
						} else if (GameForm.StatusX == 2) {
							// Walking range is the largest SubHumanWalk value over all CarMax
							// transport kinds. A value of 999 is drawn as the infinity sign
							// instead of a number.
							y1 = 0;
							for (j = 0; j < GameForm.CarMax; j++) {
								if (y1 < GameForm.SubHumanWalk(GameForm.HumanList[GameForm.FormY + i], j)) {
									y1 = GameForm.SubHumanWalk(GameForm.HumanList[GameForm.FormY + i], j);
								}
							}
							if (y1 == 999) {
								g.DrawString(LF("11,+6,+1"), "∞ﾏｽ", 72, 94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - TYPE_SAVE_MENU, FONT.RIGHT);
							} else {
								g.DrawString(LF("11,+6,+1"), LT("", y1), 72, 94 + TITLE_HEIGHT * i + TYPE_SAVE_MENU - TYPE_SAVE_MENU, FONT.RIGHT);
							}
							for (j = 0; j < 4; j++) {
								GameForm.DrawYen(g, 110 + 32 * j, 94 + TITLE_HEIGHT * i + 2, GameForm.ZyuminParaNow(GameForm.HumanZyumin[GameForm.HumanList[GameForm.FormY + i]], j), 0, 1, 0);
							}
						}
					}
				}
			}

			// ニューゲーム
			if (GameForm.ModeForm == 21) {
				// New-game map list: 5 rows spaced 18 px apart. It does not re-sync scrollValue_
				// here, so row ids use whatever scrollValue_ already holds.
				GameForm.DrawWindow(g, 220, 170, 0, "ニューゲーム");
				GameForm.DrawBox(g, 17, 74, 219, 184);
				g.SetColor(30, 30, 30);
				g.DrawString("マップ名", 42, 59);
				g.DrawString("ｸﾘｱﾎﾟｲﾝﾄ", 210, 59, FONT.RIGHT);
				g.SetColor(255, 177, 159);
				g.FillRect(24, 100 + 18 * GameForm.StatusY - 13, 189, 14);
				g.DrawImage(GameForm.imgMain, 213 - GameForm.KeyAnimeT / 5 % 3, 100 + 18 * GameForm.StatusY - TYPE_TEST2, 66, 0, TITLE_HEIGHT, TYPE_TEST);
				for (i = 0; i < 5; i++) {
					if (GameForm.FormY + i < GameForm.MapListMax) {
						g.SetColor(30, 30, 30);
						g.DrawString((GameForm.FormY + i + 1) + "." + LT(GameForm.MapName[GameForm.FormY + i]), 30, 100 + 18 * i - TYPE_SAVE_MENU);
						// A KirokuSuzi of 0 means no recorded score and is shown in red as not
						// cleared. Any other value is formatted by JG and shown with the points
						// suffix.
						if (GameForm.KirokuSuzi[GameForm.FormY + i] == 0L) {
							g.SetColor(205, 26, 39);
							g.DrawString(LF("11,,+1"), "未ｸﾘｱ", 210, 100 + 18 * i - TYPE_SAVE_MENU, FONT.RIGHT);
						} else {
							g.SetColor(60, 100, 200);
							g.DrawString(GameForm.JG(GameForm.KirokuSuzi[GameForm.FormY + i]) + LT("点"), 210, 100 + 18 * i - TYPE_SAVE_MENU, FONT.RIGHT);
						}
						surface.GameView.AddTouch(g, TYPE_TEST2, 24, 100 + 18 * i - 13 - 2, 189, TITLE_HEIGHT, 0x020000 | (scrollValue_ + i), bririlin.unity.surface.TouchOption.Create(TITLE_HEIGHT).Margin(20,20,1,1));
					}
				}
				// MapMemo of the highlighted map is shown only when the cursor is on an existing
				// map.
				if (GameForm.FormY + GameForm.StatusY < GameForm.MapListMax) {
					g.SetColor(60, 100, 200);
					g.DrawString(GameForm.MapMemo[GameForm.FormY + GameForm.StatusY], 120, 187, FONT.HCENTER);
				}
			}

			// ニュース一覧，ﾆｭｰｽ本文
			if (GameForm.ModeForm == 22) {
				// News headlines list, 6 rows. The selected item's issue date goes in the header,
				// using the same year/month/week split of the day counter as the save-slot
				// message.
				GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, "ニュース");
				GameForm.DrawBox(g, 17, 85, 219, 195);
				if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_) {
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}
				surface.GameView.AddTouch(g, TYPE_SAVE_MENU, 220, 86, 3, 107, 0x040000, bririlin.unity.surface.TouchOption.Create(new int[]{ GameForm.NewsMax, 6, 0x020000 }).Flag(4));
				g.SetColor(30, 30, 30);
				g.DrawString("見出し", 28, 70);
				g.SetColor(255, 177, 159);
				g.FillRect(24, 106 + TITLE_HEIGHT * GameForm.StatusY - 13, 189, 14);
				g.DrawImage(GameForm.imgMain, 213 - GameForm.KeyAnimeT / 5 % 3, 106 + TITLE_HEIGHT * GameForm.StatusY - 13 + 2, 66, 0, TITLE_HEIGHT, TYPE_TEST);
				for (i = 0; i < 6; i++) {
					if (GameForm.FormY + i < GameForm.NewsMax) {
						surface.GameView.AddTouch(g, TYPE_TEST2, 24, 106 + TITLE_HEIGHT * i - 13 - 1, 189, TITLE_HEIGHT, 0x020000 | (scrollValue_ + i), bririlin.unity.surface.TouchOption.Create(TITLE_HEIGHT).Margin(20,20,0,0));
						g.SetColor(70, 50, 90);
						g.DrawString(GameForm.NewsTitle[GameForm.FormY + i], 28, 106 + TITLE_HEIGHT * i - TYPE_SAVE_MENU);
					}
				}
				if (GameForm.FormY + GameForm.StatusY < GameForm.NewsMax) {
					g.SetColor(60, 100, 200);
					g.DrawString("発行日", 86, 70);
					string s = GameForm.NewsDay[GameForm.FormY + GameForm.StatusY] / 48 + 1 + "年 " + (GameForm.NewsDay[GameForm.FormY + GameForm.StatusY] / 4 - GameForm.NewsDay[GameForm.FormY + GameForm.StatusY] / 48 * TYPE_SAVE_MENU + 1) + "月 " + (GameForm.NewsDay[GameForm.FormY + GameForm.StatusY] % 4 + 1) + "週";
					g.SetColor(30, 30, 30);
					g.DrawString(s, 210, 70, FONT.RIGHT);
					g.DrawString("決定で全文が読めます", 120, 198, FONT.HCENTER);
				}
				// An empty list draws this message where the first headline would be.
				if (GameForm.NewsMax == 0) {
					g.SetColor(70, 50, 90);
					g.DrawString("ニュース記事はありません", 38, 94);
				}
			}

			// New-game setup. FormX 0 chooses the group name and how the first resident is made, 1
			// edits a new resident's starting values, and 2 shows an inherited resident.
			if (GameForm.ModeForm == 23) {
				if (GameForm.FormX == 0 || GameForm.FormX == 1 || GameForm.FormX == 3) {
					GameForm.DrawWindow(g, 220, 170, 0, GameForm.MapName[GameForm.TownIndex]);
				} else {
					GameForm.DrawWindow(g, 220, 170, 0, "前回の住民能力を引継ぎ");
				}
				GameForm.DrawBox(g, 17, 74, 223, 184);

				if (GameForm.FormX == 0) {
					g.SetColor(255, 177, 159);
					if (GameForm.StatusY == 0) {
						// The non-Japanese layout moves the name field down 6 px, and the matching
						// touch and fill use the same offset, so the three must change together.
						g.FillRect(111, 98 + (!Jp() ? 6 : 0), 84, 14);
						g.SetColor(30, 30, 30);
						g.DrawString("上下で移動 決定で変更", 120, 59, FONT.HCENTER);
					} else if (GameForm.StatusY == 1 || GameForm.StatusY == 2) {
						g.FillRect(37, 142 + TITLE_HEIGHT * (GameForm.StatusY - 1), 158, 14);
						g.SetColor(30, 30, 30);
						g.DrawString("決定で次に進みます", 120, 59, FONT.HCENTER);
					}
					g.SetColor(255, 177, 159);
					GameForm.DrawFillTouch(g, 111, 98 + (!Jp() ? 6 : 0), 84, 14, GameForm.FormTime);
					g.SetColor(255, 177, 159);
					GameForm.DrawFillTouch(g, 37, 142, 158, 14, GameForm.FormTime);
					surface.GameView.AddTouch(g, 3, 111, 98 + (!Jp() ? 6 : 0), 84, 14, 0x020000);
					surface.GameView.AddTouch(g, 3, 37, 142, 158, 14, 0x020001);
					g.SetColor(60, 100, 200);
					g.DrawString("  財閥の名前", 28, 98 - (!Jp() ? TYPE_TEST : 0));
					g.DrawString("  第一転入者の能力", 28, 122);
					g.SetColor(30, 30, 30);
					g.DrawString(GameForm.ZaibatuName, 112, 98 + (!Jp() ? 6 : 0));
					j = 0;
					// The inherit option appears only when SysZyuminName is non-empty. j then
					// becomes 1, which moves the new-resident line down one row to make room for
					// it.
					if (java.lang.StringEx.Length(GameForm.SysZyuminName) > 0) {
						g.DrawString(LT("<0>さんを引継ぐ", GameForm.SysZyuminName), 190, 142, FONT.RIGHT);
						surface.GameView.AddTouch(g, 3, 37, 158, 158, 14, 0x020002);
						g.SetColor(255, 177, 159);
						GameForm.DrawFillTouch(g, 37, 158, 158, 14, GameForm.FormTime);
						j++;
					}
					g.SetColor(30, 30, 30);
					g.DrawString("新規住民データを作成", 190, 142 + j * (TITLE_HEIGHT) + TYPE_SAVE_MENU - TYPE_SAVE_MENU, FONT.RIGHT);
					if (GameForm.StatusY == 0) {
						g.DrawImage(GameForm.imgMain, 190 + GameForm.KeyAnimeT / 4 % 2, 99 + 24 * GameForm.StatusY + (!Jp() ? 6 : 0), 66, 0, TITLE_HEIGHT, TYPE_TEST);
					} else if (GameForm.StatusY == 1 || GameForm.StatusY == 2) {
						g.DrawImage(GameForm.imgMain, 190 + GameForm.KeyAnimeT / 4 % 2, 142 + TITLE_HEIGHT * (GameForm.StatusY - 1) + 3, 66, 0, TITLE_HEIGHT, TYPE_TEST);
					}
				} else if (GameForm.FormX == 1) { // 初期値
					// StatusY 0 is the name field, 1..5 are the five value rows (image number and
					// four parameters), and any higher value is the start button.
					if (GameForm.StatusY == 0) {
						g.SetColor(255, 177, 159);
						if (Jp()) {
							// In Japanese the bar is sized to the measured name-plus-hint text.
							// With a width of 100 it starts at 120-50-6=64 and spans
							// 100+TYPE_SAVE_MENU px.
							g.FillRect(120 - font_.StringWidth(GameForm.ZyuminName[0] + "(決定キーで改名)") / 2 - 6, 59, font_.StringWidth(GameForm.ZyuminName[0] + "(決定キーで改名)") + TYPE_SAVE_MENU, 14);
							g.DrawImage(GameForm.imgMain, 120 - font_.StringWidth(GameForm.ZyuminName[0] + "(決定キーで改名)") / 2 - 6 + font_.StringWidth(GameForm.ZyuminName[0] + "(決定キーで改名)") + 9 + GameForm.KeyAnimeT / 5 % 3, 62, 66, 0, TITLE_HEIGHT, TYPE_TEST);
						} else {
							g.FillRect(24, 59, 132, 14);
							g.DrawImage(GameForm.imgMain, 150 + GameForm.KeyAnimeT / 5 % 3, 62, 66, 0, TITLE_HEIGHT, TYPE_TEST);
						}
					} else if (GameForm.StatusY >= 1 && GameForm.StatusY <= 5) {
						g.SetColor(255, 177, 159);
						g.FillRect(171, 84 + (GameForm.StatusY - 1) * 20 - 2, 25, 14);
					} else {
						g.SetColor(255, 177, 159);
						g.FillRect(77, 188, 86, 14);
						g.DrawImage(GameForm.imgMain, 150 + GameForm.KeyAnimeT / 4 % 3 + TYPE_SAVE_MENU, 192, 66, 0, TITLE_HEIGHT, TYPE_TEST);
					}
					if (Jp()) {
						g.SetColor(255, 177, 159);
						GameForm.DrawFillTouch(g, 120 - font_.StringWidth(GameForm.ZyuminName[0] + "(決定キーで改名)") / 2 - 6, 59, font_.StringWidth(GameForm.ZyuminName[0] + "(決定キーで改名)") + TYPE_SAVE_MENU, 14, GameForm.FormTime);
					} else {
						g.SetColor(255, 177, 159);
						GameForm.DrawFillTouch(g, 172, 59, 48, 14, GameForm.FormTime);
					}
					g.SetColor(255, 177, 159);
					GameForm.DrawFillTouch(g, 77, 188, 86, 14, GameForm.FormTime);
					// Row touches: 0x020000 for the name, 0x020001 for the image row, and 0x020006
					// for the start button. The four parameter rows are added in the loop below.
					surface.GameView.AddTouch(g, 3, 24, 59, 192, 14, 0x020000);
					surface.GameView.AddTouch(g, 3, 171, 82, 25, 14, 0x020001);
					// Left and right arrow touches for a row share that row's id. They differ only
					// in their ExtendValues argument and their margins.
					surface.GameView.AddTouch(g, 24, 157 - GameForm.KeyAnimeT / 6 % 3 + 2, 85, 0, 8, 0x020001, bririlin.unity.surface.TouchOption.Create().ExtendValues(65552).Margin(45, 25, 15, 15));
					surface.GameView.AddTouch(g, 23, 202 + GameForm.KeyAnimeT / 6 % 3 + 1, 85, 0, 8, 0x020001, bririlin.unity.surface.TouchOption.Create().ExtendValues(65554).Margin(25, 45, 15, 15));
					surface.GameView.AddTouch(g, 2, 77, 188, 86, 14, 0x020006, bririlin.unity.surface.TouchOption.Create());
					g.SetColor(30, 30, 30);
					if (Jp()) {
						g.DrawString(GameForm.ZyuminName[0] + "(決定キーで改名)", 120, 59, FONT.HCENTER);
					} else {
						g.DrawString(GameForm.ZyuminName[0], 84, 59, FONT.HCENTER);
						g.DrawString(LF("11,,+1"), "改名", 216, 59, FONT.RIGHT);
					}
					GameForm.DrawBillSample(g, 55, 108, GameForm.KentikuPointIndex[39]);
					GameForm.DrawFuki2(g, 55, 94 - GameForm.KeyAnimeT / 8 % 2, 38);
					// StatusX indexes GameForm.List to pick the face and body. The image number
					// shown beside it is StatusX+1.
					GameForm.DrawHuman(g, 48, 120, GameForm.ZyuminFace[GameForm.List[GameForm.StatusX]], GameForm.ZyuminBody[GameForm.List[GameForm.StatusX]], 6 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);
					g.SetColor(60, 100, 200);
					g.DrawString(LF("11,-17,+1"), "画像", 126, 84);
					g.DrawString("残り", 30 + (!Jp() ? 18 : 0), 158);
					g.DrawString("ﾎﾟｲﾝﾄ", 84, 158);
					GameForm.DrawYen(g, 71 - (!Jp() ? 34 : 0), 159, GameForm.ZyuminNewPara, 0, -1, 0);
					GameForm.DrawYen(g, 186, 84, GameForm.StatusX + 1, 0, -1, 3);
					for (i = 0; i < 4; i++) {
						GameForm.DrawFukiParam(g, 126, 84 + 20 * (1 + i), i, false, false);
						GameForm.DrawYen(g, 186, 84 + 20 * (i + 1), GameForm.ZyuminParaNow_[0][i], 0, -1, 0);
						// Operator precedence makes this 0x020000 | (2+i), because + binds tighter
						// than |. Parameter row i therefore sends 0x020002 to 0x020005, matching
						// StatusY 2..5.
						surface.GameView.AddTouch(g, 3, 171, 84 + (2 + i - 1) * 20 - 2, 25, 14, 0x020000 | 2 + i);
						surface.GameView.AddTouch(g, 24, 157 - GameForm.KeyAnimeT / 6 % 3 + 2, 84 + (2 + i - 1) * 20 + 1, 0, 8, 0x020000 | 2 + i, bririlin.unity.surface.TouchOption.Create().ExtendValues(65552).Margin(45, 25, 15, 15));
						surface.GameView.AddTouch(g, 23, 202 + GameForm.KeyAnimeT / 6 % 3 + 1, 84 + (2 + i - 1) * 20 + 1, 0, 8, 0x020000 | 2 + i, bririlin.unity.surface.TouchOption.Create().ExtendValues(65554).Margin(25, 45, 15, 15));
					}
					g.SetColor(30, 30, 30);
					g.DrawString("ゲーム開始", 120, 189, FONT.HCENTER);
				} else if (GameForm.FormX == 2) { // 継承
					// The inherited resident cannot be edited beyond its name. Only the name field
					// and the start button get touches.
					if (GameForm.StatusY == 0) {
						g.SetColor(255, 177, 159);
						if (Jp()) {
							g.FillRect(120 - font_.StringWidth(GameForm.ZyuminName[0] + "(決定キーで改名)") / 2 - 6, 59, font_.StringWidth(GameForm.ZyuminName[0] + "(決定キーで改名)") + TYPE_SAVE_MENU, 14);
							g.DrawImage(GameForm.imgMain, 120 - font_.StringWidth(GameForm.ZyuminName[0] + "(決定キーで改名)") / 2 - 6 + font_.StringWidth(GameForm.ZyuminName[0] + "(決定キーで改名)") + 9 + GameForm.KeyAnimeT / 5 % 3, 62, 66, 0, TITLE_HEIGHT, TYPE_TEST);
						} else {
							g.FillRect(24, 59, 132, 14);
							g.DrawImage(GameForm.imgMain, 150 + GameForm.KeyAnimeT / 5 % 3, 62, 66, 0, TITLE_HEIGHT, TYPE_TEST);
						}
					} else {
						g.SetColor(255, 177, 159);
						g.FillRect(77, 188, 86, 14);
						g.DrawImage(GameForm.imgMain, 150 + GameForm.KeyAnimeT / 4 % 3 + TYPE_SAVE_MENU, 192, 66, 0, TITLE_HEIGHT, TYPE_TEST);
					}
					surface.GameView.AddTouch(g, 3, 24, 59, 192, 14, 0x020000);
					surface.GameView.AddTouch(g, 2, 77, 188, 86, 14, 0x020001);
					if (Jp()) {
						g.SetColor(255, 177, 159);
						GameForm.DrawFillTouch(g, 120 - font_.StringWidth(GameForm.ZyuminName[0] + "(決定キーで改名)") / 2 - 6, 59, font_.StringWidth(GameForm.ZyuminName[0] + "(決定キーで改名)") + TYPE_SAVE_MENU, 14, GameForm.FormTime);
					} else {
						g.SetColor(255, 177, 159);
						GameForm.DrawFillTouch(g, 172, 59, 48, 14, GameForm.FormTime);
					}
					g.SetColor(30, 30, 30);
					if (Jp()) {
						g.DrawString(GameForm.SysZyuminName + "(決定キーで改名)", 120, 59, FONT.HCENTER);
					} else {
						g.DrawString(GameForm.SysZyuminName, 84, 59, FONT.HCENTER);
						g.DrawString(LF("11,,+1"), "改名", 216, 59, FONT.RIGHT);
					}
					GameForm.DrawBillSample(g, 55, 108, GameForm.KentikuPointIndex[GameForm.SysZyuminKentikuPoint]);
					GameForm.DrawFuki2(g, 55, 94 - GameForm.KeyAnimeT / 8 % 2, 38);
					GameForm.DrawHuman(g, 48, 120, GameForm.SysZyuminFace, GameForm.SysZyuminBody, 6 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);
					g.SetColor(60, 100, 200);
					j = 0;
					// Counts the entries of SysZyuminHaveCar that are above zero and prints that
					// count.
					for (i = 0; i < GameForm.SysZyuminHaveCar.Length; i++) {
						if (GameForm.SysZyuminHaveCar[i] > 0) {
							j++;
						}
					}
					g.DrawString(LT("", j), 166, 84, FONT.HCENTER);
					g.DrawString(GameForm.JobName[GameForm.SysZyuminJob], 72, 158, FONT.HCENTER);
					for (i = 0; i < 4; i++) {
						GameForm.DrawFukiParam(g, 122, 100 + 18 * i, i);
						GameForm.DrawYen(g, 186, 104 + 18 * i, GameForm.SysZyuminPara[i], 0, -1, 0);
					}
					g.SetColor(30, 30, 30);
					g.DrawString("ゲーム開始", 120, 189, FONT.HCENTER);
				}
			}

			// Rent income statement: 3 Kentiku kinds per page from GameForm.List, each taking two
			// TITLE_HEIGHT rows.
			if (GameForm.ModeForm == 24) {
				GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, "家賃収入");
				GameForm.DrawBox(g, 17, 85, 219, 195);
				g.SetColor(60, 100, 200);
				g.DrawString(LF("11,,+1"), "明細票", 28, 70);
				if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_) {
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}
				// Scrollbar over ListMax entries with 3 visible rows. Its height is 108, unlike
				// the 107 used by the 6-row lists.
				surface.GameView.AddTouch(g, TYPE_SAVE_MENU, 220, 86, 3, 108, 0x040000, bririlin.unity.surface.TouchOption.Create(new int[]{ GameForm.ListMax, 3, 0x020000 }).Flag(4));
				int sumOfUnit = 0;
				// The header count includes each enabled resident with a home (HumanHome>=0) whose
				// home's Kentiku has KentikuMode 1.
				for (i = 0; i < GameForm.HumanMax; i++) {
					if (GameForm.HumanEnabled[i] > 0 && GameForm.HumanHome[i] >= 0 && GameForm.KentikuMode[GameForm.BillKentiku[GameForm.HumanHome[i]]] == 1) {
						sumOfUnit++;
					}
				}
				for (i = 0; i < 3; i++) {
					if (GameForm.FormY + i < GameForm.ListMax) {
						int iPerKentiku = 0;
						int yatinPerKentiku = 0;
						// For each visible kind, the code scans all residents again and keeps
						// those living in that kind, totalling their rent and drawing their faces.
						for (j = 0; j < GameForm.HumanMax; j++) {
							if (
								GameForm.HumanEnabled[j] > 0 && GameForm.HumanHome[j] >= 0
								&& GameForm.KentikuMode[GameForm.BillKentiku[GameForm.HumanHome[j]]] == 1
								&& GameForm.BillKentiku[GameForm.HumanHome[j]] == GameForm.List[GameForm.FormY + i]
							) {
								int r = GameForm.KentikuShort[GameForm.List[GameForm.FormY + i]][0];
								// Each resident's rent is the land price at their home times the
								// kind's rate percent, truncated per resident. A price of 505 at
								// 8% adds 40.
								yatinPerKentiku += GameForm.MapNedan(GameForm.BillPointX[GameForm.HumanHome[j]], GameForm.BillPointY[GameForm.HumanHome[j]]) * (r) / 100;
								// At most 6 faces fit on the row. Residents beyond that still add
								// rent but are not drawn.
								if (iPerKentiku < 6) {
									g.SetClip(0, 106 + TITLE_HEIGHT * (i * 2) - 15, 240, 17);
									GameForm.DrawHuman(g, 118 + iPerKentiku * TITLE_HEIGHT, 106 + TITLE_HEIGHT * (i * 2) - 15,
										GameForm.HumanFace(j), GameForm.HumanBody(j),
										3);
									g.ClearClip();
								}
								iPerKentiku++;
							}
						}
						g.SetColor(60, 100, 200);
						// The first line of the pair is the kind name. The second shows the rate,
						// the building count for the group and the rent total.
						g.DrawString(LF("11,,+1"), "▼" + LT(GameForm.KentikuName[GameForm.List[GameForm.FormY + i]]), 28, 104 + TITLE_HEIGHT * (0 + i * 2) - TYPE_SAVE_MENU);
						g.SetColor(30, 30, 30);
						g.DrawString(LF("11,-10,+1"), LT("地価の <0>%", GameForm.KentikuShort[GameForm.List[GameForm.FormY + i]][0]), 108, 104 + TITLE_HEIGHT * (1 + i * 2) - TYPE_SAVE_MENU, FONT.RIGHT);
						g.DrawString(LF("11,,+1"), "=", 158, 104 + TITLE_HEIGHT * (1 + i * 2) - TYPE_SAVE_MENU, FONT.RIGHT);
						g.DrawString(LF("11,-6,+1"), LT("<0>棟", GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormY + i]]]), 150, 104 + TITLE_HEIGHT * (1 + i * 2) - TYPE_SAVE_MENU, FONT.RIGHT);
						g.DrawString(LF("11,,+1"), YEN("万", yatinPerKentiku), 210, 104 + TITLE_HEIGHT * (1 + i * 2) - TYPE_SAVE_MENU, FONT.RIGHT);
					}
				}
				g.SetColor(30, 30, 30);
				g.DrawString(LF("11,,+1"), LT("<0>人", sumOfUnit), 210, 70, FONT.RIGHT);
				g.SetColor(60, 100, 200);
				// Last year's total is drawn only when it is positive. This year's total is always
				// drawn.
				if (GameForm.YatinKyonenMax > 0) {
					g.DrawString(LF("11,,+1"), LT("昨年 <0>", YEN("万", GameForm.YatinKyonenMax)), 30, 198);
				}
				g.SetColor(30, 30, 30);
				g.DrawString(LF("11,,+1"), LT("合計 <0>", YEN("万", GameForm.YatinMax)), 210, 198, FONT.RIGHT);
			}
		}
	}
}
