/*
 * Draws one frame of the game view: the offscreen map image, the touch regions, the bottom status
 * and message bars, the building info panel and the top date and funds bar. Most state is shared
 * through static fields of GameForm. ModeFormZenkai holds the ModeForm seen on the previous frame,
 * and _draw compares it to ModeForm in many places to decide what must be repainted or
 * invalidated. It is written only at the very end of _draw, so every comparison sees last frame's
 * mode. menuHiY adds up the heights of the bottom bars drawn this frame, so each later panel sits
 * above the ones before it.
 */
using bririlin;
using System.IO;
using main;
using surface;
using bririlin.unity;
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.graphics;

namespace form
{
	public partial class GameForm : MyFormBase
	{
        /// <summary>
        /// Setting the previous mode to -1 makes the next _draw see a mode change (unless ModeForm
        /// is itself -1). That clears MapDrawFlag, also clears OffScreenMode and RefreshMode when
        /// ModeForm is positive, and repaints the date and funds header in main mode.
        /// </summary>
        public void ResetOffscreenImage(){
            form.GameForm.ModeFormZenkai = -1;
        }
        /// <summary>
        /// Draws the current zoom percentage in blue at the right edge of the game area, but
        /// nothing while formMan_ reports a capture in progress.
        /// </summary>
        public void _drawOrigin(Graphics g)
        {
			if (formMan_.IsCapturing())
				return;
			
			g.SetColor(0, 0, 255);
			g.DrawString(scale_+ "%", view_.GetGameWidth(), 25, 4);
        }

