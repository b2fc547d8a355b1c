/*
 * Draws the debug screens for the city game as one per-frame render routine. It reads the shared
 * static state on GameForm and paints with the passed Graphics, mostly on a 240-pixel square. Each
 * block is guarded by its own MainMode, ModeForm or DebugEmulator check, and the blocks are not
 * exclusive: several can draw in one call, in file order, so later blocks paint over earlier ones.
 * Most blocks only read state. The building viewer swaps a building's level for the duration of
 * its block and then puts it back, and the resident viewer advances a timer each call, so how
 * often this method runs sets that animation's speed.
 */
using System;
using bririlin.unity.ui;
using UnityEngine;

namespace form
{
	public partial class SubForm :MyFormBase
	{
		#region _draw7

		/// <summary>
		/// Renders every debug overlay whose mode flag is set. The locals index, temp, value,
		/// iconCount and graph are scratch slots that each block reuses for its own purpose, so no
		/// value carries over between blocks. The font fetched first is not read again in this
		/// method.
		/// </summary>
		private void _draw7(bririlin.unity.ui.Graphics g)
		{
			int index;
			int temp;
			int value;
			int iconCount;
			int graph;
			bririlin.unity.ui.Font font = g.GetFont(null);
			// Face-by-body grid: every face index is drawn against every body index in cells 20
			// wide and 28 tall. The grid scrolls by DebugHumanPataX and DebugHumanPataY whole
			// cells. For example, with DebugHumanPataX = 2, column i = 0 sits at x = -40, off the
			// left edge.
			if (GameForm.MainMode == 99)
			{
				g.SetColor(255, 255, 255);
				g.FillRect(0f, 0f, 240f, 240f);
				for (int i = 0; i < GameForm.DDFaceMax; i++)
				{
					for (int j = 0; j < GameForm.DDBodyMax; j++)
					{
						GameForm.DrawHuman(g, -20 * GameForm.DebugHumanPataX + i * 20, -28 * GameForm.DebugHumanPataY + j * 28, i, j, 6);
					}
				}
				g.SetColor(30, 30, 255);
				for (int k = 0; k < GameForm.DDFaceMax; k++)
				{
					// Column labels are drawn only where the scrolled face number is not negative.
					// This keeps labels off the cells that lie before the first face when the
					// scroll offset is negative.
					if (GameForm.DebugHumanPataX + k >= 0)
					{
						GameForm.DrawYen(g, k * 20 + TYPE_TEST, 0, GameForm.DebugHumanPataX + k, 0, -1);
					}
				}
				for (int l = 0; l < GameForm.DDBodyMax; l++)
				{
					if (GameForm.DebugHumanPataY + l >= 0)
					{
						GameForm.DrawYen(g, TYPE_TEST, 9 + l * 28, GameForm.DebugHumanPataY + l, 0, -1, 3);
					}
				}
			}
			// Paged debug menu. FormY selects the page (0, 1 or 2 have content), and the blue bar
			// marks the selected row at y = 35 + 15 * DebugStatusY, one 15-pixel row per entry.
			if (GameForm.ModeForm == 99)
			{
				g.SetColor(30, 30, 30);
				g.FillRect(0f, 0f, 240f, 240f);
				g.SetColor(255, 255, 255);
				g.DrawString("ﾃﾞﾊﾞｯｸﾞｳｨﾝﾄﾞｳ " + (GameForm.FormY + 1), 69f, 12f);
				g.SetColor(65, 65, 145);
				g.FillRect(10f, 35 + 15 * GameForm.DebugStatusY, 196f, 15f);
				if (GameForm.FormY == 0)
				{
					index = 0;
					while (index < 2)
					{
						g.SetColor(145, 65, 65);
						// Toggle rows for DM_On[0] and DM_On[1] sit on menu rows 1 and 2 (y = 50
						// and 65). The red box lands under "ON" at x = 139 when the flag is 1, and
						// under "OFF" at x = 175 when it is 0. Only the values 0 and 1 map onto
						// the two words.
						g.FillRect(139 + 36 * (1 - GameForm.DM_On[index]), 50 + 15 * index, 24f, 15f);
						g.SetColor(255, 255, 255);
						g.DrawString("ON    OFF", 142f, 65 + 15 * index - TYPE_SAVE_MENU);
						index++;
					}
					// Index 2 is skipped. DM_On[3] and DM_On[4] are drawn on menu rows 3 and 4 (y
					// = 35 + 15 * index, so 80 and 95), which the BGM and sound-effect labels
					// share.
					index = 3;
					while (index < 5)
					{
						g.SetColor(145, 65, 65);
						// The 8-pixel selector slides right by TYPE_SAVE_MENU pixels per step of
						// DM_On[index]. This lines it up with the characters of the digit string
						// drawn over it.
						g.FillRect(70 + TYPE_SAVE_MENU * GameForm.DM_On[index], 35 + 15 * index, 8f, 15f);
						g.SetColor(255, 255, 255);
						g.DrawString("0 1 2 3 4 5 6 7 8 9 消す", 70f, 50 + 15 * index - TYPE_SAVE_MENU);
						index++;
					}
					g.SetColor(255, 255, 255);
					g.DrawString(string.Concat(new object[]
					{
						"ﾌｷﾀﾞｼ(",
						GameForm.DebugFuki_ + 1,
						"/",
						GameForm.FukiMax,
						")"
					}), 20f, 38f);
					// FukiText is indexed only once DebugFuki_ has reached TYPE_TEST. The speech
					// bubble is drawn only when that entry is non-empty, and both bubble renderers
					// run on the same index, the second 20 pixels higher.
					if (GameForm.DebugFuki_ >= TYPE_TEST)
					{
						if (GameForm.FukiText[GameForm.DebugFuki_] != string.Empty)
						{
							int y = 30;
							GameForm.DrawFuki2(g, 60 * 3, y, GameForm.DebugFuki_);
							GameForm.DrawFuki2_OLD(g, 60 * 3, y - 20, GameForm.DebugFuki_);
						}
					}
					g.DrawString("FPS表示", 20f, 53f);
					g.DrawString("メモリ測定", 20f, 68f);
					g.DrawString("BGM", 20f, 83f);
					g.DrawString("効果音", 20f, 98f);
					// Left and right arrows padded with ideographic spaces. The selected action
					// label for DebugZougakuX is drawn between them at x = 38. A value outside 0
					// to 3 leaves the arrows with no label.
					g.DrawString("<<\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000>>", 20f, 113f);
					if (GameForm.DebugZougakuX == 0)
					{
						g.DrawString("産業全部追加", 38f, 113f);
					}
					else if (GameForm.DebugZougakuX == 1)
					{
						g.DrawString("職業全部追加", 38f, 113f);
					}
					else if (GameForm.DebugZougakuX == 2)
					{
						g.DrawString("残り産業を研究に追加", 38f, 113f);
					}
					else if (GameForm.DebugZougakuX == 3)
					{
						g.DrawString("住民の乗り物全部所持", 38f, 113f);
					}
					g.DrawString("<<\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000>>", 20f, 128f);
					// Same arrow layout for the second action selector. DebugZougaku2X picks one
					// of eight labels (0 to 7), and any other value shows none.
					if (GameForm.DebugZougaku2X == 0)
					{
						g.DrawString("資金と研究ﾎﾟｲﾝﾄをたっぷり", 38f, 128f);
					}
					else if (GameForm.DebugZougaku2X == 1)
					{
						g.DrawString("お金増額", 38f, 128f);
					}
					else if (GameForm.DebugZougaku2X == 2)
					{
						g.DrawString("研究ポイント +50", 38f, 128f);
					}
					else if (GameForm.DebugZougaku2X == 3)
					{
						g.DrawString("アイテム全部所持", 38f, 128f);
					}
					else if (GameForm.DebugZougaku2X == 4)
					{
						g.DrawString("全員ペットを飼う", 38f, 128f);
					}
					else if (GameForm.DebugZougaku2X == 5)
					{
						g.DrawString("研究ポイントを0に", 38f, 128f);
					}
					else if (GameForm.DebugZougaku2X == 6)
					{
						g.DrawString("資金をマイナスにする", 38f, 128f);
					}
					else if (GameForm.DebugZougaku2X == 7)
					{
						g.DrawString("全ての地価 +200万円", 38f, 128f);
					}
					g.DrawString("家賃収入", 38f, 143f);
					g.DrawString("建物の確認", 38f, 158f);
					g.DrawString("人の絵の確認", 38f, 173f);
					g.DrawString("住民の確認", 38f, 188f);
					g.DrawString("顔と体の一覧表示", 38f, 203f);
				}
				else if (GameForm.FormY == 1)
				{
					g.SetColor(255, 255, 255);
					g.DrawString("ｹﾞｰﾑｽﾋﾟｰﾄﾞ変更のﾛｯｸ解除", 38f, 38f);
					g.DrawString("エンディング呼び出し", 38f, 53f);
					g.DrawString("パンプキン呼び出し", 38f, 68f);
					g.DrawString("町おこしを全部表示", 38f, 83f);
					g.DrawString("専門街辞典を完全にする", 38f, 98f);
					g.DrawString("全職業を追加する", 38f, 113f);
					g.DrawString("街の規模をアップ", 38f, 128f);
					g.DrawString("公示地価ﾗﾝｷﾝｸﾞ発表", 38f, 143f);
					g.DrawString("バランス確認用", 38f, 158f);
					g.DrawString("マップを平らにする", 38f, 173f);
					g.DrawString("マップを出力する", 38f, 188f);
					g.DrawString("建築時の青い線を消す", 38f, 203f);
				}
				else if (GameForm.FormY == 2)
				{
					// Third page shows only the map dimensions.
					g.SetColor(255, 255, 255);
					g.DrawString("MapMaxX=" + GameForm.MapMaxX, 20f, 173f);
					g.DrawString("MapMaxY=" + GameForm.MapMaxY, 20f, 188f);
				}
			}
			// Emulator frame mode. The clip is widened to 24 pixels above and below the display,
			// so the white status bands at y = -24 and y = 240 can be drawn outside the normal
			// area. The clip is reset to the display rectangle at the end of the block.
			if (GameForm.DebugEmulator == 1)
			{
				g.SetClip(0f, -24f, GameForm.DisplayX, GameForm.DisplayY + 24 + 24);
				g.SetColor(255, 255, 255);
				g.FillRect(0f, -24f, GameForm.DisplayX, 24f);
				g.FillRect(0f, 240f, GameForm.DisplayX, 24f);
				if (GameForm.DebugMode[2] == 1)
				{
					g.SetColor(30, 30, 30);
					if (GameForm.ModeForm == 0)
					{
						// Pointer-inspection priority: first a human object under the pointer
						// (object kind 0 with a human link of at least 0), otherwise a building,
						// otherwise the map cell. Only one of the three readouts is drawn.
						if (GameForm.PointerObjec >= 0 && GameForm.ObjecSyurui[GameForm.PointerObjec] == 0 && GameForm.ObjecHuman[GameForm.PointerObjec] >= 0)
						{
							index = GameForm.ObjecHuman[GameForm.PointerObjec];
							// The added and subtracted TYPE_SAVE_MENU cancel, so this line sits at
							// y = DisplayY, the top of the lower band. The second line sits 24
							// pixels lower.
							g.DrawString(string.Concat(new object[]
							{
								GameForm.ZyuminName[(int)GameForm.HumanZyumin[index]],
								index,
								" m",
								GameForm.HumanMode[index],
								" t",
								GameForm.HumanTime[index],
								" RC",
								GameForm.HumanRoadCancel[index],
								" ",
								GameForm.HumanX[index],
								",",
								GameForm.HumanY[index],
								" ",
								GameForm.HumanTime[index]
							}), 1f, (float)(GameForm.DisplayY + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
							g.DrawString(string.Concat(new object[]
							{
								" non",
								GameForm.HumanNarabuNon[index],
								" gt b",
								GameForm.HumanBill[index],
								" mt",
								GameForm.HumanGoMeet[index],
								" hm",
								GameForm.HumanHome[index],
								" stop",
								GameForm.HumanStop[index],
								" an",
								GameForm.HumanAnime[index],
								" car",
								GameForm.HumanCarCount[index]
							}), 1f, (float)(GameForm.DisplayY + 24 - TYPE_SAVE_MENU));
							// When the human is heading to a meeting (HumanGoMeet >= 0), every
							// member listed for that meeting is printed. Each entry goes
							// TYPE_SAVE_MENU pixels higher than the one before, stacking up from
							// just above DisplayY over the play area.
							if (GameForm.HumanGoMeet[index] >= 0)
							{
								temp = 0;
								while (temp < GameForm.MeetHumanMax[(int)GameForm.HumanGoMeet[index]])
								{
									g.DrawString(string.Concat(new object[]
									{
										GameForm.ZyuminName[(int)GameForm.HumanZyumin[GameForm.MeetHumanMaxList[(int)GameForm.HumanGoMeet[index]][temp]]],
										" ",
										GameForm.HumanMode[GameForm.MeetHumanMaxList[(int)GameForm.HumanGoMeet[index]][temp]],
										" ",
										GameForm.HumanGoMeet[GameForm.MeetHumanMaxList[(int)GameForm.HumanGoMeet[index]][temp]],
										" ",
										GameForm.HumanMeetHost[GameForm.MeetHumanMaxList[(int)GameForm.HumanGoMeet[index]][temp]]
									}), 1f, (float)(GameForm.DisplayY - TYPE_SAVE_MENU * temp - TYPE_SAVE_MENU));
									temp++;
								}
							}
						}
						else if (GameForm.PointerBill >= 0)
						{
							index = GameForm.PointerBill;
							// Building readout: localized name, index, wait maximum, current and
							// maximum occupants, and the extra-object maximum.
							g.DrawString(string.Concat(new object[]
							{
								MyFormBase.LT(GameForm.KentikuName[(int)GameForm.BillKentiku[index]]),
								" ",
								index,
								" ",
								GameForm.BillWaitMax[index],
								" ",
								GameForm.BillInNow[index],
								"/",
								MyFormBase.LT("<0>人", (long)GameForm.BillInMax[index]),
								" PMax",
								GameForm.BillPlusObjecMax[index]
							}), 1f, (float)(GameForm.DisplayY + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
						}
						else
						{
							// The point must be at least 2 cells in from every map edge before
							// SerchFence is queried. SerchFence is called once per printed
							// element, four calls in all.
							if (GameForm.PointX >= 2 && GameForm.PointY >= 2 && GameForm.PointX < GameForm.MapMaxX - 2 && GameForm.PointY < GameForm.MapMaxY - 2)
							{
								g.DrawString(string.Concat(new object[]
								{
									"SerchFence ",
									GameForm.SerchFence(GameForm.PointX, GameForm.PointY)[0],
									" ",
									GameForm.SerchFence(GameForm.PointX, GameForm.PointY)[1],
									" ",
									GameForm.SerchFence(GameForm.PointX, GameForm.PointY)[2],
									" ",
									GameForm.SerchFence(GameForm.PointX, GameForm.PointY)[3]
								}), 1f, (float)(GameForm.DisplayY + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
							}
							// Counts object slots whose ObjecEnabled flag is exactly 1. The count
							// is drawn against the full array length, so the readout shows slot
							// usage, for example "objec 37/200".
							int count = 0;
							index = 0;
							while (index < GameForm.ObjecEnabled.Length)
							{
								if (GameForm.ObjecEnabled[index] == 1)
								{
									count++;
								}
								index++;
							}
							g.DrawString("objec " + count + "/" + GameForm.ObjecEnabled.Length, 240f, (float)(GameForm.DisplayY + TYPE_SAVE_MENU - TYPE_SAVE_MENU), 4);
						}
					}
					g.SetColor(30, 30, 30);
					// The top band always shows the form and cursor state while debug mode 2 is
					// active, whatever the pointer is over.
					g.DrawString(string.Concat(new object[]
					{
						"Form:",
						GameForm.ModeForm,
						" FX:",
						GameForm.FormX,
						" FY",
						GameForm.FormY,
						" SX:",
						GameForm.StatusX,
						" SY:",
						GameForm.StatusY,
						" P:",
						GameForm.FormPageNow
					}), 1f, -24f);
					g.DrawString(GameForm.DebugMSMode + string.Empty, 209f, -24f, 4);
					g.DrawString(GameForm.DebugZenkaiMS + "ms", 239f, -24f, 4);
					// Same 2-cell edge margin as above guards the three map arrays. Inside it,
					// this prints the cell's index, data and height, plus the pointer position in
					// pixels and in cells.
					if (GameForm.PointX >= 2 && GameForm.PointY >= 2 && GameForm.PointX < GameForm.MapMaxX - 2 && GameForm.PointY < GameForm.MapMaxY - 2)
					{
						g.SetColor(30, 30, 30);
						g.DrawString(string.Concat(new object[]
						{
							"MapIndex:",
							GameForm.MapIndex[GameForm.PointX][GameForm.PointY],
							" Dat:",
							GameForm.MapData[GameForm.PointX][GameForm.PointY],
							" Taka:",
							GameForm.MapTakasa[GameForm.PointX][GameForm.PointY]
						}), 1f, -12f);
						g.DrawString(string.Concat(new object[]
						{
							GameForm.PointerX,
							",",
							GameForm.PointerY,
							" ",
							GameForm.PointX,
							",",
							GameForm.PointY
						}), 239f, -12f, 4);
					}
					// In the figure viewer (ModeForm 98) the lower band shows the debug body and
					// fish offsets.
					if (GameForm.ModeForm == 98)
					{
						g.DrawString("x=" + GameForm.DebugBodyX + " y=" + GameForm.DebugBodyY, 0f, 240f);
						g.DrawString("x=" + GameForm.DebugFishX + " y=" + GameForm.DebugFishY, 120f, 240f);
					}
				}
				else if (GameForm.DebugMode[2] == 2)
				{
					// Alternate readout for debug mode 2: pointer info timers at the top, and the
					// system resident's face and body beside resident 0's.
					g.SetColor(30, 30, 30);
					g.DrawString(string.Concat(new object[]
					{
						GameForm.PointerInfoOut,
						" ",
						GameForm.PointerInfoTime,
						" ",
						GameForm.PointerTime
					}), 240f, -12f);
					g.SetColor(30, 30, 30);
					g.DrawString(string.Concat(new object[]
					{
						"SysZyumin=",
						GameForm.SysZyuminFace,
						" ",
						GameForm.SysZyuminBody,
						" ZyuminFace[0]=",
						GameForm.ZyuminFace[0],
						" ",
						GameForm.ZyuminBody[0]
					}), 1f, (float)(GameForm.DisplayY + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
				}
				g.SetClip(0f, 0f, GameForm.DisplayX, GameForm.DisplayY);
			}
			if (GameForm.ModeForm == 95)
			{
				// Balance table: StatusX picks how many years back to show. Rows are shop, park,
				// plant and event, and the columns are the four research kinds. The window title
				// shows StatusX + 1 out of the number of recorded years.
				GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, "ﾊﾞﾗﾝｽﾁｪｯｸ " + (GameForm.StatusX + 1) + "/" + GameForm.BalanceKenkyuPlus.Length);
				GameForm.DrawBox(g, 17, 85, 219, 195);
				g.SetColor(60, 100, 200);
				g.DrawString(string.Empty + GameForm.StatusX + "年前", 120f, 70f);
				g.DrawString("研究ﾎﾟｲﾝﾄ", 30f, 94f);
				g.DrawString("合計", 30f, 198f);
				g.DrawString("お店", 30f, 110f);
				g.DrawString("公園", 30f, 126f);
				g.DrawString("植物", 30f, 142f);
				g.DrawString("ｲﾍﾞﾝﾄ", 30f, 158f);
				for (int i = 0; i < 4; i++)
				{
					// Column x = 114 + i * 30, so the four columns sit at 114, 144, 174 and 204.
					g.DrawString(GameForm.KenkyuName[i], (float)(114 + i * 6 * 5), 94f, 4);
					g.DrawString(string.Concat(new object[]
					{
						GameForm.BalanceKenkyuPlus[GameForm.StatusX][0][i],
						string.Empty
					}), (float)(114 + i * 6 * 5), 110f, 4);
					g.DrawString(string.Concat(new object[]
					{
						GameForm.BalanceKenkyuPlus[GameForm.StatusX][1][i],
						string.Empty
					}), (float)(114 + i * 6 * 5), 126f, 4);
					g.DrawString(string.Concat(new object[]
					{
						GameForm.BalanceKenkyuPlus[GameForm.StatusX][2][i],
						string.Empty
					}), (float)(114 + i * 6 * 5), 142f, 4);
					g.DrawString(string.Concat(new object[]
					{
						GameForm.BalanceKenkyuPlus[GameForm.StatusX][3][i],
						string.Empty
					}), (float)(114 + i * 6 * 5), 158f, 4);
					value = 0;
					temp = 0;
					// The total sums every category row. It takes the row count from year 0's
					// entry and applies it to the selected year, so every year must hold the same
					// number of rows.
					while (temp < GameForm.BalanceKenkyuPlus[0].Length)
					{
						value += GameForm.BalanceKenkyuPlus[GameForm.StatusX][temp][i];
						temp++;
					}
					g.DrawString(string.Empty + value, (float)(114 + i * 6 * 5), 198f, 4);
				}
			}
			if (GameForm.ModeForm == 96)
			{
				// Building viewer. StatusX indexes List to pick the building, and FormY is the
				// level being previewed. The real level is saved in value and overwritten so that
				// the drawing helpers below see the preview level. It is restored at the end of
				// this block, and that restore must stay after every use.
				GameForm.KentikuIndex = GameForm.List[GameForm.StatusX];
				value = GameForm.KentikuLevel[GameForm.KentikuIndex];
				GameForm.KentikuLevel[GameForm.KentikuIndex] = (sbyte) GameForm.FormY;
				GameForm.DrawWindow(g, 220, 204, TYPE_TEST2, "建物の確認 " + (GameForm.StatusX + 1) + "/" + GameForm.ListMax);
				GameForm.DrawBox(g, 17, 85, 219, 195);
				// The two arrow sprites bob sideways by 0 to 2 pixels, stepping every 6 ticks of
				// KeyAnimeT.
				g.DrawImage(GameForm.imgInterface[0], 24 - GameForm.KeyAnimeT / 6 % 3, 48f, 0, 89, 8, TYPE_SAVE_MENU);
				g.DrawImage(GameForm.imgInterface[0], 216 + GameForm.KeyAnimeT / 6 % 3 - 8, 48f, 8, 89, 8, TYPE_SAVE_MENU);
				GameForm.DrawScrollBarY(g, 220, 86, 108, 1, GameForm.FormY, 5);
				g.SetColor(30, 30, 30);
				// The name is shown with level FormY + 1, because levels are zero-based.
				g.DrawString(MyFormBase.LT(GameForm.KentikuName[(int)GameForm.List[GameForm.StatusX]]) + MyFormBase.LT("Lv.<0>", (long)(GameForm.FormY + 1)), 26f, 70f);
				g.SetColor(30, 30, 30);
				g.DrawString(string.Concat(new object[]
				{
					"Point=",
					GameForm.KentikuPoint[GameForm.KentikuIndex],
					" Index=",
					GameForm.KentikuIndex
				}), 30f, 198f);
				// Buildings with KentikuMode 5 get the seasonal layout: season, land-value and
				// popularity effects, and research icons. All other modes get the product-price
				// layout.
				if (GameForm.KentikuMode[GameForm.KentikuIndex] == 5)
				{
					g.SetColor(60, 100, 200);
					g.DrawString("季節", 120f, 70f);
					GameForm.DrawBillSample(g, 30, 160, GameForm.KentikuIndex);
					g.SetColor(30, 30, 30);
					// SeasonName is indexed only for values below 4. A larger value shows no
					// season name.
					if (GameForm.KentikuSeikaku[GameForm.KentikuIndex][0][0] < 4)
					{
						g.DrawString(GameForm.SeasonName[(int)GameForm.KentikuSeikaku[GameForm.KentikuIndex][0][0]], 204f, 70f, 4);
					}
					g.DrawString("周囲への影響", 30f, 94f);
					g.DrawString("地価", 30f, 112f);
					g.DrawString("人気", 30f, 130f);
					g.DrawString(GameForm.KentikuHanbai[GameForm.KentikuIndex][0] + string.Empty, 60f, 112f);
					g.DrawString(GameForm.KentikuSeikaku[GameForm.KentikuIndex][2][0] + string.Empty, 60f, 130f);
					g.DrawString("近くを通ると", 120f, 94f);
					for (int i = 0; i < 4; i++)
					{
						// Each research kind i draws as many icons as its count. Icon j sits at x
						// = 122 + TITLE_HEIGHT * j, and the sprite is cut at source x = i *
						// TITLE_HEIGHT, so each row uses its own icon.
						temp = GameForm.KentikuKenkyu[GameForm.KentikuIndex][i][0];
						for (int j = 0; j < temp; j++)
						{
							g.DrawImage(GameForm.imgDataIcon, (float)(122 + TITLE_HEIGHT * j), (float)(96 + 18 * (i + 1) - TITLE_HEIGHT), 0 + i * TITLE_HEIGHT, TITLE_HEIGHT, TITLE_HEIGHT, TITLE_HEIGHT);
						}
					}
				}
				else
				{
					g.SetColor(60, 100, 200);
					g.DrawString("商品", 120f, 70f);
					g.SetColor(30, 30, 30);
					// The price range runs from the level-0 price to the price at value, which
					// still holds the building's real level rather than the previewed FormY.
					g.DrawString(MyFormBase.YEN("万", (long)GameForm.KentikuHanbai[GameForm.KentikuIndex][0]) + " - " + MyFormBase.YEN("万", (long)GameForm.KentikuHanbai[GameForm.KentikuIndex][value]), 204f, 70f, 4);
					g.DrawString("決定で追加", 210f, 198f, 4);
					g.SetColor(30, 30, 30);
					g.DrawString(string.Concat(new object[]
					{
						"維持 ",
						MyFormBase.YEN("万", (long)GameForm.KentikuIzihi[GameForm.KentikuIndex]),
						" 街に ",
						MyFormBase.LT("<0>社", (long)GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.KentikuIndex]])
					}), 210f, 176f, 4);
					// Visitor count needed for the next level-up, read at the current
					// KentikuLevel, which here is the previewed FormY.
					g.DrawString(MyFormBase.LT("<0>人", (long)GameForm.KentikuLvUpRaikyaku[GameForm.KentikuIndex][(int)GameForm.KentikuLevel[GameForm.KentikuIndex]]), 30f, 176f);
					for (int i = 0; i < 4; i++)
					{
						GameForm.DrawFukiParam(g, 32, 114 + 18 * i - TITLE_HEIGHT, i);
						// Parameters 0 to 3 are surrounding effects, each turned into a plus-mark
						// count by SubEikyoGraph. Parameters 4 to 7 give the icon counts for the
						// loop below.
						graph = GameForm.SubEikyoGraph(GameForm.SubKentikuPara(GameForm.KentikuIndex, i));
						GameForm.DrawPlus(g, 72, 118 + 18 * i - TITLE_HEIGHT, graph);
					}
					for (int i = 0; i < 4; i++)
					{
						iconCount = GameForm.SubKentikuPara(GameForm.KentikuIndex, 4 + i);
						for (int j = 0; j < iconCount; j++)
						{
							g.DrawImage(GameForm.imgDataIcon, (float)(122 + TITLE_HEIGHT * j), (float)(96 + 18 * (i + 1) - TITLE_HEIGHT), 0 + i * TITLE_HEIGHT, TITLE_HEIGHT, TITLE_HEIGHT, TITLE_HEIGHT);
						}
					}
					g.SetColor(30, 30, 30);
					// Compatibility is shown only for values up to 6. Its sprite source is x = 1 +
					// 15 * value, so value 3 is cut at x = 46.
					if (GameForm.KentikuAisyo[GameForm.KentikuIndex] <= 6)
					{
						g.DrawString(GameForm.AisyoName[(int)GameForm.KentikuAisyo[GameForm.KentikuIndex]], 51f, 214f);
						g.DrawImage(GameForm.imgMain, 28f, 212f, 1 + 15 * GameForm.KentikuAisyo[GameForm.KentikuIndex], 84, 15, 15);
					}
				}
				// Restores the level saved at the start of the block. Without this, the preview
				// level would stay on the building after the frame.
				GameForm.KentikuLevel[GameForm.KentikuIndex] = (sbyte) value;
			}
			if (GameForm.ModeForm == 97)
			{
				// Resident viewer. The walk frame comes from WalkAnime and advances every 6 ticks
				// through 4 entries. FormTime2 is advanced here on every draw and wraps after 80
				// back to 0. Half of it, capped at TYPE_TEST, slides the figure left by value and
				// down by value / 2 pixels, then the cycle restarts.
				temp = GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4];
				GameForm.FormTime2++;
				if (GameForm.FormTime2 > 80)
				{
					GameForm.FormTime2 = 0;
				}
				value = GameForm.FormTime2 / 2;
				if (value > TYPE_TEST)
				{
					value = TYPE_TEST;
				}
				GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, "住民の確認 " + (GameForm.StatusX + 1) + "/" + GameForm.ListMax);
				GameForm.DrawBox(g, 17, 85, 219, 195);
				g.DrawImage(GameForm.imgInterface[0], 24 - GameForm.KeyAnimeT / 6 % 3, 48f, 0, 89, 8, TYPE_SAVE_MENU);
				g.DrawImage(GameForm.imgInterface[0], 216 + GameForm.KeyAnimeT / 6 % 3 - 8, 48f, 8, 89, 8, TYPE_SAVE_MENU);
				// Kinds 2 and 3 are drawn with the fixed bodies 26 and 44 instead of the
				// resident's own body index. All other kinds use their stored body.
				if (GameForm.ZyuminSeibetu[GameForm.List[GameForm.StatusX]] == 2)
				{
					GameForm.DrawHuman(g, 36 - value + TYPE_SAVE_MENU, 117 + value / 2 + TYPE_SAVE_MENU, (int)GameForm.ZyuminFace[GameForm.List[GameForm.StatusX]], 26, 6 + temp);
				}
				else if (GameForm.ZyuminSeibetu[GameForm.List[GameForm.StatusX]] == 3)
				{
					GameForm.DrawHuman(g, 36 - value + TYPE_SAVE_MENU, 117 + value / 2 + TYPE_SAVE_MENU, (int)GameForm.ZyuminFace[GameForm.List[GameForm.StatusX]], 44, 6 + temp);
				}
				else
				{
					GameForm.DrawHuman(g, 36 - value + TYPE_SAVE_MENU, 117 + value / 2 + TYPE_SAVE_MENU, (int)GameForm.ZyuminFace[GameForm.List[GameForm.StatusX]], (int)GameForm.ZyuminBody[GameForm.List[GameForm.StatusX]], 6 + temp);
				}
				g.SetColor(30, 30, 30);
				g.DrawString("No." + GameForm.List[GameForm.StatusX], 30f, 70f);
				g.DrawString(GameForm.ZyuminName[GameForm.List[GameForm.StatusX]], 210f, 70f, 4);
				// Kind 0 to 3 picks a label, and any other kind falls through to the last label.
				if (GameForm.ZyuminSeibetu[GameForm.List[GameForm.StatusX]] == 0)
				{
					g.DrawString("男", 30f, 96f);
				}
				else if (GameForm.ZyuminSeibetu[GameForm.List[GameForm.StatusX]] == 1)
				{
					g.DrawString("女", 30f, 96f);
				}
				else if (GameForm.ZyuminSeibetu[GameForm.List[GameForm.StatusX]] == 2)
				{
					g.DrawString("男の子", 30f, 96f);
				}
				else if (GameForm.ZyuminSeibetu[GameForm.List[GameForm.StatusX]] == 3)
				{
					g.DrawString("女の子", 30f, 96f);
				}
				else
				{
					g.DrawString("特殊？", 30f, 96f);
				}
				g.DrawString("顔 " + GameForm.ZyuminFace[GameForm.List[GameForm.StatusX]], 80f, 96f);
				g.DrawString("体 " + GameForm.ZyuminBody[GameForm.List[GameForm.StatusX]], 122f, 96f);
				g.DrawString("移動 " + GameForm.ZyuminWalkLong[GameForm.List[GameForm.StatusX]], 164f, 96f);
				g.SetColor(60, 100, 200);
				g.DrawString("  IQ", 148f, 116f);
				g.DrawString("勤勉", 148f, 132f);
				g.DrawString("魅力", 148f, 148f);
				g.DrawString("才能", 148f, 164f);
				g.DrawString("決定で空き家に移住", 28f, 164f);
				for (int i = 0; i < 4; i++)
				{
					g.SetColor(30, 30, 30);
					// The four base stats are right-anchored at x = 200. Row y = 74 + TITLE_HEIGHT
					// * (2 + i) + 10, because the two TYPE_SAVE_MENU terms cancel.
					g.DrawString(string.Empty + GameForm.ZyuminParaMoto[GameForm.List[GameForm.StatusX]][i], 200f, (float)(74 + TITLE_HEIGHT * (2 + i) + 6 + 4 + TYPE_SAVE_MENU - TYPE_SAVE_MENU), 4);
				}
				g.DrawString("[1,2]顔ﾁｪﾝｼﾞ [4,5]体ﾁｪﾝｼﾞ", 28f, 198f);
			}
			// Figure viewer. DebugScrollBar selects a page (0 to 6 are drawn), and every figure
			// uses the chosen face, body and aura.
			if (GameForm.ModeForm == 98)
			{
				GameForm.DrawWindow(g, 236, 232, 0, "ﾃﾞﾊﾞｯｸﾞ 人の絵の確認");
				GameForm.DrawBox(g, 8, 28, 232, 228);
				GameForm.DrawScrollBarY(g, 232, 33, 192, 1, GameForm.DebugScrollBar, 8);
				if (GameForm.DebugScrollBar == 0)
				{
					for (int i = 0; i < TYPE_SAVE_MENU; i++)
					{
						// Poses 0 up to TYPE_SAVE_MENU are laid out three per row. For example,
						// pose 4 goes to column 1 (x = 2 * TITLE_HEIGHT) and row 1 (y = 69).
						GameForm.DrawHuman(g, TITLE_HEIGHT + TITLE_HEIGHT * (i % 3), 40 + 29 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, i, GameForm.DebugHumanFire, 0);
					}

					GameForm.DrawHuman(g, 84, 40, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, TITLE_HEIGHT, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 84, 69, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 17, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 84, 98, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 18, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 84, 127, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 19, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 100, 40, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 20, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 100, 69, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 21, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 100, 98, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 22, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 100, 127, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 23, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 116, 40, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 24, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 116, 69, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 25, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 116, 98, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 26, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 116, 127, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 27, GameForm.DebugHumanFire, 0);
					// temp and value are reused as the settings panel origin (180, 134). Rows are
					// 14 pixels apart, and the highlighted row is DebugStatusY. Its arrows bob 0
					// to 2 pixels, stepping every 5 ticks.
					temp = 180;
					value = 134;
					g.SetColor(255, 177, 159);
					g.FillRect((float)(temp - 2), (float)(value + GameForm.DebugStatusY * 14), 40f, 14f);
					g.DrawImage(GameForm.imgInterface[0], (float)(temp - 4 - 7 - GameForm.KeyAnimeT / 5 % 3), (float)(value + GameForm.DebugStatusY * 14), 0, 89, 8, TYPE_SAVE_MENU);
					g.DrawImage(GameForm.imgInterface[0], (float)(temp + 36 + 4 + GameForm.KeyAnimeT / 5 % 3), (float)(value + GameForm.DebugStatusY * 14), 8, 89, 8, TYPE_SAVE_MENU);
					g.SetColor(0, 0, 0);
					g.DrawString("顔 " + GameForm.DebugFaceIndex, (float)temp, (float)(value + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
					g.DrawString("体 " + GameForm.DebugBodyIndex, (float)temp, (float)(value + 14 + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
					if (GameForm.DebugHumanFire == 0)
					{
						g.DrawString("ｵｰﾗ ﾅｼ ", (float)temp, (float)(value + 28 + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
					}
					else
					{
						g.DrawString("ｵｰﾗ " + GameForm.DebugHumanFire, (float)temp, (float)(value + 28 + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
					}
					g.DrawString("向き " + GameForm.DebugHumanDirec, (float)temp, (float)(value + 42 + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
					g.DrawString("体", 16f, 202f);
					// Body gender 0 to 2 and body kind 0 to 1 each get a label. Other values leave
					// their slot blank.
					if (GameForm.BodySeibetu[GameForm.DebugBodyIndex] == 0)
					{
						g.DrawString("男", 28f, 202f);
					}
					else if (GameForm.BodySeibetu[GameForm.DebugBodyIndex] == 1)
					{
						g.DrawString("女", 28f, 202f);
					}
					else if (GameForm.BodySeibetu[GameForm.DebugBodyIndex] == 2)
					{
						g.DrawString("特殊", 28f, 202f);
					}
					if (GameForm.BodySyurui[GameForm.DebugBodyIndex] == 0)
					{
						g.DrawString("住民", 60f, 202f);
					}
					else if (GameForm.BodySyurui[GameForm.DebugBodyIndex] == 1)
					{
						g.DrawString("特殊", 60f, 202f);
					}
					if (GameForm.DebugVisNumber == 0)
					{
						g.DrawString("数字ｵﾌ", (float)temp, (float)(value + 56 + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
					}
					else
					{
						g.DrawString("数字ON", (float)temp, (float)(value + 56 + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
					}
					if (GameForm.DebugHumanAlpha == 0)
					{
						g.DrawString("ｱﾙﾌｧｵﾌ", (float)temp, (float)(value + 70 + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
					}
					else
					{
						g.DrawString("ｱﾙﾌｧON", (float)temp, (float)(value + 70 + TYPE_SAVE_MENU - TYPE_SAVE_MENU));
					}
				}
				else if (GameForm.DebugScrollBar == 1)
				{
					for (int i = 0; i < TYPE_SAVE_MENU; i++)
					{
						// Page 1 shows poses 100 onward and 120 onward in two 3-column grids with
						// 28 by 36 cells.
						GameForm.DrawHuman(g, TITLE_HEIGHT + 28 * (i % 3), 40 + 36 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 100 + i, GameForm.DebugHumanFire, 0);
					}
					for (int i = 0; i < TYPE_SAVE_MENU; i++)
					{
						GameForm.DrawHuman(g, 98 + 28 * (i % 3), 40 + 36 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 120 + i, GameForm.DebugHumanFire, 0);
					}
					// These four figures flip between two adjacent poses every 7 ticks. For
					// example, KeyAnimeT = 14 gives 14 / 7 % 2 = 0, so pose 121.
					GameForm.DrawHuman(g, 182, 40, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 121 + GameForm.KeyAnimeT / 7 % 2, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 182, 76, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 124 + GameForm.KeyAnimeT / 7 % 2, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 182, 112, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 127 + GameForm.KeyAnimeT / 7 % 2, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 182, 148, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 130 + GameForm.KeyAnimeT / 7 % 2, GameForm.DebugHumanFire, 0);
					// During the first 15 ticks of every 30, a base pose is drawn over each
					// animated figure at the same spot. It appears and disappears as a blink, and
					// it is drawn after the figure so it lands on top.
					if (GameForm.KeyAnimeT / 15 % 2 == 0)
					{
						GameForm.DrawHuman(g, 182, 40, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 0, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 182, 76, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 3, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 182, 112, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 6, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 182, 148, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 9, GameForm.DebugHumanFire, 0);
					}
					for (int i = 0; i < 4; i++)
					{
						GameForm.DrawHuman(g, 26 + 32 * i, 190, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 140 + i, GameForm.DebugHumanFire, 0);
						if (GameForm.KeyAnimeT / 15 % 2 == 0)
						{
							GameForm.DrawHuman(g, 26 + 32 * i, 190, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, i * 3, GameForm.DebugHumanFire, 0);
						}
					}
					// This figure cycles poses 140 to 143, one step every 15 ticks.
					GameForm.DrawHuman(g, 154, 190, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 140 + GameForm.KeyAnimeT / 15 % 4, GameForm.DebugHumanFire, 0);
					for (int i = 0; i < 4; i++)
					{
						GameForm.DrawHuman(g, 210, 40 + 36 * i, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 214 + i, GameForm.DebugHumanFire, 0);
					}
				}
				else if (GameForm.DebugScrollBar == 2)
				{
					GameForm.DrawHuman(g, TITLE_HEIGHT, 164, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 90, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, TITLE_HEIGHT, 180, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 91, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 56, 180, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 92, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 96, 180, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 93, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 136, 180, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 94, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 176, 180, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 91 + GameForm.KeyAnimeT / 7 % 4, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, TITLE_HEIGHT, 210, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 95, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 56, 210, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 96, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 96, 210, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 97, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 136, 210, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 98, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 176, 210, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 95 + GameForm.KeyAnimeT / 7 % 4, GameForm.DebugHumanFire, 0);
					for (int i = 1; i < 6; i++)
					{
						// Reaction effects in six variants, three on the left and three on the
						// right, for strengths 1 to 5. Row y = 210 - 29 * (1 + i), so strength 1
						// sits at 152 and strength 5 at 36.
						GameForm.DrawYorokobi(g, TITLE_HEIGHT, 210 - 29 * (1 + i), 0, i, GameForm.KeyAnimeT);
						GameForm.DrawYorokobi(g, 36, 210 - 29 * (1 + i), 2, i, GameForm.KeyAnimeT);
						GameForm.DrawYorokobi(g, 56, 210 - 29 * (1 + i), 4, i, GameForm.KeyAnimeT);
						GameForm.DrawYorokobi(g, 204, 210 - 29 * (1 + i), 1, i, GameForm.KeyAnimeT);
						GameForm.DrawYorokobi(g, 184, 210 - 29 * (1 + i), 3, i, GameForm.KeyAnimeT);
						GameForm.DrawYorokobi(g, 164, 210 - 29 * (1 + i), 5, i, GameForm.KeyAnimeT);
					}
				}
				else if (GameForm.DebugScrollBar == 3)
				{
					for (int i = 0; i < TITLE_HEIGHT; i++)
					{
						GameForm.DrawHuman(g, 30 + 40 * (i % 4), 60 + 46 * (i / 4), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 160 + i, GameForm.DebugHumanFire, 0);
						if (GameForm.KeyAnimeT / 15 % 2 == 0)
						{
							GameForm.DrawHuman(g, 30 + 40 * (i % 4), 60 + 46 * (i / 4), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 0 + i / 4 * 3, GameForm.DebugHumanFire, 0);
						}
					}
					g.DrawImage(GameForm.imgMain, 188f, 81f, 144, 0, 19, 5);
					// The pose combines a 2-frame flicker (every 2 ticks) with a 4-step group
					// (every 25 ticks, 4 poses apart). For example, KeyAnimeT = 53 gives 162 + 0 +
					// 2 * 4 = 170.
					GameForm.DrawHuman(g, 190, 60, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 162 + GameForm.KeyAnimeT / 2 % 2 + GameForm.KeyAnimeT / 25 % 4 * 4, GameForm.DebugHumanFire, 0);
				}
				else if (GameForm.DebugScrollBar == 4)
				{
					GameForm.DrawHuman(g, 20, 60, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 250, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 56, 60, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 251, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 92, 60, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 252, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 128, 60, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 253, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 164, 60, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 254, GameForm.DebugHumanFire, 0);
					GameForm.DrawHuman(g, 200, 60, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 255, GameForm.DebugHumanFire, 0);
					// A 23-step sequence of offsets into poses 250 to 255, advancing every 6
					// ticks. For example, KeyAnimeT = 24 gives 24 / 6 % 23 = 4, so offset 2 and
					// pose 252.
					int[] array = new int[]
					{
						0,
						0,
						0,
						1,
						2,
						1,
						2,
						1,
						2,
						1,
						2,
						3,
						4,
						3,
						4,
						3,
						4,
						3,
						4,
						3,
						5,
						5,
						5
					};
					// The sequence loops through its 23 steps, so one full pass takes 138 ticks.
					GameForm.DrawHuman(g, 200, 120, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 250 + array[GameForm.KeyAnimeT / 6 % array.Length], GameForm.DebugHumanFire, 0);
					if (GameForm.KeyAnimeT / 15 % 2 == 0)
					{
						GameForm.DrawHuman(g, 200, 120, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 6, GameForm.DebugHumanFire, 0);
					}
					GameForm.DrawHuman(g, 200, 180, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 256 + GameForm.KeyAnimeT / 6 % 2, GameForm.DebugHumanFire, 0);
					for (int i = 0; i < 4; i++)
					{
						GameForm.DrawHuman(g, 30 + 40 * (i % 4), 100 + 46 * (i / 4), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 190 + i, GameForm.DebugHumanFire, 0);
						if (GameForm.KeyAnimeT / 15 % 2 == 0)
						{
							GameForm.DrawHuman(g, 30 + 40 * (i % 4), 100 + 46 * (i / 4), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 0 + i * 3, GameForm.DebugHumanFire, 0);
						}
					}
					for (int i = 0; i < 4; i++)
					{
						GameForm.DrawHuman(g, 30 + 40 * (i % 4), 180 + 46 * (i / 4), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 204 + i, GameForm.DebugHumanFire, 0);
						if (GameForm.KeyAnimeT / 15 % 2 == 0)
						{
							GameForm.DrawHuman(g, 30 + 40 * (i % 4), 180 + 46 * (i / 4), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 0 + i * 3, GameForm.DebugHumanFire, 0);
						}
					}
				}
				else if (GameForm.DebugScrollBar == 5)
				{
					for (int i = 0; i < TYPE_SAVE_MENU; i++)
					{
						// Poses 220 onward in a 3-column grid with 40 by 46 cells. Each is
						// overlaid on the blink phase.
						GameForm.DrawHuman(g, 30 + 40 * (i % 3), 40 + 46 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 220 + i, GameForm.DebugHumanFire, 0);
						if (GameForm.KeyAnimeT / 15 % 2 == 0)
						{
							GameForm.DrawHuman(g, 30 + 40 * (i % 3), 40 + 46 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 0 + i / 4 * 3, GameForm.DebugHumanFire, 0);
						}
					}
					for (int i = 0; i < 4; i++)
					{
						// Two columns of four poses each (240 to 243 and 244 to 247). Only the
						// right column gets the blink overlay.
						GameForm.DrawHuman(g, 150, 40 + 46 * i, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 240 + i, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 190, 40 + 46 * i, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 244 + i, GameForm.DebugHumanFire, 0);
						if (GameForm.KeyAnimeT / 15 % 2 == 0)
						{
							GameForm.DrawHuman(g, 190, 40 + 46 * i, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 0 + i / 4 * 3, GameForm.DebugHumanFire, 0);
						}
					}
				}
				else if (GameForm.DebugScrollBar == 6)
				{
					for (int i = 0; i < TYPE_SAVE_MENU; i++)
					{
						GameForm.DrawHuman(g, TITLE_HEIGHT + 28 * (i % 3), 40 + 36 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 260 + i, GameForm.DebugHumanFire, 0);
					}
					for (int i = 0; i < 3; i++)
					{
						// Poses 280 to 282 and 283 to 285 in two rows of three. Both rows get pose
						// 3 drawn over them during the blink phase.
						GameForm.DrawHuman(g, 120 + 30 * i, 50, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 280 + i, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 120 + 30 * i, 120, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 283 + i, GameForm.DebugHumanFire, 0);
						if (GameForm.KeyAnimeT / 15 % 2 == 0)
						{
							GameForm.DrawHuman(g, 120 + 30 * i, 50, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 3, GameForm.DebugHumanFire, 0);
							GameForm.DrawHuman(g, 120 + 30 * i, 120, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 3, GameForm.DebugHumanFire, 0);
						}
					}
				}
			}
		}

		#endregion
	}
}
