/*
 * Draws one frame of the game view into g, in layers. It fills the view with a solid color, then
 * draws the isometric tile cells with MapIndex 2 around the camera. Next it re-sorts the shared
 * ObjecUpDown order by screen depth and draws each visible object by its ObjecSyurui kind:
 * characters with pets and mounts, buildings, construction sites, fences and birds. Then come an
 * optional translucent second pass of characters, the pointer highlights, and finally _draw2.
 * Every screen position is a world position offset by -CameraX/-CameraY. DebugCode marks each
 * stage, any Exception inside the drawing is caught, and the clips are always cleared before
 * returning true.
 */
using System;
using bririlin;
using bririlin.unity.ui;
using bririlin.common.cfg;
using bririlin.unity;
using bririlin.unity.graphics;

namespace form
{
	public partial class GameForm:MyFormBase
	{
        /// <summary>
        /// Called once per frame with the target Graphics and the Offscreen that holds static
        /// content. It ends by returning true even when an exception was caught, so callers cannot
        /// tell from the result whether the frame was fully drawn.
        /// </summary>
        public bool RenderGameScreen(Graphics g, Offscreen offscreen)
        {
            // The clip uses VIEW_W/VIEW_H as they stand on entry. They are only refreshed from
            // GetGameWidth/GetGameHeight further down, so this clip reflects the size stored by
            // the previous call. Seb gets the same rectangle, and both are cleared together at the
            // end.
            g.SetClip(0, 0, VIEW_W, VIEW_H);	// クリップ
            Seb.SetClip(0, 0, VIEW_W, VIEW_H);

            // DisplayX/DisplayY are the culling bounds used by every visibility test below: tiles,
            // objects and the second pass.
            DisplayX = this.GetGameWidth ();
            DisplayY = this.GetGameHeight ();
			try {
				int TmpKX;
				int TmpKY;
				int X0;
				int Y0;
				int MX;
				int TX;
				int TY;
				int TX0;
				int TY0;
				int TXP;
				int TYP;
				int TW;
				int TM;
				int TIx;
				int TWW;
				int TWH;
				int HW;

				int i = 0;
				int j = 0;
				int k = 0;
				
				// On the first draw only, CameraZenkaiX/Y are seeded with -500. They are
				// overwritten with the real camera once the tile pass finishes, so afterwards they
				// always hold the camera of the last drawn frame.
				if (MapDrawFlag == 0) {
					MapDrawFlag = 1;
					CameraZenkaiX = -500;
					CameraZenkaiY = -500;
				}
				
				// X0 takes the height and Y0 the width. X0 sizes the row loop and Y0 the column
				// loop. Example: height 480 gives rows i from -1 up to (480/30+13)*2 = 58, and
				// width 800 gives columns j from 0 up to (800/60+2)*2+3 = 33.
				X0 = DisplayY;
				Y0 = DisplayX;
				TW = 0;
				MX = 0;
                // The statics are rebuilt only when resetOffscreen_ is set. Their transform is
                // still updated every frame, so static content scrolls with the camera even when
                // it is not re-rendered.
                if (resetOffscreen_) {
                    offscreen.RenderStatics();
                }
                offscreen.SetStaticsTransform(-CameraX, -CameraY, -10000, 1, 1);
                MeshManager mm = g.GetMeshManager();
                // The depth layer is 0 for the background fill and switches to 2 before the tile
                // loop, so the tiles sit in a different MeshManager layer from the fill.
                mm.SetDepth(0, false);
                mm.SetDepthLayer(0);
				// Viewに合わせて設定する
				VIEW_W = GetGameWidth ();
				VIEW_H = GetGameHeight ();
				// The whole view is painted with one fixed RGB color before anything else. Any
				// area where no tile or object draws shows this color.
				g.SetColor (106, 221, 246);
				g.FillRect (0, 0, VIEW_W, VIEW_H);
                mm.SetDepthLayer(2);
				// The loops walk the screen in isometric order. Each step of i moves one 15-pixel
				// screen row down, and each step of j moves one 60-pixel column. The cell under
				// each step is computed from the camera position.
				for(i = TW - 1; i < (TW + (X0 / 30 + 13) * 2); i += 1)
				{
					for(j = MX; j < (MX + (Y0 / 60 + 2) * 2 + 3); j += 1)
					{
						// Both indices share A = MapMaxX - (CameraX + MapMaxX*60)/60; the
						// constants reduce TmpKY to CameraY/30 - A + j + i/2. Adding MapMaxX*60
						// before dividing and removing MapMaxX afterwards keeps the dividend
						// non-negative for CameraX above -MapMaxX*60, so the division rounds down.
						// Example: CameraX -30, MapMaxX 100 gives 5970/60 = 99 and A = 1, where
						// -30/60 would give 0.
						TmpKY = CameraY / 30 + (-(MapMaxX - (CameraX + MapMaxX * 60) / 60) + 4) - 5 + 2 + j + i / 2 - 1;
						// TmpKX = CameraY/30 + A - j + i/2 + i%2. The sum TmpKY+TmpKX grows by one
						// per i step, which is one screen row. The difference TmpKY-TmpKX grows by
						// two per j step, which is one 60-pixel column. Example with A = 0 and
						// CameraY = 0: i=1, j=0 gives the cell (0, 1).
						TmpKX = CameraY / 30 + (MapMaxX - (CameraX + MapMaxX * 60) / 60) - 2 + 2 - j + i / 2 + i % 2;
						// Cells within two of any map edge are skipped. This margin keeps every
						// neighbor lookup at ±1 below inside the arrays.
						if(TmpKY < 2 || TmpKX < 2 || TmpKY >= MapMaxX - 2 || TmpKX >= MapMaxY - 2)
						{
						}
						else
						{
							// Cell-to-screen projection: x = (KY-KX)*30 and y = (KY+KX)*15, minus
							// the camera. Example: cell (4, 2) with the camera at 0 lands at (60,
							// 90).
							TX = -CameraX + TmpKY * 30 - TmpKX * 30;
							TY = -CameraY + TmpKY * 15 + TmpKX * 15;
							// The cell is drawn when either its x range or its raised y range
							// meets the display. Each step of MapTakasa/20 lifts the cell by 15
							// pixels.
							if(TX > -60 && TX < DisplayX || TY - MapTakasa[TmpKY][TmpKX] / 20 * 15 > -29 && TY - MapTakasa[TmpKY][TmpKX] / 20 * 15 < 30 + DisplayY)
							{
								// Of the cells in range, only those with MapIndex 2 are drawn in
								// this pass. All others are left as background.
								if(TmpKY >= 2 && TmpKX >= 2 && TmpKY < MapMaxX - 2 && TmpKX < MapMaxY - 2 && MapIndex[TmpKY][TmpKX] == 2)
								{
									// TM alternates every 15 ticks of KeyAnimeMain: ticks 0–14
									// give 1 and ticks 15–29 give 0. It selects the animation
									// frame, through source offsets 60*TM for the base and 87*TM
									// for the edges.
									TM = 0;
									if(KeyAnimeMain / 15 % 2 == 0)
									{
										TM = 1;
									}
									// A MapTakasa%20 of 0 takes the flat path: a base tile plus
									// edge pieces chosen from the four neighbors. Any other
									// remainder takes the slope path at the else branch.
									if(MapTakasa[TmpKY][TmpKX] % 20 == 0)
									{
										g.DrawImage(imgRoad[1], TX, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15, 60 * TM, 0, 60, 29);
										// Upper-left edge along the KY-1 neighbor. Nothing is
										// drawn if that neighbor is also MapIndex 2. Source row 69
										// is used when the neighbor is MapIndex 1 with MapData/20
										// equal to 5, and row 0 or 87 otherwise. The width is 34,
										// 38 or 30, depending on the KX-1 and diagonal neighbors,
										// and every piece is left-aligned at TX.
										if(MapIndex[TmpKY - 1][TmpKX] == 2)
										{
										}
										else if(MapIndex[TmpKY - 1][TmpKX] == 1 && MapData[TmpKY - 1][TmpKX] / 20 == 5)
										{
											if(MapIndex[TmpKY][TmpKX - 1] == 2)
											{
												if(MapIndex[TmpKY - 1][TmpKX - 1] == 2)
												{
													g.DrawImage(imgRoad[1], TX, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15, 120, 69, 34, 18);
												}
												else
												{
													g.DrawImage(imgRoad[1], TX, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15, 120, 69, 38, 18);
												}
											}
											else
											{
												g.DrawImage(imgRoad[1], TX, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15, 120, 69, 30, 18);
											}
										}
										else if(MapIndex[TmpKY][TmpKX - 1] == 2)
										{
											if(MapIndex[TmpKY - 1][TmpKX - 1] == 2)
											{
												g.DrawImage(imgRoad[1], TX, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15, 120, 0 + TM * 87, 34, 18);
											}
											else
											{
												g.DrawImage(imgRoad[1], TX, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15, 120, 0 + TM * 87, 38, 18);
											}
										}
										else
										{
											g.DrawImage(imgRoad[1], TX, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15, 120, 0 + TM * 87, 30, 18);
										}
										// Upper-right edge along the KX-1 neighbor, with the same
										// neighbor rules mirrored. The x offsets keep the right
										// end fixed: width 30 at TX+30, 34 at TX+26 and 38 at
										// TX+22 all end at TX+60. The matching source x values
										// 166, 162 and 158 all end at 196.
										if(MapIndex[TmpKY][TmpKX - 1] == 2)
										{
										}
										else if(MapIndex[TmpKY][TmpKX - 1] == 1 && MapData[TmpKY][TmpKX - 1] / 20 == 5)
										{
											if(MapIndex[TmpKY - 1][TmpKX] == 2)
											{
												if(MapIndex[TmpKY - 1][TmpKX - 1] == 2)
												{
													g.DrawImage(imgRoad[1], TX + 26 - 4 + 4, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15, 162, 69, 34, 18);
												}
												else
												{
													g.DrawImage(imgRoad[1], TX + 26 - 4, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15, 158, 69, 38, 18);
												}
											}
											else
											{
												g.DrawImage(imgRoad[1], TX + 26 - 4 + 8, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15, 166, 69, 30, 18);
											}
										}
										else if(MapIndex[TmpKY - 1][TmpKX] == 2)
										{
											if(MapIndex[TmpKY - 1][TmpKX - 1] == 2)
											{
												g.DrawImage(imgRoad[1], TX + 26 - 4 + 4, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15, 162, 0 + TM * 87, 34, 18);
											}
											else
											{
												g.DrawImage(imgRoad[1], TX + 26 - 4, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15, 158, 0 + TM * 87, 38, 18);
											}
										}
										else
										{
											g.DrawImage(imgRoad[1], TX + 26 - 4 + 8, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15, 166, 0 + TM * 87, 30, 18);
										}
										// Lower edges, 13 pixels below the top. The KY+1 side is
										// drawn at TX+28 and the KX+1 side at TX. Each piece is
										// skipped when its own neighbor is MapIndex 2 and
										// shortened by 2 pixels when the other side's neighbor is.
										if(MapIndex[TmpKY + 1][TmpKX] == 2)
										{
										}
										else if(MapIndex[TmpKY][TmpKX + 1] == 2)
										{
											g.DrawImage(imgRoad[1], TX + 28, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15 + 13, 164, 20, 32, 16);
										}
										else
										{
											g.DrawImage(imgRoad[1], TX + 28 + 2, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15 + 13, 166, 20, 30, 16);
										}
										if(MapIndex[TmpKY][TmpKX + 1] == 2)
										{
										}
										else if(MapIndex[TmpKY + 1][TmpKX] == 2)
										{
											g.DrawImage(imgRoad[1], TX, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15 + 13, 120, 20, 32, 16);
										}
										else
										{
											g.DrawImage(imgRoad[1], TX, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15 + 13, 120, 20, 30, 16);
										}
										// Four small corner patches. Each is drawn where two
										// orthogonal neighbors are MapIndex 2 but the diagonal
										// between them is not. The upper one is also suppressed
										// when that diagonal is MapIndex 1 with MapData/20 equal
										// to 5.
										if(MapIndex[TmpKY - 1][TmpKX] == 2 && MapIndex[TmpKY][TmpKX - 1] == 2 && MapIndex[TmpKY - 1][TmpKX - 1] != 2)
										{
											if(!(MapIndex[TmpKY - 1][TmpKX - 1] == 1 && MapData[TmpKY - 1][TmpKX - 1] / 20 == 5))
											{
												g.DrawImage(imgRoad[1], TX + 22, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15, 0, 29, 16, 7);
											}
										}

										if(MapIndex[TmpKY + 1][TmpKX] == 2 && MapIndex[TmpKY][TmpKX + 1] == 2 && MapIndex[TmpKY + 1][TmpKX + 1] != 2)
										{
											g.DrawImage(imgRoad[1], TX + 28, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15 + 27, 42, 29, 4, 2);
										}

										if(MapIndex[TmpKY - 1][TmpKX] == 2 && MapIndex[TmpKY][TmpKX + 1] == 2 && MapIndex[TmpKY - 1][TmpKX + 1] != 2)
										{
											g.DrawImage(imgRoad[1], TX, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15 + 13, 18, 30, 4, 5);
										}

										if(MapIndex[TmpKY + 1][TmpKX] == 2 && MapIndex[TmpKY][TmpKX - 1] == 2 && MapIndex[TmpKY + 1][TmpKX - 1] != 2)
										{
											g.DrawImage(imgRoad[1], TX + 50 + 6, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15 + 13, 36, 29, 4, 5);
										}
									}
									else
									{
										// Slope path. The remainder MapTakasa%20 indexes four
										// parallel tables: TakasaMy3ZY for the y offset,
										// TakasaMy3CX and TakasaMy3CY for the source origin, and
										// TakasaMy3WY for the height. The source x starts at
										// 60*(2+TM), so the frames sit after the first two 60-wide
										// columns. Remainders 1 to 4 then get an extra imgRoad[1]
										// overlay, each with its own source rectangle.
										g.DrawImage(imgRoad[4], TX, TY - MapTakasa[TmpKY][TmpKX] / 20 * 15 + TakasaMy3ZY[MapTakasa[TmpKY][TmpKX] % 20], 60 * (2 + TM) + TakasaMy3CX[MapTakasa[TmpKY][TmpKX] % 20], TakasaMy3CY[MapTakasa[TmpKY][TmpKX] % 20], 60, TakasaMy3WY[MapTakasa[TmpKY][TmpKX] % 20]);
                                        if (MapTakasa[TmpKY][TmpKX] % 20 == 1) { g.DrawImage(imgRoad[1], TX, TY - 16 - MapTakasa[TmpKY][TmpKX] / 20 * 15, 0, 37, 60, 45); }
                                        if (MapTakasa[TmpKY][TmpKX] % 20 == 2) { g.DrawImage(imgRoad[1], TX, TY - 16 - MapTakasa[TmpKY][TmpKX] / 20 * 15, 60, 36, 60, 45); }
                                        if (MapTakasa[TmpKY][TmpKX] % 20 == 3) { g.DrawImage(imgRoad[1], TX, TY - 1 - MapTakasa[TmpKY][TmpKX] / 20 * 15, 121, 37, 58, 15); }
                                        if (MapTakasa[TmpKY][TmpKX] % 20 == 4) { g.DrawImage(imgRoad[1], TX, TY - 1 - MapTakasa[TmpKY][TmpKX] / 20 * 15, 121, 53, 58, 15); }
									}
								}
							}
						}
					}
				}
				// The camera position is recorded only after the tile pass has completed.
				CameraZenkaiX = CameraX;
				CameraZenkaiY = CameraY;
				// Insertion sort of ObjecUpDown by ObjecY+ObjecSY, ascending, so lower objects are
				// drawn later and cover the ones behind. The order persists between frames, so
				// when little has moved each inner loop stops after one comparison. Ties never
				// swap. Example: keys 10, 30, 20 become 10, 20, 30 after one swap at i=2.
				for(i = 0; i < ObjecMax; i += 1)
				{
					for(j = i; j > 0; j--)
					{
						if(ObjecY[(int)ObjecUpDown[j]] + ObjecSY[(int)ObjecUpDown[j]] < ObjecY[(int)ObjecUpDown[j - 1]] + ObjecSY[(int)ObjecUpDown[j - 1]])
						{
							k = ObjecUpDown[j - 1];
							ObjecUpDown[j - 1] = ObjecUpDown[j];
							ObjecUpDown[j] = (short)k;
						}
						else
						{
							break;
						}
					}
				}
				// Resets the render mode to the (0, 255, 0) setting. The bird shadow switches to
				// (1, 80, 175) and returns to this setting, as does the second pass.
				g.SetRenderMode(0, 255, 0);
				// DebugCode gets a distinct constant at each stage. After a caught exception, its
				// value identifies the last stage that was entered.
				DebugObjec = 0;
				for(i = 0; i < ObjecMax; i += 1)
				{
					DebugCode = 10000;
					// Objects are visited in sorted order. An object is drawn only if it is
					// enabled and visible and its rectangle X..X+WX, Y-Takasa..Y-Takasa+WY
					// overlaps the display.
					if(ObjecEnabled[(int)ObjecUpDown[i]] == 1 && ObjecVisible[(int)ObjecUpDown[i]] == 1)
					{
						if(-CameraX + ObjecX[(int)ObjecUpDown[i]] + ObjecWX[(int)ObjecUpDown[i]] >= 0 && -CameraX + ObjecX[(int)ObjecUpDown[i]] < DisplayX)
						{
							if(-CameraY + ObjecY[(int)ObjecUpDown[i]] - ObjecTakasa[(int)ObjecUpDown[i]] + ObjecWY[(int)ObjecUpDown[i]] > 0 && -CameraY + ObjecY[(int)ObjecUpDown[i]] - ObjecTakasa[(int)ObjecUpDown[i]] < DisplayY)
							{
								DebugCode = 10005;
								// Kind 0 is a character. ObjecHuman maps the object to its index
								// in the Human* arrays.
								if(ObjecSyurui[(int)ObjecUpDown[i]] == 0)
								{
									DebugCode = 10010;
									// TM is reused here as the last argument to DrawHuman. It is 1
									// only when HumanBonus is 1.
									TM = 0;
									if(HumanBonus[(int)ObjecHuman[(int)ObjecUpDown[i]]] == 1)
									{
										TM = 1;
									}
									// The mount is drawn before the character when HumanMountZY is
									// 0 and after it when HumanMountZY is 1. It is skipped when
									// both HumanMountX and HumanMountY are 0. Its position is
									// absolute in the world, not relative to the object.
									if(HumanMountZY[(int)ObjecHuman[(int)ObjecUpDown[i]]] == 0)
									{
										if(HumanMountX[(int)ObjecHuman[(int)ObjecUpDown[i]]] != 0 || HumanMountY[(int)ObjecHuman[(int)ObjecUpDown[i]]] != 0)
										{
											DrawHuman(g, -CameraX + HumanMountX[(int)ObjecHuman[(int)ObjecUpDown[i]]], -CameraY + HumanMountY[(int)ObjecHuman[(int)ObjecUpDown[i]]] - ObjecTakasa[(int)ObjecUpDown[i]], HumanFace((int)ObjecHuman[(int)ObjecUpDown[i]]), HumanBody((int)ObjecHuman[(int)ObjecUpDown[i]]), (int)HumanMountAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]]);
										}
									}
									// Extra sprites under the character for ranges of HumanAnime:
									// 160–175, 180–183, 190–197, 200–207, 220–231 and 281–284.
									// Each range draws its own source rectangle from imgMain at a
									// slightly different y.
									if(HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] >= 160 && HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] < 176)
									{
										g.DrawImage(imgMain, -CameraX + ObjecX[(int)ObjecUpDown[i]] - 2, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 21, 144, 0, 19, 5);
										
										// The imgDestruct overlay appears only while ObjecTakasa
										// is between 1 and 15 and HumanChangeTime is positive. Its
										// frame alternates every 2 ticks of KeyAnimeBird.
										if(ObjecTakasa[(int)ObjecUpDown[i]] > 0 && ObjecTakasa[(int)ObjecUpDown[i]] < 16 && HumanChangeTime[(int)ObjecHuman[(int)ObjecUpDown[i]]] > 0)
										{
											if(KeyAnimeBird / 2 % 2 == 0)
											{
												g.DrawImage(imgDestruct, -CameraX + ObjecX[(int)ObjecUpDown[i]] - 24, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 21 - 24 + 3, 55, 0, 69, 43);
											}
											else
											{
												g.DrawImage(imgDestruct, -CameraX + ObjecX[(int)ObjecUpDown[i]] - 24 - 11, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 21 - 24, 124, 0, 88, 48);
											}
										}
									}
									if(HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] >= 180 && HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] < 184)
									{
										g.DrawImage(imgMain, -CameraX + ObjecX[(int)ObjecUpDown[i]] - 2, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 21 - 2, 144, 0, 19, 5);
									}
									if(HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] >= 190 && HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] < 198)
									{
										g.DrawImage(imgMain, -CameraX + ObjecX[(int)ObjecUpDown[i]] - 2, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 21 - 2, 144, 5, 18, 7);
									}
									if(HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] >= 200 && HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] < 208)
									{
										g.DrawImage(imgMain, -CameraX + ObjecX[(int)ObjecUpDown[i]] - 2, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 21 - 2, 144, 5, 18, 7);
									}
									DebugCode = 10015;
									if(HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] >= 220 && HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] < 232)
									{
										g.DrawImage(imgMain, -CameraX + ObjecX[(int)ObjecUpDown[i]] - 2, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 21 - 2, 144, 0, 19, 5);
										
										if(ObjecTakasa[(int)ObjecUpDown[i]] > 0 && ObjecTakasa[(int)ObjecUpDown[i]] < 16 && HumanChangeTime[(int)ObjecHuman[(int)ObjecUpDown[i]]] > 0)
										{
											if(KeyAnimeBird / 2 % 2 == 0)
											{
												g.DrawImage(imgDestruct, -CameraX + ObjecX[(int)ObjecUpDown[i]] - 24, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 21 - 24 + 3, 55, 0, 69, 43);
											}
											else
											{
												g.DrawImage(imgDestruct, -CameraX + ObjecX[(int)ObjecUpDown[i]] - 24 - 11, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 21 - 24, 124, 0, 88, 48);
											}
										}
									}

									// For anime values 281 to 284, an overlay is drawn while
									// ObjecTakasa is below 100. It uses one of three imgDestruct
									// frames, chosen from KeyAnimeBird by the two modulo tests.
									if(HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] >= 281 && HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] <= 282 || HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] >= 283 && HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] <= 284)
									{
										if(ObjecTakasa[(int)ObjecUpDown[i]] < 100)
										{
											g.DrawImage(imgMain, -CameraX + ObjecX[(int)ObjecUpDown[i]] - 2, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 21 + 6, 144, 0, 19, 5);

											if(KeyAnimeBird / 2 % 3 == 0)
											{
												g.DrawImage(imgDestruct, -CameraX + ObjecX[(int)ObjecUpDown[i]] - 20, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 21 + 6 - 19, 0, 0, 55, 38);
											}
											else if(KeyAnimeBird / 1 % 3 == 1)
											{
												g.DrawImage(imgDestruct, -CameraX + ObjecX[(int)ObjecUpDown[i]] - 24, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 21 + 6 - 21, 55, 0, 69, 43);
											}
											else
											{
												g.DrawImage(imgDestruct, -CameraX + ObjecX[(int)ObjecUpDown[i]] - 35, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 21 + 6 - 24, 124, 0, 88, 48);
											}
										}
									}

									// TX0/TY0 shift the character and TXP/TYP shift the pet. Both
									// are zero unless the character has a pet and HumanAnime is
									// below 12. In that case a pet whose PetPoint is not 3 moves
									// the character by (-4, -2) and the pet by (-2, -1).
									TX0 = 0;
									TY0 = 0;
									TXP = 0;
									TYP = 0;
									if(HumanPet[(int)ObjecHuman[(int)ObjecUpDown[i]]] > 0 && HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] < 12)
									{
										if(PetPoint[(int)HumanHavePet[(int)ObjecHuman[(int)ObjecUpDown[i]]]] == 3)
										{
										}
										else
										{
											TX0 = -4;
											TY0 = -2;
											TXP = -2;
											TYP = -1;
										}
									}
									// A pet with PetPoint 3 is split around the character. Rows 2
									// and 3, which are anime 6 to 11, are drawn here before the
									// character. Rows 0 and 1, which are anime 0 to 5, are drawn
									// after it. Example: anime 7 gives row 2, drawn first at (-12,
									// -12) from source y 38.
									if(HumanPet[(int)ObjecHuman[(int)ObjecUpDown[i]]] > 0 && HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] < 12 && PetPoint[(int)HumanHavePet[(int)ObjecHuman[(int)ObjecUpDown[i]]]] == 3)
									{
										if(HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3 == 0)
										{
										}
										else if(HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3 == 1)
										{
										}
										else if(HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3 == 2)
										{
											TXP = -2 + -10;
											TYP = -12;
											g.DrawImage(imgAnimal[PetGraph[(int)HumanHavePet[(int)ObjecHuman[(int)ObjecUpDown[i]]]]], -CameraX + ObjecX[(int)ObjecUpDown[i]] + 5 + TX0 + TXP, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 24 + TY0 + TYP, 0, 19 * (HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3), 18, 19);
										}
										else if(HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3 == 3)
										{
											TXP = -2;
											TYP = -12;
											g.DrawImage(imgAnimal[PetGraph[(int)HumanHavePet[(int)ObjecHuman[(int)ObjecUpDown[i]]]]], -CameraX + ObjecX[(int)ObjecUpDown[i]] + 5 + TX0 + TXP, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 24 + TY0 + TYP, 0, 19 * (HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3), 18, 19);
										}
									}
									DebugCode = 10020;

									// The character itself. TX0/TY0 apply here, so the pet shift
									// chosen above moves the body as well.
									DrawHuman(g, -CameraX + ObjecX[(int)ObjecUpDown[i]] + TX0, -CameraY + ObjecY[(int)ObjecUpDown[i]] - ObjecTakasa[(int)ObjecUpDown[i]] + TY0, HumanFace((int)ObjecHuman[(int)ObjecUpDown[i]]), HumanBody((int)ObjecHuman[(int)ObjecUpDown[i]]), (int)HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]], TM);
									DebugCode = 10025;

									// Pets with any other PetPoint are drawn after the character,
									// and their x excludes TX0. The source column is 18*(anime%3).
									// From anime 6 upward, the sprite is flipped and the source
									// row becomes 57-19*(anime/3): anime 6–8 read row 19 and anime
									// 9–11 read row 0.
									if(HumanPet[(int)ObjecHuman[(int)ObjecUpDown[i]]] > 0 && HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] < 12)
									{
										DebugCode = 10030;
										if(PetPoint[(int)HumanHavePet[(int)ObjecHuman[(int)ObjecUpDown[i]]]] == 3)
										{
											if(HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3 == 0)
											{
												TXP = -4;
												TYP = -12;
												g.DrawImage(imgAnimal[PetGraph[(int)HumanHavePet[(int)ObjecHuman[(int)ObjecUpDown[i]]]]], -CameraX + ObjecX[(int)ObjecUpDown[i]] + 5 + TX0 + TXP, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 24 + TY0 + TYP, 0, 19 * (HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3), 18, 19);
											}
											else if(HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3 == 1)
											{
												TXP = -2 + -10;
												TYP = -12;
												g.DrawImage(imgAnimal[PetGraph[(int)HumanHavePet[(int)ObjecHuman[(int)ObjecUpDown[i]]]]], -CameraX + ObjecX[(int)ObjecUpDown[i]] + 5 + TX0 + TXP, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 24 + TY0 + TYP, 0, 19 * (HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3), 18, 19);
											}
											else if(HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3 == 2)
											{
											}
											else if(HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3 == 3)
											{
											}
										}
										else if(19 * (HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3) >= 38)
										{
											// Flip mode is state on g. It is reset right after
											// this draw, otherwise every later image in the frame
											// would also be mirrored.
											g.SetFlipMode(1);
											g.DrawImage(imgAnimal[PetGraph[(int)HumanHavePet[(int)ObjecHuman[(int)ObjecUpDown[i]]]]], -CameraX + ObjecX[(int)ObjecUpDown[i]] + 5 + TXP, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 24 + TYP, 18 * (HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] % 3), 57 - 19 * (HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3), 18, 19);
											g.SetFlipMode(0);
										}
										else
										{
											g.DrawImage(imgAnimal[PetGraph[(int)HumanHavePet[(int)ObjecHuman[(int)ObjecUpDown[i]]]]], -CameraX + ObjecX[(int)ObjecUpDown[i]] + 5 + TXP, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 24 + TYP, 18 * (HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] % 3), 19 * (HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] / 3), 18, 19);
										}
									}

									if(HumanMountZY[(int)ObjecHuman[(int)ObjecUpDown[i]]] == 1)
									{
										if(HumanMountX[(int)ObjecHuman[(int)ObjecUpDown[i]]] != 0 || HumanMountY[(int)ObjecHuman[(int)ObjecUpDown[i]]] != 0)
										{
											DrawHuman(g, -CameraX + HumanMountX[(int)ObjecHuman[(int)ObjecUpDown[i]]], -CameraY + HumanMountY[(int)ObjecHuman[(int)ObjecUpDown[i]]] - ObjecTakasa[(int)ObjecUpDown[i]], HumanFace((int)ObjecHuman[(int)ObjecUpDown[i]]), HumanBody((int)ObjecHuman[(int)ObjecUpDown[i]]), (int)HumanMountAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]]);
										}
									}
								}
								else if(ObjecSyurui[(int)ObjecUpDown[i]] == 1)
								{
									DebugCode = 10050;
									// Kind 1 is a building. A non-negative KentikuGraph selects
									// imgBill, using the object's own source rectangle
									// ObjecCX/CY/WX/WY, mirrored when ObjecHanten is 1. Values -12
									// and -14 draw from imgSeason or imgSeasonB, taking the source
									// origin from KentikuShort. Any other negative value draws
									// nothing.
									if(KentikuGraph[(int)ObjecKentiku[(int)ObjecUpDown[i]]] >= 0)
                                    {
                                        if (ObjecHanten[(int)ObjecUpDown[i]] == 1)
                                        {
                                            g.SetFlipMode(1);
                                        }
										g.DrawImage(imgBill[BillGraph[(int)ObjecBill[(int)ObjecUpDown[i]]]], -CameraX + ObjecX[(int)ObjecUpDown[i]], -CameraY + ObjecY[(int)ObjecUpDown[i]], (int)ObjecCX[(int)ObjecUpDown[i]], (int)ObjecCY[(int)ObjecUpDown[i]], (int)ObjecWX[(int)ObjecUpDown[i]], (int)ObjecWY[(int)ObjecUpDown[i]]);
										// For KentikuPoint 116, an extra 24×50 frame is drawn at
										// source x 25*TownRocket. All HumanMax humans are scanned
										// first, and the frame is drawn only if none of them is
										// enabled, in mode 2, with anime 280 to 285 and HumanBill
										// equal to this building.
										if(KentikuPoint[(int)BillKentiku[(int)ObjecBill[(int)ObjecUpDown[i]]]] == 116)
										{
											HW = 0;
											j = 0;
											while(j < HumanMax)
											{
												if(HumanEnabled[j] > 0 && HumanMode[j] == 2 && HumanAnime[j] >= 280 && HumanAnime[j] < 286 && HumanBill[j] == ObjecBill[(int)ObjecUpDown[i]])
												{
													HW = 1;
												}
												j += 1;
											}
											if(HW == 0)
											{
												g.DrawImage(imgBodyOp[9], -CameraX + ObjecX[(int)ObjecUpDown[i]] + 70, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 7, 25 * TownRocket, 0, 24, 50);
											}
										}
                                        // Clears any flip set for an ObjecHanten building. It only
                                        // runs on the non-negative KentikuGraph branch, where the
                                        // flip can be set.
                                        g.SetFlipMode(0);
									}
									else if(KentikuGraph[(int)ObjecKentiku[(int)ObjecUpDown[i]]] == -12)
									{
										g.DrawImage(imgSeason, -CameraX + ObjecX[(int)ObjecUpDown[i]], -CameraY + ObjecY[(int)ObjecUpDown[i]], (int)KentikuShort[(int)ObjecKentiku[(int)ObjecUpDown[i]]][0], (int)KentikuShort[(int)ObjecKentiku[(int)ObjecUpDown[i]]][1], (int)ObjecWX[(int)ObjecUpDown[i]], (int)ObjecWY[(int)ObjecUpDown[i]]);
									}
									else if(KentikuGraph[(int)ObjecKentiku[(int)ObjecUpDown[i]]] == -14)
									{
										g.DrawImage(imgSeasonB, -CameraX + ObjecX[(int)ObjecUpDown[i]], -CameraY + ObjecY[(int)ObjecUpDown[i]], (int)KentikuShort[(int)ObjecKentiku[(int)ObjecUpDown[i]]][0], (int)KentikuShort[(int)ObjecKentiku[(int)ObjecUpDown[i]]][1], (int)ObjecWX[(int)ObjecUpDown[i]], (int)ObjecWY[(int)ObjecUpDown[i]]);
									}
								}
								else if(ObjecSyurui[(int)ObjecUpDown[i]] == 2)
								{
									DebugCode = 10060;
									// Kind 2 is construction. KentikuMode 5 or 6 draws a single
									// fixed imgKouzi sprite. KentikuPoint 28 draws imgBill[23],
									// sized from the KentikuHX/HY entry found through
									// KentikuPointIndex[28]. Other non-negative graphs draw the
									// staged scaffold below.
									if(KentikuMode[(int)ObjecKentiku[(int)ObjecUpDown[i]]] == 5 || KentikuMode[(int)ObjecKentiku[(int)ObjecUpDown[i]]] == 6)
									{
										g.DrawImage(imgKouzi, -CameraX + ObjecX[(int)ObjecUpDown[i]], -CameraY + ObjecY[(int)ObjecUpDown[i]] + 22, 0, 198, 60, 31);
									}
									else if(KentikuPoint[(int)ObjecKentiku[(int)ObjecUpDown[i]]] == 28)
									{
										g.DrawImage(imgBill[23], -CameraX + ObjecX[(int)ObjecUpDown[i]], -CameraY + ObjecY[(int)ObjecUpDown[i]] + 17, 0, 0, (int)KentikuHX[(int)KentikuPointIndex[28]], (int)KentikuHY[(int)KentikuPointIndex[28]]);
									}
									else if(KentikuGraph[(int)ObjecKentiku[(int)ObjecUpDown[i]]] >= 0)
									{
										TX = 0;
										TY = 0;
										j = 0;
										k = 0;
										TWW = 0;
										TWH = 0;
										// BillKouzi sets the scaffold source size: stage 1 is
										// 60×53, 2 is 60×55, 3 is 60×47, 4 is 60×41, and 10 or 11
										// is 60×45. Any other stage leaves 0×0. The source y
										// always comes from ObjecCY.
										if(BillKouzi[(int)ObjecBill[(int)ObjecUpDown[i]]] == 1)
										{
											TWW = 60;
											TWH = 53;
										}
										else if(BillKouzi[(int)ObjecBill[(int)ObjecUpDown[i]]] == 2)
										{
											TWW = 60;
											TWH = 55;
										}
										else if(BillKouzi[(int)ObjecBill[(int)ObjecUpDown[i]]] == 3)
										{
											TWW = 60;
											TWH = 47;
										}
										else if(BillKouzi[(int)ObjecBill[(int)ObjecUpDown[i]]] == 4)
										{
											TWW = 60;
											TWH = 41;
										}
										else if(BillKouzi[(int)ObjecBill[(int)ObjecUpDown[i]]] == 10 || BillKouzi[(int)ObjecBill[(int)ObjecUpDown[i]]] == 11)
										{
											TWW = 60;
											TWH = 45;
										}
										// When KentikuKatati is 3, three extra copies are drawn
										// and the main copy moves by (30, 30), forming a diamond.
										// For an object at (X, Y), the copies land at (X+30, Y),
										// (X, Y+15) and (X+60, Y+15), and the main one at (X+30,
										// Y+30).
										if(KentikuKatati[(int)BillKentiku[(int)ObjecBill[(int)ObjecUpDown[i]]]] == 3)
										{
											TX = 30;
											TY = 30;
											g.DrawImage(imgKouzi, -CameraX + ObjecX[(int)ObjecUpDown[i]] + TX, -CameraY + ObjecY[(int)ObjecUpDown[i]] - 30 + TY, 0, (int)ObjecCY[(int)ObjecUpDown[i]], TWW, TWH);
											g.DrawImage(imgKouzi, -CameraX + ObjecX[(int)ObjecUpDown[i]] - 30 + TX, -CameraY + ObjecY[(int)ObjecUpDown[i]] - 15 + TY, 0, (int)ObjecCY[(int)ObjecUpDown[i]], TWW, TWH);
											g.DrawImage(imgKouzi, -CameraX + ObjecX[(int)ObjecUpDown[i]] + 30 + TX, -CameraY + ObjecY[(int)ObjecUpDown[i]] - 15 + TY, 0, (int)ObjecCY[(int)ObjecUpDown[i]], TWW, TWH);
										}
										g.DrawImage(imgKouzi, -CameraX + ObjecX[(int)ObjecUpDown[i]] + TX, -CameraY + ObjecY[(int)ObjecUpDown[i]] + TY, 0, (int)ObjecCY[(int)ObjecUpDown[i]], TWW, TWH);
										// k sets the vertical baseline for the overlay, which is
										// drawn at TWH-k below the scaffold top. Stage 1 gives 66,
										// 2 gives 60, 3 gives 54, 4 gives 38, and any other stage
										// gives 0. Example: stage 1 gives 53-66 = -13, so the
										// overlay starts 13 pixels above the top.
										k = 0;
										if(BillKouzi[(int)ObjecBill[(int)ObjecUpDown[i]]] == 1)
										{
											k = 66;
										}
										if(BillKouzi[(int)ObjecBill[(int)ObjecUpDown[i]]] == 2)
										{
											k = 60;
										}
										if(BillKouzi[(int)ObjecBill[(int)ObjecUpDown[i]]] == 3)
										{
											k = 54;
										}
										if(BillKouzi[(int)ObjecBill[(int)ObjecUpDown[i]]] == 4)
										{
											k = 38;
										}
										// Stage 4 draws its overlay only once BillTime reaches 15.
										// Every other stage draws the source (77, 0) frame while
										// BillTime is below 60.
										if(BillKouzi[(int)ObjecBill[(int)ObjecUpDown[i]]] == 4)
										{
											if(BillTime[(int)ObjecBill[(int)ObjecUpDown[i]]] >= 15)
											{
												g.DrawImage(imgKouzi, -CameraX + ObjecX[(int)ObjecUpDown[i]] + 22 + TX, -CameraY + ObjecY[(int)ObjecUpDown[i]] + TY + (TWH - k), 61, 0, 15, 26);
											}
										}
										else if(BillTime[(int)ObjecBill[(int)ObjecUpDown[i]]] < 60)
										{
											g.DrawImage(imgKouzi, -CameraX + ObjecX[(int)ObjecUpDown[i]] + 22 + TX, -CameraY + ObjecY[(int)ObjecUpDown[i]] + TY + (TWH - k) + 4, 77, 0, 15, 30);
										}
										else
										{
											// From BillTime 60 on, stage 1 is timed against
											// KentikuKouziTime. In the last 20 ticks nothing is
											// drawn, from 30 to 20 ticks before the end the (77,
											// 0) frame is drawn, and from 60 to 30 ticks before
											// the end the (61, 27) frame. Example: with a
											// KouziTime of 600, BillTime 590 draws nothing, 575
											// draws (77, 0) and 560 draws (61, 27).
											if(BillKouzi[(int)ObjecBill[(int)ObjecUpDown[i]]] == 1 && BillTime[(int)ObjecBill[(int)ObjecUpDown[i]]] > KentikuKouziTime[(int)BillKentiku[(int)ObjecBill[(int)ObjecUpDown[i]]]] - 20)
											{
											}
											else if(BillKouzi[(int)ObjecBill[(int)ObjecUpDown[i]]] == 1 && BillTime[(int)ObjecBill[(int)ObjecUpDown[i]]] > KentikuKouziTime[(int)BillKentiku[(int)ObjecBill[(int)ObjecUpDown[i]]]] - 30)
											{
												g.DrawImage(imgKouzi, -CameraX + ObjecX[(int)ObjecUpDown[i]] + 22 + TX, -CameraY + ObjecY[(int)ObjecUpDown[i]] + TY + (TWH - k) + 6, 77, 0, 15, 30);
											}
											else if(BillKouzi[(int)ObjecBill[(int)ObjecUpDown[i]]] == 1 && BillTime[(int)ObjecBill[(int)ObjecUpDown[i]]] > KentikuKouziTime[(int)BillKentiku[(int)ObjecBill[(int)ObjecUpDown[i]]]] - 60)
											{
												g.DrawImage(imgKouzi, -CameraX + ObjecX[(int)ObjecUpDown[i]] + 22 + TX, -CameraY + ObjecY[(int)ObjecUpDown[i]] + TY + (TWH - k), 61, 27, 15, 30);
											}
											else
											{
												// Otherwise an 8-step cycle advances every 60 ticks,
												// counted from BillTime 60. Steps 0 and 4 draw the
												// narrow frame, steps 1–3 a wide frame shifted 2
												// left, and steps 5–7 another wide frame shifted 15
												// left. Example: BillTime 200 gives 140/60 = 2,
												// which is step 2.
												j = (BillTime[(int)ObjecBill[(int)ObjecUpDown[i]]] - 60) / 60 % 8;
												if(j == 0 || j == 4)
												{
													g.DrawImage(imgKouzi, -CameraX + ObjecX[(int)ObjecUpDown[i]] + 22 + TX, -CameraY + ObjecY[(int)ObjecUpDown[i]] + TY + (TWH - k), 61, 27, 15, 30);
												}
												else if(j == 1 || j == 2 || j == 3)
												{
													g.DrawImage(imgKouzi, -CameraX + ObjecX[(int)ObjecUpDown[i]] + 22 + TX - 2, -CameraY + ObjecY[(int)ObjecUpDown[i]] + TY + (TWH - k), 61, 58, 32, 30);
												}
												else if(j == 5 || j == 6 || j == 7)
												{
													g.DrawImage(imgKouzi, -CameraX + ObjecX[(int)ObjecUpDown[i]] + 22 + TX - 15, -CameraY + ObjecY[(int)ObjecUpDown[i]] + TY + (TWH - k), 61, 89, 32, 30);
												}
											}
										}
									}
								}
								else if(ObjecSyurui[(int)ObjecUpDown[i]] == 4)
                                {
                                    DebugCode = 10070;
                                    // Kind 4 is drawn from imgFence and kind 5 from imgFence2,
                                    // each with the object's own source rectangle. Both require
                                    // SetDrawWall to be 1, and kind 5 also requires imgFence2 to
                                    // be non-null.
                                    if (SetDrawWall == 1)
                                    {
                                        g.DrawImage(imgFence, -CameraX + ObjecX[(int)ObjecUpDown[i]], -CameraY + ObjecY[(int)ObjecUpDown[i]], (int)ObjecCX[(int)ObjecUpDown[i]], (int)ObjecCY[(int)ObjecUpDown[i]], (int)ObjecWX[(int)ObjecUpDown[i]], (int)ObjecWY[(int)ObjecUpDown[i]]);
                                    }
								}
								else if(ObjecSyurui[(int)ObjecUpDown[i]] == 5)
                                {
                                    DebugCode = 10080;
                                    if (SetDrawWall == 1 && imgFence2 != null)
                                    {
                                        g.DrawImage(imgFence2, -CameraX + ObjecX[(int)ObjecUpDown[i]], -CameraY + ObjecY[(int)ObjecUpDown[i]], (int)ObjecCX[(int)ObjecUpDown[i]], (int)ObjecCY[(int)ObjecUpDown[i]], (int)ObjecWX[(int)ObjecUpDown[i]], (int)ObjecWY[(int)ObjecUpDown[i]]);
                                    }
								}
								else if(ObjecSyurui[(int)ObjecUpDown[i]] == 7)
                                {
                                    DebugCode = 10090;
                                    // Kind 7, the bird, is skipped entirely while PointerMode is
                                    // 1, 3 or 4. Otherwise a shadow is drawn under render mode (1,
                                    // 80, 175), then the mode is restored before the bird frame.
                                    if (PointerMode != 1 && PointerMode != 3 && PointerMode != 4)
                                    {
                                        g.SetRenderMode(1, 80, 175);
                                        g.DrawImage(imgMain, -CameraX + ObjecX[(int)ObjecUpDown[i]] + 2, -CameraY + ObjecY[(int)ObjecUpDown[i]] + 24, 101, 0, 14, 4);
                                        g.SetRenderMode(0, 255, 0);

                                        TIx = 0;
                                        // The wing frame changes every 3 ticks of KeyAnimeBird
                                        // over a 12-tick cycle. The source x steps through 0, 36,
                                        // 0, 18.
                                        if (KeyAnimeBird / 3 % 4 == 0) { TIx = 0; }
                                        else if (KeyAnimeBird / 3 % 4 == 1) { TIx = 36; }
                                        else if (KeyAnimeBird / 3 % 4 == 2) { TIx = 0; }
                                        else if (KeyAnimeBird / 3 % 4 == 3) { TIx = 18; }
                                        // Same flip rule as the pets. A direction row ObjecCY of
                                        // 38 or more is mirrored and read from row 57-ObjecCY, so
                                        // 38 reads 19 and 57 reads 0. ObjecHuman here indexes
                                        // BirdGraph, not the Human arrays.
                                        if (ObjecCY[(int)ObjecUpDown[i]] >= 38)
                                        {
                                            g.SetFlipMode(1);
                                            g.DrawImage(imgBird[BirdGraph[(int)ObjecHuman[(int)ObjecUpDown[i]]]], -CameraX + ObjecX[(int)ObjecUpDown[i]], -CameraY + ObjecY[(int)ObjecUpDown[i]] - ObjecTakasa[(int)ObjecUpDown[i]], TIx, 57 - ObjecCY[(int)ObjecUpDown[i]], 18, 19);
                                            g.SetFlipMode(0);
                                        }
                                        else { g.DrawImage(imgBird[BirdGraph[(int)ObjecHuman[(int)ObjecUpDown[i]]]], -CameraX + ObjecX[(int)ObjecUpDown[i]], -CameraY + ObjecY[(int)ObjecUpDown[i]] - ObjecTakasa[(int)ObjecUpDown[i]], TIx, (int)ObjecCY[(int)ObjecUpDown[i]], 18, 19); }
                                    }
								}
								DebugCode = 10099;
							}
						}
					}
				}

				DebugCode = 10100;
				// When walls are drawn, characters (kind 0 only) are drawn a second time with
				// DrawHuman2 under render mode (1, 80, 175). The visibility tests, mount order and
				// pet shift are the same as before, but pets and overlays are not redrawn.
				if(SetDrawWall == 1)
				{
                    g.SetRenderMode(1, 80, 175);
					for(i = 0; i < ObjecMax; i += 1)
					{
						if(ObjecEnabled[(int)ObjecUpDown[i]] == 1 && ObjecVisible[(int)ObjecUpDown[i]] == 1)
						{
							if(-CameraX + ObjecX[(int)ObjecUpDown[i]] + ObjecWX[(int)ObjecUpDown[i]] >= 0 && -CameraX + ObjecX[(int)ObjecUpDown[i]] < DisplayX)
							{
								if(-CameraY + ObjecY[(int)ObjecUpDown[i]] - ObjecTakasa[(int)ObjecUpDown[i]] + ObjecWY[(int)ObjecUpDown[i]] > 0 && -CameraY + ObjecY[(int)ObjecUpDown[i]] - ObjecTakasa[(int)ObjecUpDown[i]] < DisplayY)
								{
									if(ObjecSyurui[(int)ObjecUpDown[i]] == 0)
										{
											if(HumanMountZY[(int)ObjecHuman[(int)ObjecUpDown[i]]] == 0)
											{
												if(HumanMountX[(int)ObjecHuman[(int)ObjecUpDown[i]]] != 0 || HumanMountY[(int)ObjecHuman[(int)ObjecUpDown[i]]] != 0)
												{
													DrawHuman2(g, -CameraX + HumanMountX[(int)ObjecHuman[(int)ObjecUpDown[i]]], -CameraY + HumanMountY[(int)ObjecHuman[(int)ObjecUpDown[i]]] - ObjecTakasa[(int)ObjecUpDown[i]], HumanFace((int)ObjecHuman[(int)ObjecUpDown[i]]), HumanBody((int)ObjecHuman[(int)ObjecUpDown[i]]), HumanMountAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]], 0);
												}
											}
											TX0 = 0;
											TY0 = 0;
											TXP = 0;
											TYP = 0;
											if(HumanPet[(int)ObjecHuman[(int)ObjecUpDown[i]]] > 0 && HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]] < 12)
											{
												if(PetPoint[(int)HumanHavePet[(int)ObjecHuman[(int)ObjecUpDown[i]]]] == 3)
												{
												}
												else
												{
													TX0 = -4;
													TY0 = -2;
													TXP = -2;
													TYP = -1;
												}
											}

											DrawHuman2(g, -CameraX + ObjecX[(int)ObjecUpDown[i]] + TX0, -CameraY + ObjecY[(int)ObjecUpDown[i]] - ObjecTakasa[(int)ObjecUpDown[i]] + TY0, HumanFace((int)ObjecHuman[(int)ObjecUpDown[i]]), HumanBody((int)ObjecHuman[(int)ObjecUpDown[i]]), HumanAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]], 0);


											if(HumanMountZY[(int)ObjecHuman[(int)ObjecUpDown[i]]] == 1)
											{
												if(HumanMountX[(int)ObjecHuman[(int)ObjecUpDown[i]]] != 0 || HumanMountY[(int)ObjecHuman[(int)ObjecUpDown[i]]] != 0)
												{
													DrawHuman2(g, -CameraX + HumanMountX[(int)ObjecHuman[(int)ObjecUpDown[i]]], -CameraY + HumanMountY[(int)ObjecHuman[(int)ObjecUpDown[i]]] - ObjecTakasa[(int)ObjecUpDown[i]], HumanFace((int)ObjecHuman[(int)ObjecUpDown[i]]), HumanBody((int)ObjecHuman[(int)ObjecUpDown[i]]), HumanMountAnime[(int)ObjecHuman[(int)ObjecUpDown[i]]], 0);
												}
											}
										}
								}
							}
						}
					}
					g.SetRenderMode(0, 255, 0);
				}

				DebugCode = 10200;
				// Pointer overlays appear only in PointerMode 0 or 4, and most parts also exclude
				// mode 4.
				if(PointerMode == 0 || PointerMode == 4)
				{
					// A marker is drawn above the pointed object when no form or menu is open. For
					// a character, any positive ObjecFukidasiTime entry suppresses it. Every
					// object's row is scanned using the length of row 0.
					if(PointerObjec >= 0 && PointerMode != 4 && ModeForm == 0 && ModeMenu == 0)
					{
						j = 0;
						if(ObjecSyurui[PointerObjec] == 0)
						{
							for(i = 0; i < ObjecFukidasiTime[0].Length; i++)
							{
								if(ObjecFukidasiTime[PointerObjec][i] > 0) {j = 1;}
							}
						}
						if(j == 0)
						{
							g.DrawImage(imgMain, -CameraX + ObjecX[PointerObjec] + 4, -CameraY + ObjecY[PointerObjec] - ObjecTakasa[PointerObjec] - 17, 122, 0, 40, 16);
						}
					}
					// A building highlight needs a pointed cell within the same two-cell map
					// margin, no menu, PointerTime above 0 and a MapIndex of 3. In that case
					// MapData holds the building index BP.
					if(PointerBill >= 0 && PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2 && ModeMenu == 0 && PointerTime > 0 && PointerMode != 4)
					{
						if(MapIndex[PointX][PointY] == 3)
						{
							int BP = MapData[PointX][PointY];
							int BT = KentikuKatati[(int)BillKentiku[(int)MapData[PointX][PointY]]];
							// The building's anchor uses the same isometric projection as the
							// tiles, applied to BillPointX/Y. It is corrected by the MTakasaBox
							// entry for MapTakasa%20, raised 15 pixels per MapTakasa/20 step, and
							// lifted a further 24 pixels.
							int BX = -CameraX + BillPointX[(int)BP] * 30 - BillPointY[(int)BP] * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][0];
							int BY = -CameraY + BillPointX[(int)BP] * 15 + BillPointY[(int)BP] * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][1] - 24;
							int BXX = BX + 30;
							int BYY = BY - 30;
							// KentikuKatati picks the outline shape: 0 is a single 60×29 piece,
							// and 1, 2 and 3 are built from four pieces at different offsets. The
							// source shifts by 62 pixels whenever KeyAnimeT/60 is odd, so the
							// highlight blinks every 60 ticks.
							if(BT == 0)
							{
								g.DrawImage(imgInterface[4], BX, BY, 62 * (KeyAnimeT / 60 % 2), 0, 60, 29);
							}
							if(BT == 1)
							{
								g.DrawImage(imgInterface[4], BX + 16, BY + 15, 16 + 62 * (KeyAnimeT / 60 % 2), 15, 28, 14);
								g.DrawImage(imgInterface[4], BX + 44, BY, 44 + 62 * (KeyAnimeT / 60 % 2), 0, 16, 29);
								g.DrawImage(imgInterface[4], BX + 16 - 30, BY - 15, 16 + 62 * (KeyAnimeT / 60 % 2), 0, 28, 15);
								g.DrawImage(imgInterface[4], BX - 30, BY - 15, 0 + 62 * (KeyAnimeT / 60 % 2), 0, 16, 29);
							}
							if(BT == 2)
							{
								g.DrawImage(imgInterface[4], BX + 16, BY + 15, 16 + 62 * (KeyAnimeT / 60 % 2), 15, 28, 14);
								g.DrawImage(imgInterface[4], BX + 44 + 30, BY - 15, 44 + 62 * (KeyAnimeT / 60 % 2), 0, 16, 29);
								g.DrawImage(imgInterface[4], BX + 16 + 30, BY - 15, 16 + 62 * (KeyAnimeT / 60 % 2), 0, 28, 15);
								g.DrawImage(imgInterface[4], BX, BY, 0 + 62 * (KeyAnimeT / 60 % 2), 0, 16, 29);
							}
							if(BT == 3)
							{
								g.DrawImage(imgInterface[4], BX + 16, BY + 15, 16 + 62 * (KeyAnimeT / 60 % 2), 15, 28, 14);
								g.DrawImage(imgInterface[4], BX + 44 + 30, BY - 15, 44 + 62 * (KeyAnimeT / 60 % 2), 0, 16, 29);
								g.DrawImage(imgInterface[4], BX + 16, BY - 30, 16 + 62 * (KeyAnimeT / 60 % 2), 0, 28, 15);
								g.DrawImage(imgInterface[4], BX - 30, BY - 15, 0 + 62 * (KeyAnimeT / 60 % 2), 0, 16, 29);
							}
						}
					}
				}
				DebugCode = 10300;
				// _draw2 runs last inside the try. It draws over everything above, and any
				// exception it throws is caught here too.
				_draw2(g);
			} catch (Exception e) {
				// An exception abandons the rest of the frame. It is only logged when Config.PRINT
				// is set, and the clips are still cleared below.
				if (Config.PRINT) {
					bririlin.unity.util.Log.Info(e);
				}
			}

            // Both clips are cleared on every exit that reaches here, including after a caught
            // exception.
            Seb.ClearClip ();
            g.ClearClip ();
			
			return true;
		}
	}
}