		public void _draw( Graphics g )
		{			
			// Read once per frame and passed unchanged to every DrawMoney and DrawFukiInfo call
			// below.
			bool	keimousi_ = main.AppData.GetInstance().sysSave_.ints[13] == 1;
			// たとえば、PC標準のサイズから、少し縦長サイズに変形されているとき、どのように
			// オフセットを入れて描いてあげればセンタリングできるか考える
			// 横幅は240で固定と考え、標準の 240x320 に対し、320/240 * 標準解像度の縦サイズを入れてあげれば、センタリングできるはず
			int val1 = view_.GetGameWidth() * 100 / 60;
			int val2 = view_.GetGameHeight() * 100 / 60;
			// errorFunc_ is overwritten with a different number before each stage of this method
			// (5010, 5400, 10360, 10380).
			errorFunc_ = 5010;
			// Judging by the other DrawScaledImage calls, which take the destination rectangle
			// first and the source second, this scales a GetGameWidth by GetGameHeight region of
			// the offscreen image into the VIEW_W by VIEW_H area at the origin.
			g.DrawScaledImage(offGameScreen_.Image, 0, 0, VIEW_W, VIEW_H, 0, 0, GetGameWidth(), GetGameHeight());

			errorFunc_ = 5400;
			DisplayX  = GetGameWidth();
			DisplayY  = GetGameHeight();

			// While touch 17 already holds a first touch, its region grows to a 2000 by 2000
			// square around the view with the pinch padding flag, so a drag or pinch keeps
			// tracking outside the view. Otherwise the region covers the view plus 23 extra rows.
			if (view_.CheckFirstTouch(17))
			{
				GameView.AddTouch(g, 17, -1000, -1000, 2000, 2000, 0, TouchOption.Drag(1, 1).Flag( PINCH_SACLE_PADDING ));
			}
			else
			{
				GameView.AddTouch(g, 17,                         0,                0, VIEW_W,     VIEW_H+23, 0, TouchOption.Drag(1, 1));
			}
			// Touch region 4 is registered only while state_ is 0. It spans the view width from
			// y=-200 down to y=33.
			if (state_ == 0)
			{
				GameView.AddTouch(g,  4,                         0,               -200, VIEW_W,   0+233,  22, TouchOption.Create(32));
			}
			
			Font oldFont = g.GetFont(null);
			
			// オフスクリーン描画

			int oldOffscreenMode = 0;
			int oldOffscreenMode2 = 0;

			Graphics oldOffscreenGraphics = g;
			int oldImageMaxW = VIEW_W;
			int oldImageMaxH = VIEW_H;

			// OffScreenMode 1, or a switch into any positive mode since last frame, resets all
			// three flags.
			if (form.GameForm.OffScreenMode == 1 || (form.GameForm.ModeFormZenkai != form.GameForm.ModeForm && form.GameForm.ModeForm > 0))
			{
				form.GameForm.OffScreenMode = 0;
				form.GameForm.RefreshMode = 0;
				form.GameForm.MapDrawFlag = 0;
			}
			// 再描画
			if (form.GameForm.ModeFormZenkai != form.GameForm.ModeForm)
			{
				form.GameForm.MapDrawFlag = 0;
			}
			// 描画範囲指定
			if (form.GameForm.CameraZenkaiY - form.GameForm.CameraY > 20 ||
				form.GameForm.CameraZenkaiY - form.GameForm.CameraY < -20 ||
				form.GameForm.CameraZenkaiX - form.GameForm.CameraX > 20 ||
				form.GameForm.CameraZenkaiX - form.GameForm.CameraX < -20)
			{
				form.GameForm.MapDrawFlag = 0;
			}

			// オブジェのxy描画位置ソート
			if (form.GameForm.ObjecRefresh != 0)
			{
				// ObjecUpDown is refilled with the identity order 0..ObjecMax-1 before CheckTown
				// runs. The flag is then cleared, so this happens once per request and not every
				// frame.
				for(int obj=0;obj<form.GameForm.ObjecMax;obj++)
				{
					form.GameForm.ObjecUpDown[obj] = (short)obj;
				}
				CheckTown();
				form.GameForm.ObjecRefresh = 0;
			}

			// Runs in mode 0, on the frame the mode changed, in mode 1, with the menu open, or in
			// key and save modes. The drag frame inside is still skipped for ModeForm 4.
			if (((form.GameForm.ModeForm == 0 || form.GameForm.ModeFormZenkai != form.GameForm.ModeForm)) ||
				(form.GameForm.ModeForm == 1 || form.GameForm.ModeMenu == 1)  ||
				(form.GameForm.ModeForm == (int)form.enumGameForm.MODE_KEY || form.GameForm.ModeForm == (int)form.enumGameForm.MODE_SAVE))
			{
				if (form.GameForm.ModeForm != 4)
				{
					if (form.GameForm.PointerMode == 1 || form.GameForm.PointerMode == 3)
					{
						if (view_.CheckFirstTouch(17))
						{
							// 画面の外枠描画
							if (touchBuildDrag_)
							{
								// ダブルタン対策
								if (form.GameForm.PointX >=  2 && form.GameForm.PointY >=  2 &&
									form.GameForm.PointX <  form.GameForm.MapMaxX-2 && form.GameForm.PointY <  form.GameForm.MapMaxY-2)
								{
									// The tile must lie at least 2 cells inside every map edge,
									// the same margin used before MapTakasa and MapData are
									// indexed elsewhere in this method.
									errorFunc_ = 10360;

									// 右下 左下 左上 右上

									touchBuildDragFrame_++;
									// touchBuildDragFrame_ counts frames of the drag. Alpha stays
									// at 255 for the first 20 frames; after that it comes from
									// Graph.Easing with 255, 0, 20 and the frames past 20. The
									// markers are drawn only while that result is positive.
									int alp = 255;

									if( touchBuildDragFrame_ > 20 )
									{
										alp = bririlin.unity.graph.Graph.Easing( 255, 0, 20, touchBuildDragFrame_ - 20, 0 );
									}
									
									if( alp > 0 )
									{
										g.SetRenderMode(1, alp);
										// Isometric projection of the tile: x moves 30 per step of
										// PointX-PointY, y moves 15 per step of PointX+PointY, and
										// y rises 15 per 20 units of MapTakasa, all scaled by
										// scale_ percent. Example: PointX=5, PointY=3, camera 0,
										// height 40, scale 100 gives x=30*2+30=90 and
										// y=15*8-15*2+15=105.
										int x1 = 0 + (-form.GameForm.CameraX		+ form.GameForm.PointX * 30 - form.GameForm.PointY * 30 +  30) * form.GameForm.scale_ / 100;
										int y1 = 0 + (-form.GameForm.CameraY		+ form.GameForm.PointX * 15 + form.GameForm.PointY * 15 -  15 * (form.GameForm.MapTakasa[form.GameForm.PointX][form.GameForm.PointY]/20) + 15) * form.GameForm.scale_ /100;
										
										// The four markers sit at ±60 horizontally and ±30
										// vertically around the tile centre, using frames 0 to 3
										// of sprite set 2. The fourth marker has an extra -2,-7
										// shift.
										apdat_.resComTouch_.DrawSeb(g, (float)x1+60, (float)y1-30, 2, 0);
										apdat_.resComTouch_.DrawSeb(g, (float)x1+60, (float)y1+30, 2, 1);
										apdat_.resComTouch_.DrawSeb(g, (float)x1-60, (float)y1+30, 2, 2);
										apdat_.resComTouch_.DrawSeb(g, (float)x1-60-2, (float)y1-30-7, 2, 3);
										
										g.SetRenderMode();
									}
								}


								// Edge hints follow the last touch point: w is the view width and
								// h the height less 22. The top band starts below the 23-row
								// header, so the top test is ty < 47.
								errorFunc_ = 10380;
								int tx = view_.lastTouchX;
								int ty = view_.lastTouchY;
								
								int  w = VIEW_W;
								int  h = VIEW_H - 22;

								if (ty < 23+24)
								{
									// 黒枠射出
									apdat_.DrawSebScale(g, 0, 0+23, apdat_.resComTouch_.seb[0], 0, w, -1);
									// 矢印
									apdat_.resComTouch_.DrawSeb(g, (float)0+w/2, (float)0+23, 1, 0);
								}
								// Each edge that the touch is within 24 pixels of gets a black
								// strip stretched along that edge, plus an arrow at the edge's
								// midpoint.
								if (tx > 0+w-24)
								{
									apdat_.DrawSebScale(g, 0+w, 0+23, apdat_.resComTouch_.seb[0], 1, -1, h);
									apdat_.resComTouch_.DrawSeb(g, (float)0+w, (float)0+23+h/2, 1, 1);
								}
								// With VIEW_H=320, h=298 and this fires for ty > 275.
								if (ty > 0+23+h-22-24)
								{
									apdat_.DrawSebScale(g, 0, 0+1+h, apdat_.resComTouch_.seb[0], 2, w, -1);
									apdat_.resComTouch_.DrawSeb(g, (float)0+w/2, (float)0+h-1, 1, 2);
								}
								if (tx < 0+24)
								{
									apdat_.DrawSebScale(g, 0, 0+23, apdat_.resComTouch_.seb[0], 3, -1, h);
									apdat_.resComTouch_.DrawSeb(g, (float)0, (float)0+23+h/2, 1, 3);
								}
							}
						}
					}
					// Clip is cleared whenever this branch runs outside mode 4, even if no frame
					// was drawn.
					g.ClearClip();
				}

			}

			
			// マップ上のメッセージ描画
			// インターフェース

            int offsetView = view_.GetSideSoftWidth();
            // The HUD is designed 240 wide. offsetView is the margin on each side, and viewW is
            // held to at least two margins plus 240.
            int viewW = AppData.ClampMin(view_.GetGameWidth(), offsetView * 2 + 240 );

            // Ratio of the space between the margins to 240, used to place right-hand text.
            // Example: width 400 with margins of 40 gives 320/240 ≈ 1.33, so 232*scale ≈ 309.
            float scale = (viewW - offsetView * 2) / 240f;

            float laftx  = offsetView - 1.0f * scale;
            float lafty  = 0 + form.GameForm.VIEW_H - 25 + 4;
            float laftw  = 116 * scale;
            float lafth  = 20;

            // menuHiY starts at 0 and grows by each bottom bar's height. kx is scratch reused for
            // several unrelated offsets below.
            int menuHiY = 0;
            int kx = 0;

			if (form.GameForm.MessageTime > 0	&&
				form.GameForm.ModeForm == (int)form.enumGameForm.MODE_LIVE		&&
				form.GameForm.ModeMenu == 0)
			{
				// Moves the origin so that a 240-high design area ends at the bottom of the game
				// height, starting at the left margin.
				g.SetOrigin( offsetView, view_.GetGameHeight() - 240 );

				int dh = 0;
				// Bar height grows 7 per step as MessageTime falls below 55 (54→7, 53→14, 52→21)
				// and is capped at 21. At MessageTime 3 or less it shrinks instead (3→21, 2→14,
				// 1→7).
				dh = (55-(int)form.GameForm.MessageTime)*7;
				
				if (dh> 21)	dh = 21;
				// すぐ消えるときは縦長にならないように
				if (form.GameForm.MessageTime <= 3) dh = form.GameForm.MessageTime*7;
				
				// メッセージウィンドゥ

				menuHiY += dh;
                // Draws rows from y=25 of the interface image, dh tall, stretched across the width
                // between the margins so the bar unrolls upward from the bottom.
                g.DrawScaledImage(imgInterface[0], 0, (int)240 - menuHiY, viewW - offsetView * 2, dh, 0, 25, 240, dh);

				int dx = 0;

				// アイコン
				if (form.GameForm.MessageIcon == -1)
				{
					// Icon -1 and icon -2 pick two sprites, 6 and 17 wide, that bob one pixel
					// every 6 ticks via (MessageTime/6)%2. dx then pushes the text right past the
					// icon.
					g.DrawImage(imgMain, 8, 224 - (form.GameForm.MessageTime/6)%2-3+24-menuHiY, 101, 11, 6, 14);
					dx = 12;
				}
				else if (form.GameForm.MessageIcon == -2)
				{
					g.DrawImage(imgMain, 8, 224 - (form.GameForm.MessageTime/6)%2-3+24-menuHiY,  83, 11, 17, 14);
					dx = 23;
				}
				else if (form.GameForm.MessageIcon >= 0 && form.GameForm.HumanEnabled[form.GameForm.MessageIcon] > 0)
				{
					// A non-negative icon is a human index. The face is drawn only if that human
					// is enabled, clipped to 19 rows. Any other value draws no icon and leaves dx
					// at 0.
					g.SetClip(0, 240-menuHiY, 240, 19);
					DrawHuman(g, 6, 0+240-menuHiY, HumanFace(form.GameForm.MessageIcon), HumanBody(form.GameForm.MessageIcon), 3);
					g.ClearClip();
					dx = 20;
				}
				// Colour 0 is dark text and 1 is red; any other value keeps whatever colour was
				// last set.
				if (form.GameForm.MessageColor == 0)
					g.SetColor(30, 30, 30);
				else if (form.GameForm.MessageColor == 1)
				g.SetColor(205, 26, 39);
				g.DrawString(LF("11,,+1"), form.GameForm.MessageText, 8 + dx, 0+257 - menuHiY - 12);
				g.SetOrigin(0, 0);
				
            }
            else if (form.GameForm.ModeForm == (int)form.enumGameForm.MODE_LIVE &&
				form.GameForm.PointerMode == 1)
			{
                g.SetOrigin( offsetView, view_.GetGameHeight() - 240 );

                // The bar scales with MenuTime[1]: at 2 it is full width and 21 high, at 0 it is
                // one third of both, through integer division of (MenuTime[1]+1)/3.
                g.DrawScaledImage(imgInterface[0], 0, 0 + 219 + 0 + (form.GameForm.MenuTime[1]+1)/3*0, (viewW - offsetView * 2)*(form.GameForm.MenuTime[1]+1)/3, 21*(form.GameForm.MenuTime[1]+1)/3, 0, 25, 240*(form.GameForm.MenuTime[1]+1)/3, 21*(form.GameForm.MenuTime[1]+1)/3);

				g.SetColor(30, 30, 30);
				
				// Construction mode 10 is the two-click kind: step 0 asks for the start tile, and
				// later steps price the run from the start tile toward the pointer.
				if (form.GameForm.KentikuMode[form.GameForm.KentikuPointIndex[form.GameForm.PointerIndex]] == 10)
				{
					if (form.GameForm.KentikuStep == 0)
					{
						g.DrawString(LT("どこから<0>を敷きますか？", LT(form.GameForm.KentikuName[form.GameForm.KentikuPointIndex[form.GameForm.PointerIndex]])), 8, 224);
					}
					else
					{
						//	コスト計算
						int num = 0;
						// The quadrant is chosen by comparing the pointer to the start tile's
						// screen point, 30*(KX-KY)+30 and 15*(KX+KY)+15. Example: KX=4, KY=2 gives
						// (90,105); a pointer at (100,90) takes this first branch and walks Y down
						// from KentikuY to KentikuY2 inclusive. Ties go to the first branch that
						// matches, and a run whose end lies behind its start loops zero times.
						if (form.GameForm.KentikuX * 30 - form.GameForm.KentikuY * 30 + 30 <= form.GameForm.PointerX && form.GameForm.KentikuX * 15 + form.GameForm.KentikuY * 15 + 15 >= form.GameForm.PointerY)
						{
							// 道を右マウス方向に敷き詰め
							for (int si=0; si<=form.GameForm.KentikuY-form.GameForm.KentikuY2; si++)
							{
								// num adds up what SimMyRoad returns for each tile along the run.
								num += SimMyRoad(form.GameForm.KentikuX, form.GameForm.KentikuY-si, form.GameForm.PointerIndex-120, 2);
							}
						}
						else if (form.GameForm.KentikuX * 30 - form.GameForm.KentikuY * 30 + 30 <= form.GameForm.PointerX && form.GameForm.KentikuX * 15 + form.GameForm.KentikuY * 15 + 15 <= form.GameForm.PointerY)
						{
							// 道を左下マウス方向に敷き詰め
							for (int si=0; si<=form.GameForm.KentikuX2-form.GameForm.KentikuX; si++)
							{
								num += SimMyRoad(form.GameForm.KentikuX+si, form.GameForm.KentikuY, form.GameForm.PointerIndex-120, 2);
							}
						}
						else if (form.GameForm.KentikuX * 30 - form.GameForm.KentikuY * 30 + 30 >= form.GameForm.PointerX && form.GameForm.KentikuX * 15 + form.GameForm.KentikuY * 15 + 15 <= form.GameForm.PointerY)
						{
							// 道を左マウス方向に敷き詰め
							for (int si=0; si<=form.GameForm.KentikuY2-form.GameForm.KentikuY; si++)
							{
								num += SimMyRoad(form.GameForm.KentikuX, form.GameForm.KentikuY+si, form.GameForm.PointerIndex-120, 2);
							}
						}
						else if (form.GameForm.KentikuX * 30 - form.GameForm.KentikuY * 30 + 30 >= form.GameForm.PointerX && form.GameForm.KentikuX * 15 + form.GameForm.KentikuY * 15 + 15 >= form.GameForm.PointerY)
						{
							// 道を右上マウスに敷き詰め
							for (int si=0; si<=form.GameForm.KentikuX-form.GameForm.KentikuX2; si++)
							{
								num += SimMyRoad(form.GameForm.KentikuX-si, form.GameForm.KentikuY, form.GameForm.PointerIndex-120, 2);
							}
						}

						g.DrawString("どこまで敷きますか", 8, 224);

						// Total cost is the tile count times the unit cost of the selected
						// construction. It is blue when Shikin covers it and red otherwise.
						int kosuto = num * form.GameForm.KentikuHiyou[form.GameForm.KentikuPointIndex[form.GameForm.PointerIndex]];
						if (kosuto <= form.GameForm.Shikin)
						{
							g.SetColor(0, 36, 170);
						}
						else
						{
							g.SetColor(205, 26, 39);
						}
						g.DrawString(LT("費用 <0>", YEN("万", kosuto)), (int)(232*scale), 224, 4);
					}
				}
				else if (form.GameForm.PointerIndex == 2)	// 破壊
				{
					g.SetColor(	205,	26,	39);
					// Step 0 shows the single-tile cost, but only while the pointer tile is inside
					// the 2-cell margin.
					if (form.GameForm.KentikuStep == 0)
					{
						g.DrawString("どこを破壊しますか？", 8, 224);
						if (form.GameForm.PointX >=  2 && form.GameForm.PointY >=  2 && form.GameForm.PointX <  form.GameForm.MapMaxX-2 && form.GameForm.PointY <  form.GameForm.MapMaxY-2)
						{
							g.DrawString(LT("費用 <0>", YEN("万", HakaiCost(form.GameForm.PointX, form.GameForm.PointY))), (int)(232*scale), 224, 4);
						}
					}
					else
					{
						int kouj = 0;
						int tei = 0;
						kx = 0;
						if (form.GameForm.KentikuX >=  2 && form.GameForm.KentikuY >=  2 &&
						    form.GameForm.KentikuX <  form.GameForm.MapMaxX-2 && form.GameForm.KentikuY <  form.GameForm.MapMaxY-2)
						{
							// The start tile's MapData/20 sets the group being demolished. Along
							// the run, only tiles in the same group and inside the margin add
							// their HakaiCost. Example: a start value of 45 is group 2, so a tile
							// of 47 counts and a tile of 60 does not. If the start tile is out of
							// bounds, tei stays 0.
							kouj = form.GameForm.MapData[form.GameForm.KentikuX][form.GameForm.KentikuY];
							if (form.GameForm.KentikuX * 30 - form.GameForm.KentikuY * 30 + 30 <= form.GameForm.PointerX && form.GameForm.KentikuX * 15 + form.GameForm.KentikuY * 15 + 15 >= form.GameForm.PointerY)
							{
								for (int si=0; si<=form.GameForm.KentikuY-form.GameForm.KentikuY2; si++)
								{
									if (form.GameForm.KentikuX >=  2 && form.GameForm.KentikuY-si >=  2 &&
									    form.GameForm.KentikuX <  form.GameForm.MapMaxX-2 && form.GameForm.KentikuY-si <  form.GameForm.MapMaxY-2)
									{
										if (kouj/20 == form.GameForm.MapData[form.GameForm.KentikuX][form.GameForm.KentikuY-si]/20)
										{
											tei += HakaiCost(form.GameForm.KentikuX, form.GameForm.KentikuY-si);
										}
									}
								}
							}
							else if (form.GameForm.KentikuX * 30 - form.GameForm.KentikuY * 30 + 30 <= form.GameForm.PointerX && form.GameForm.KentikuX * 15 + form.GameForm.KentikuY * 15 + 15 <= form.GameForm.PointerY)
							{
								for (int si=0; si<=form.GameForm.KentikuX2-form.GameForm.KentikuX; si++)
								{
									if (form.GameForm.KentikuX+si >=  2 && form.GameForm.KentikuY >=  2 &&
									    form.GameForm.KentikuX+si <  form.GameForm.MapMaxX-2 && form.GameForm.KentikuY <  form.GameForm.MapMaxY-2)
									{
										if (kouj/20 == form.GameForm.MapData[form.GameForm.KentikuX+si][form.GameForm.KentikuY]/20)
										{
											tei += HakaiCost(form.GameForm.KentikuX+si, form.GameForm.KentikuY);
										}
									}
								}
							}
							else if (form.GameForm.KentikuX * 30 - form.GameForm.KentikuY * 30 + 30 >= form.GameForm.PointerX && form.GameForm.KentikuX * 15 + form.GameForm.KentikuY * 15 + 15 <= form.GameForm.PointerY)
							{
								for (int si=0; si<=form.GameForm.KentikuY2-form.GameForm.KentikuY; si++)
								{
									if (form.GameForm.KentikuX >=  2 && form.GameForm.KentikuY+si >=  2 &&
									    form.GameForm.KentikuX <  form.GameForm.MapMaxX-2 && form.GameForm.KentikuY+si <  form.GameForm.MapMaxY-2)
									{
										if (kouj/20 == form.GameForm.MapData[form.GameForm.KentikuX][form.GameForm.KentikuY+si]/20)
										{
											tei += HakaiCost(form.GameForm.KentikuX, form.GameForm.KentikuY+si);
										}
									}
								}
							}
							else if (form.GameForm.KentikuX * 30 - form.GameForm.KentikuY * 30 + 30 >= form.GameForm.PointerX && form.GameForm.KentikuX * 15 + form.GameForm.KentikuY * 15 + 15 >= form.GameForm.PointerY)
							{
								for (int si=0; si<=form.GameForm.KentikuX-form.GameForm.KentikuX2; si++)
								{
									if (form.GameForm.KentikuX-si >=  2 && form.GameForm.KentikuY >=  2 &&
									    form.GameForm.KentikuX-si <  form.GameForm.MapMaxX-2 && form.GameForm.KentikuY <  form.GameForm.MapMaxY-2)
									{
										if (kouj/20 == form.GameForm.MapData[form.GameForm.KentikuX-si][form.GameForm.KentikuY]/20)
										{
											tei += HakaiCost(form.GameForm.KentikuX-si, form.GameForm.KentikuY);
										}
									}
								}
							}
						}

						g.DrawString("どこまで破壊しますか？", 8, 224);
						g.DrawString(LT("費用 <0>", YEN("万", tei)), (int)(232*scale), 224, 4);
					}
				}
				else if (form.GameForm.PointX >=  2 && form.GameForm.PointY >=  2 && form.GameForm.PointX <  form.GameForm.MapMaxX-2 && form.GameForm.PointY <  form.GameForm.MapMaxY-2)
				{
					// 価格確認
					int koukin = MapNedan(form.GameForm.PointX, form.GameForm.PointY);
					// 建物に合わせて、地価の確認方法を変える
					if (form.GameForm.KentikuKatati[form.GameForm.KentikuPointIndex[form.GameForm.PointerIndex]] == 1)
					{
						koukin	+=	MapNedan(form.GameForm.PointX+1, form.GameForm.PointY);
					}
					else if (form.GameForm.KentikuKatati[form.GameForm.KentikuPointIndex[form.GameForm.PointerIndex]] == 2)
					{
						koukin	+=	MapNedan(form.GameForm.PointX, form.GameForm.PointY-1);
					}
					else if (form.GameForm.KentikuKatati[form.GameForm.KentikuPointIndex[form.GameForm.PointerIndex]] == 3)
					{
						koukin	+=	MapNedan(form.GameForm.PointX, form.GameForm.PointY-1);
						koukin	+=	MapNedan(form.GameForm.PointX+1, form.GameForm.PointY);
						koukin	+=	MapNedan(form.GameForm.PointX+1, form.GameForm.PointY-1);
					}
					

					g.DrawString(LT("住所(<0>,<1>) 地価 ", form.GameForm.PointX + "\t" + form.GameForm.PointY + "\t" + YEN("万", koukin)), 8, 224);

					// Shown total is land price plus construction cost. Example: Katati 3 with
					// every tile priced 10 and a cost of 100 gives 40+100=140, coloured by whether
					// Shikin covers it.
					int kosuto = koukin + form.GameForm.KentikuHiyou[form.GameForm.KentikuPointIndex[form.GameForm.PointerIndex]];
					if (kosuto <= form.GameForm.Shikin)
					{
						g.SetColor(0, 36, 170);
					}
					else
					{
						g.SetColor(205, 26, 39);
					}
					g.DrawString(LT("計 <0>", YEN("万", kosuto)), (int)(232*scale), 224, 4);
				}

				// The build bar is always 21 high, so panels drawn later start 21 rows higher.
				menuHiY += 21;
                g.SetOrigin(0, 0);
			}
			else if (form.GameForm.ModeForm == (int)form.enumGameForm.MODE_LIVE && form.GameForm.PointerMode == 3)
			{
				g.SetOrigin( offsetView, view_.GetGameHeight() - 240 );

				g.DrawScaledImage(imgInterface[0], 0 , 0+219, viewW- offsetView * 2, 21, 0, 25, 240, 21);
				g.DrawString("どこに引越しますか？", 8, 224);
				// The relocation cost shown is the HakaiCost of the pointer tile.
				g.DrawString(LT("費用 <0>", YEN("万", HakaiCost(form.GameForm.PointX, form.GameForm.PointY))), (int)(232*scale), 224, 4);
				menuHiY += 21;
				// 終わったら戻す

				
				g.SetOrigin(0, 0);
			}
			else if (form.GameForm.ModeForm == (int)form.enumGameForm.MODE_LIVE && form.GameForm.PointerMode == 4)
			{
				// The photo overlay is drawn without SetOrigin, at fixed positions in the 240-wide
				// layout.
				g.DrawImage(imgInterface[0], 0 , 0+219, 0, 25, 240, 21);
				g.DrawImage(imgDataIcon, 210, 0+213, 88, 35, 20, 26);

				// kx cycles 0,1,2 every 5 KeyAnimeT ticks, so the four corner brackets move
				// diagonally by up to 2 pixels.
				kx = (form.GameForm.KeyAnimeT / 5) % 3;
				g.DrawImage(imgMain, 0+214-kx, 0+34+kx, 14, 100, 13, 13);
				g.DrawImage(imgMain, 0+214-kx, 0+193-kx, 14, 113, 13, 13);
				g.DrawImage(imgMain, 0+13+kx,  0+193-kx, 1, 113, 13, 13);
				g.DrawImage(imgMain, 0+13+kx,  0+34+kx, 1, 100, 13, 13);
				g.DrawImage(imgMain, 108, 108, 28, 101, 24, 24);
				
				g.SetColor(	30,	30,	30);
				g.DrawString("委員会に送る写真を撮影します", 8, 224);
				
				if (form.GameForm.TaikaiCameraTime > 0)
				{
					// Shutter bars by TaikaiCameraTime: 1→1, 2→60, 3→120, 4→60, 5→30 rows, closing
					// from y=21 downward and from y=219 upward. Values above 5 leave kx at 0, so
					// nothing is filled.
					kx = 0;
					if (form.GameForm.TaikaiCameraTime <= 1)
					{
						kx = 1;
					}
					else if (form.GameForm.TaikaiCameraTime == 2)
					{
						kx = 60;
					}
					else if (form.GameForm.TaikaiCameraTime == 3)
					{
						kx = 120;
					}
					else if (form.GameForm.TaikaiCameraTime == 4)
					{
						kx = 60;
					}
					else if (form.GameForm.TaikaiCameraTime == 5)
					{
						kx = 30;
					}
					
					g.FillRect(0, 21, 240, kx);	// 黒射出
					g.FillRect(0, 219-kx, 240, kx);	// 黒射出
				}

				menuHiY += 21;
			}


			// infoOn is set only outside the drag pointer modes, with the pointer on a building or
			// on an object of kind 0, no menu open, and in live mode.
			bool infoOn = false;
			if (form.GameForm.PointerMode != (int)form.enumGameForm.DRAWMAP_DRAG &&
			    form.GameForm.PointerMode != (int)form.enumGameForm.DRAWMAP_DRAG_2 &&
			    form.GameForm.PointerMode != (int)form.enumGameForm.DRAWMAP_DRAG_DELETE)
			{
				if ((form.GameForm.PointerBill >= 0 || (form.GameForm.PointerObjec >= 0 && form.GameForm.ObjecSyurui[form.GameForm.PointerObjec] == 0)) &&
				    form.GameForm.ModeMenu == 0 && form.GameForm.ModeForm == (int)form.enumGameForm.MODE_LIVE)
				{
					if (form.GameForm.PointerTime > 0 || form.GameForm.PointerMode == (int)form.enumGameForm.DRAWMAP_ON_MOUSE_2)
					{
						form.GameForm.PointerInfoOut = 1;
						// PointerInfoTime climbs by one per frame, up to 3, while the info should
						// show. When it should not, it falls by one per frame in live mode, down
						// to 0.
						form.GameForm.PointerInfoTime++;
						form.GameForm.PointerInfoObjec = form.GameForm.PointerObjec;
						form.GameForm.PointerInfoBill = form.GameForm.PointerBill;
						if (form.GameForm.PointerInfoTime >= 3)
							form.GameForm.PointerInfoTime = 3;
						infoOn = true;
					}
				}
			}
			if (!infoOn)
			{
				if (form.GameForm.ModeForm == (int)form.enumGameForm.MODE_LIVE)
				{
					form.GameForm.PointerInfoOut = 0;
					form.GameForm.PointerInfoTime--;
					if (form.GameForm.PointerInfoTime < 0)
						form.GameForm.PointerInfoTime = 0;
				}
			}
			// Outside the click and second hover pointer modes, the panel is hidden at once
			// whatever the timer held.
			if(form.GameForm.PointerMode != (int)form.enumGameForm.DRAWMAP_CLICK && form.GameForm.PointerMode != (int)form.enumGameForm.DRAWMAP_ON_MOUSE_2 )
			{
				form.GameForm.PointerInfoTime = 0;
			}

			// A touch-down, or leaving live mode, turns any started timer into 30. The height
			// formula below caps this at 21.
			if (TDown == 1 || form.GameForm.ModeForm != (int)form.enumGameForm.MODE_LIVE)
			{
				if (form.GameForm.PointerInfoTime >= 1)
				{
					form.GameForm.PointerInfoTime = 30;
				}
			}

			if (form.GameForm.PointerInfoTime > 0 && form.GameForm.ModeMenu == 0 && form.GameForm.ModeForm == (int)form.enumGameForm.MODE_LIVE)
			{
				// The building shown is the pointed building, or, when an object is selected, the
				// home of that object's human.
				int humbk = form.GameForm.PointerInfoBill;
				if (form.GameForm.PointerInfoObjec >= 0)
				{
					humbk = form.GameForm.HumanHome[form.GameForm.ObjecHuman[form.GameForm.PointerInfoObjec]];
				}

                g.SetOrigin( offsetView, view_.GetGameHeight() - 240 );

				
				if (humbk >= 0)
				{
					// Panel height is 7 per timer step, capped at 21: timer values 1, 2 and 3 give
					// 7, 14 and 21 rows.
					kx = form.GameForm.PointerInfoTime * 7;

					if (kx> 21)	kx = 21;

					menuHiY += kx;

                    g.DrawScaledImage(imgInterface[0], 0, 0 + 240 - menuHiY, viewW - offsetView * 2, kx, 0, 25, 240, kx);
					g.SetClip(0, 240-menuHiY, view_.GetGameWidth(), kx);

					if (form.GameForm.KentikuMode[form.GameForm.BillKentiku[humbk]] == 1)	//アパート
					{
						// ジュウミン数を得る
						form.GameForm.TListMax = 0;
						// TList is shared scratch. It is rebuilt here with every enabled human
						// whose home is this building, and TListMax is its count.
						for(int i=0;i<form.GameForm.HumanMax;i++)
						{
							if( form.GameForm.HumanEnabled[i] > 0 && form.GameForm.HumanHome[i] == humbk)
                            {
                                form.GameForm.TList[form.GameForm.TListMax++] = i;
                            }
						}
						
						if (form.GameForm.TListMax > 0)
						{
							// The face is clipped to at most 19 rows. The clip then goes back to
							// the full panel height for the text.
							int kx2 = kx;
							if (kx2 > 19)
								kx2 = 19;
							g.SetClip(0, 240-menuHiY, view_.GetGameWidth(), kx2);
							
							DrawHuman(g, 6, 240-menuHiY, HumanFace(form.GameForm.TList[0]), HumanBody(form.GameForm.TList[0]), 3);
							g.SetClip(0, 240-menuHiY, view_.GetGameWidth(), kx);
							g.SetColor(	60,	100,	200);
							g.DrawString(LF("11,,+1"), form.GameForm.JobName[form.GameForm.ZyuminJobIndex[form.GameForm.HumanZyumin[form.GameForm.TList[0]]]], (int)(106*scale), 0+257-menuHiY-12);
							g.SetColor(	30, 30, 30);
							g.DrawString(LF("11,,+1"), form.GameForm.ZyuminName[form.GameForm.HumanZyumin[form.GameForm.TList[0]]], 28, 0+257-menuHiY-12);
						}
						else
						{
							g.SetColor(	30,	30,	30);
							g.DrawString(LF("11,,+1"), form.GameForm.KentikuName[form.GameForm.BillKentiku[humbk]], 10, 0+257-menuHiY-12);
						}
						
						g.SetColor(	60,	100,	200);
						g.DrawString(LF("11,,+1"), "地価", (int)(166*scale), 0+257-menuHiY-12);
						int koukin = MapNedan(form.GameForm.BillPointX[humbk], form.GameForm.BillPointY[humbk]);
						DrawMoney(g, (int)(224*scale), 240+6-menuHiY, koukin, DRAWMONEY_MODE_NORMAL, NedanColor(koukin), keimousi_);
						
						g.ClearClip();
						
						int kw = 0;
						// The balloon is anchored at 221-menuHiY, just above the stacked bottom
						// bars. It shows the first resident's savings.
						int kh = 200-menuHiY;
						kh = kh+21;
						
						if (form.GameForm.TListMax > 0)
							DrawFukiInfo(g, 0, kw, kh, form.GameForm.HumanChokin[form.GameForm.TList[0]], keimousi_);
						
					}
					else //ビル
					{
						kx = 0;
						if (kx == 0)
						{
							g.SetColor(	30,	30,	30);
							// Aisyo values up to 6 pick a 15-pixel icon at x=1+15*Aisyo and move
							// the name to x=27 to make room. Larger values draw the name alone at
							// x=6.
							if (form.GameForm.KentikuAisyo[form.GameForm.BillKentiku[humbk]] <= 6)
							{
								g.DrawString(LF("11,,+1"), form.GameForm.KentikuName[form.GameForm.BillKentiku[humbk]], 27, 0+257-menuHiY-12);
								g.DrawImage(imgMain, 8, 0+244-menuHiY, 1 + 15*form.GameForm.KentikuAisyo[form.GameForm.BillKentiku[humbk]], 84, 15, 15);
							}
							else
							{
								g.DrawString(LF("11,,+1"), form.GameForm.KentikuName[form.GameForm.BillKentiku[humbk]], 6, 0+257-menuHiY-12);
							}
							
							g.SetColor(	60,	100,	200);
							g.DrawString(LF("11,,+1"), "地価", (int)(166*scale), 0+257-menuHiY-12);
							int koukin = MapNedan(form.GameForm.BillPointX[humbk], form.GameForm.BillPointY[humbk]);
							DrawMoney(g, (int)(224*scale), 240+6-menuHiY, koukin, DRAWMONEY_MODE_NORMAL, NedanColor(koukin), keimousi_);
							
							g.ClearClip();
							
							// Only store buildings get the balloon, filled with the building's
							// BillRieki.
							if( form.GameForm.KentikuMode[ form.GameForm.BillKentiku[ humbk ] ] == (int)enumGameForm.KENTIKU_TYPE_STORE )
							{
								int kw = 0;
								int kh = 200-menuHiY;
								kh = kh+21;
								DrawFukiInfo(g, 1, kw, kh, form.GameForm.BillRieki[humbk], keimousi_);
							}
						}
                    }

                    g.SetOrigin(0, 0);
                    g.ClearClip();
				}
			}
           

			if (form.GameForm.MainMode == 1)
			{
				g.ClearClip();
				g.SetColor(	30,	30,	30);
				
				// 画面上のメッセージ
				if (form.GameForm.RefreshDay != form.GameForm.TimeDay || form.GameForm.ModeFormZenkai != form.GameForm.ModeForm)
				{
					kx = 20;
					if (form.GameForm.TimeDay/48+1 >= 1000)
					{
						kx = kx + 10;
					}
					if (form.GameForm.TimeDay/48+1 >= 100)
					{
						kx = kx + 10;
					}
					if (form.GameForm.TimeDay/48+1 >= 10)
					{
						kx = kx + 10;
					}
					if ((form.GameForm.TimeDay/4)%12+1 >= 10)
					{
						kx = kx + 10;
					}
					
					g.DrawScaledImage(imgInterface[0], 0, 0, form.GameForm.VIEW_W, 25, 0, 0, 240, 25);
					g.DrawImage(imgMain,                             7, 3, 149 + 18*form.GameForm.GameSeason, 26, 18, 18);

					kx = 22;
					// The date comes from TimeDay: the year is TimeDay/48+1, capped at 9999.
					// Example: TimeDay=103 gives year 3, month (103/4)%12+1=2 and week 103%4+1=4.
					int nen = form.GameForm.TimeDay/48+1;
					if (nen > 9999)
					{
						nen = 9999;
					}
					// Year digits are drawn from the most significant down, each 10 pixels wide
					// from row 52 of imgNum at x=10*digit. Leading digits are skipped, so kx grows
					// only by the number of digits drawn.
					if (nen >= 1000)
					{
						g.DrawImage(imgNum, 0 + 10  +kx,    5,    0 + 10*(nen/1000%10),  52, 10, 14);
						kx = kx + 10;
					}
					if (nen >= 100)
					{
						g.DrawImage(imgNum, 0 + 10  +kx,    5,    0 + 10*(nen/100%10),  52, 10, 14);
						kx = kx + 10;
					}
					if (nen >= 10)
					{
						g.DrawImage(imgNum, 0 + 10 +kx,    5,    0 + 10*(nen/10%10),  52, 10, 14);
						kx = kx + 10;
					}
					g.DrawImage(imgNum, 0 +10  + kx   ,   5,  0 +10*(nen/1%10),   52, 10, 14);
					g.DrawImage(imgMain,  22 +kx, 5,   97, 31, 13, 13);
					
					// Months 10 to 12 draw a leading digit 1 (source x 10) before the last digit.
					if ((form.GameForm.TimeDay/4)%12+1 >= 10)
					{
						g.DrawImage(imgNum, 36+kx,    5,    10,  52, 10, 14);
						kx = kx + 10;
					}
					g.DrawImage(imgNum, 36+kx,    5,    0 + 10*(((form.GameForm.TimeDay/4)%12+1)%10),  52, 10, 14);
					g.DrawImage(imgMain,  47 +kx, 5,     110, 31,  13, 13);
					g.DrawImage(imgNum, 63 +kx,    5,    0 + 10*((form.GameForm.TimeDay%4)+1),  52, 10, 14);
					g.DrawImage(imgMain,  74 +kx, 5,    123, 31,  14, 13);

                    // The header background was just repainted over the funds, so this forces the
                    // funds block below to redraw on the same frame.
                    form.GameForm.RefreshShikin = -9999;
					
				}
				if (form.GameForm.RefreshShikin != form.GameForm.Shikin || form.GameForm.ModeFormZenkai != form.GameForm.ModeForm)
				{
					form.GameForm.RefreshShikin = form.GameForm.Shikin;

					string ye;
					ye = YEN("万円", form.GameForm.Shikin);

					// Funds are drawn twice: a light copy one pixel lower, then the dark copy on
					// top, giving a shadow.
					g.SetColor(	224,	220,	230);
					g.DrawString(ye, VIEW_W-8-2, 7, 4);
					g.SetColor(	30,	30,	30);
					g.DrawString(ye, VIEW_W-8-2, 6, 4);
				}
				
				if (form.GameForm.TaikaiZikkoStep == 1)
				{
					int ix = 0+213;
					int iy = 0+30;
					int wd = 0;
					wd = 46;
					// The badge is 46 wide: a 44-pixel slice plus a 2-pixel right end piece, with
					// an icon over them. The report value sits at the right edge.
					g.DrawImage(imgDataIcon, 			ix - wd/2, 			iy-1, 28, 					124, wd-2, 17);
					g.DrawImage(imgDataIcon, 		ix - wd/2+wd-2, 	iy-1, 28+51, 				124, 2,    17);
					g.DrawImage(imgDataIcon, 		ix - wd/2+4, 		iy-1, 28+0+49*2, 	  0, 18,   16);

					
					// The last DrawYen argument is 3 for reports of 100 or more and 1 otherwise.
					if (form.GameForm.TaikaiZikkoReport >= 100)
					{
						DrawYen(g, ix+wd/2 -4,  iy+3, form.GameForm.TaikaiZikkoReport, 0, 1, 3);
					}
					else
					{
						DrawYen(g, ix+wd/2 -4,  iy+3, form.GameForm.TaikaiZikkoReport, 0, 1, 1);
					}
				}
				
			}

			// Stored as next frame's previous mode. KAIGI and SYOKUIN store -1 instead, so while
			// either mode is active every frame counts as a mode change and the mode-change
			// redraws repeat each frame.
			form.GameForm.ModeFormZenkai = form.GameForm.ModeForm;
			if (form.GameForm.ModeFormZenkai == (int)enumGameForm.MODE_KAIGI || form.GameForm.ModeFormZenkai == (int)enumGameForm.MODE_SYOKUIN)
			{
				form.GameForm.ModeFormZenkai = -1;
			}
		}
	}
}
