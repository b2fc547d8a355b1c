/*
 * Draws one pass of map overlays on top of the scene, in a fixed back-to-front order: the tile
 * cursor with its pulsing highlight, the building preview with its count label, and the straight
 * build line while KentikuStep is 1. It then draws each visible object's popups (slots 0 to 4 of
 * the ObjecFukidasi arrays), the clouds and their shadows, the demolition burst, and finally the
 * pointer sprite. Everything shares the camera offset, the MapTakasa height grid and the animation
 * counters KeyAnimeT and KeyAnimeMain. The method is not purely a reader: it writes KentikuX2 and
 * KentikuY2, advances and resets BombTime once per call, and overwrites DebugCode at stage
 * boundaries.
 */
using bririlin.unity.ui;
using main;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Every tile position here goes through one projection: screenX = -CameraX + X*30 - Y*30
		/// and screenY = -CameraY + X*15 + Y*15 - 15*(MapTakasa/20). For example, tile (5,3) at
		/// height 40 lands at (60 - CameraX, 90 - CameraY). Each SetRenderMode, LinearFilter and
		/// SetFlipMode change is undone before the next draw, so later layers are not affected.
		/// </summary>
		public void _draw2(Graphics g)
		{
			// The font is only used for measuring text. It sets how far left the count label next
			// to the building preview is moved.
			Font font = g.GetFont(null);
			// Holds the count shown beside the building preview. While the preview sprite is drawn
			// it is 0, so it adds no vertical offset there.
			int billNum = 0;
			// A scratch animation index reused by every popup section below. Each section assigns
			// it before reading it.
			int frame = 0;
			// Reads a saved system setting as a flag. The flag is passed to every DrawMoney call
			// and also widens the money boxes in the slot 3 popups.
			bool altMoney = AppData.GetInstance().sysSave_.ints[13] == 1;
			// Cursor and build-line overlays are drawn only in pointer modes 1 and 3.
			if (PointerMode == 1 || PointerMode == 3)
			{
				// PointerIndex 2 uses the cursor sprite at source x 0 and adds a small three-frame
				// marker. Every other index uses the sprite at source x 60 and may show a building
				// preview.
				if (PointerIndex == 2)
				{
					int heightOffset = 0;
					int outOfMap = 0;
					// The cursor is treated as on the map only when it is at least 2 tiles inside
					// every edge. Outside that margin the height lookup is skipped, the cursor
					// stays at ground level, and a "no" mark is drawn on it.
					if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2)
					{
						// MapTakasa / 20 is the height level; each level lifts the tile 15 px. For
						// example, a value of 47 gives level 2, which is -30 px.
						heightOffset = -(15 * (MapTakasa[PointX][PointY] / 20));
					}
					else
					{
						outOfMap = 1;
					}
					g.DrawImage(imgComTouch_, (float)(-(float)CameraX + PointX * 30 - PointY * 30), (float)(-(float)CameraY + PointX * 15 + PointY * 15 + heightOffset), 0, 0, 60, 29);
					// A 13-step cycle (0 to 12) driven by KeyAnimeT. It controls both the marker
					// frame and the pulse.
					int animeFrame = KeyAnimeT % 13;
					// The marker moves through three sprites: frames 0-2 use the one at source x
					// 158, frames 3-5 the one at 140, and frames 6-12 the one at 122. Each has its
					// own small position nudge.
					if (animeFrame <= 2)
					{
						g.DrawImage(imgComTouch_, (float)(-(float)CameraX + PointX * 30 - PointY * 30 + 20 + 17), (float)(-(float)CameraY + PointX * 15 + PointY * 15 + heightOffset + 1 - 2), 158, 74, 18, 18);
					}
					else if (animeFrame <= 5)
					{
						g.DrawImage(imgComTouch_, (float)(-(float)CameraX + PointX * 30 - PointY * 30 + 20 + 6), (float)(-(float)CameraY + PointX * 15 + PointY * 15 + heightOffset + 2 - 2), 140, 74, 18, 18);
					}
					else
					{
						g.DrawImage(imgComTouch_, (float)(-(float)CameraX + PointX * 30 - PointY * 30 + 20 + 2), (float)(-(float)CameraY + PointX * 15 + PointY * 15 + heightOffset + 5 - 2), 122, 74, 18, 18);
					}
					// The pulse fades as it grows. 225 - 20*frame gives 225 at frame 0 and 25 at
					// frame 10, which the lower clamp raises to 30. In this branch the value never
					// reaches the upper clamp.
					int alpha = 225 - animeFrame * 20;
					if (alpha >= 255)
					{
						alpha = 255;
					}
					if (alpha <= 30)
					{
						alpha = 30;
					}
					// The scale is 1 + 0.03*frame, from 1.00 at frame 0 up to 1.36 at frame 12.
					// Any frame outside 0-12 would leave it at 0, but the modulo keeps the frame
					// in range.
					float scale = 0f;
					if (animeFrame == 0)
					{
						scale = 1f;
					}
					if (animeFrame == 1)
					{
						scale = 1.03f;
					}
					if (animeFrame == 2)
					{
						scale = 1.06f;
					}
					if (animeFrame == 3)
					{
						scale = 1.09f;
					}
					if (animeFrame == 4)
					{
						scale = 1.12f;
					}
					if (animeFrame == 5)
					{
						scale = 1.15f;
					}
					if (animeFrame == 6)
					{
						scale = 1.18f;
					}
					if (animeFrame == 7)
					{
						scale = 1.21f;
					}
					if (animeFrame == 8)
					{
						scale = 1.24f;
					}
					if (animeFrame == 9)
					{
						scale = 1.27f;
					}
					if (animeFrame == 10)
					{
						scale = 1.3f;
					}
					if (animeFrame == 11)
					{
						scale = 1.33f;
					}
					if (animeFrame == 12)
					{
						scale = 1.36f;
					}
					// The current filter setting is saved so it can be restored after the scaled
					// draw. Without that, the forced linear filtering would apply to every later
					// image.
					bool linearFilter = g.IsLinearFilter();
					g.LinearFilter(true);
					// Blends the pulse using alpha and 255 - alpha. Mode 0 with 255 and 0 restores
					// normal drawing right after.
					g.SetRenderMode(1, alpha, 255 - alpha);
					// Subtracting half the growth keeps the enlarged diamond centred on the tile.
					// At scale 1.36 the width is 81.6, so x moves left by 10.8 and y moves up by
					// 5.4.
					g.DrawScaledImage(imgComTouch_, -(float)CameraX + PointX * 30 - PointY * 30 - (60f * scale - 60f) / 2f, -(float)CameraY + PointX * 15 + PointY * 15 + heightOffset - (30f * scale - 30f) / 2f, 60f * scale, 30f * scale, 0, 0, 60, 30);
					g.SetRenderMode(0, 255, 0);
					g.LinearFilter(linearFilter);
					if (outOfMap == 1)
					{
						g.DrawImage(imgCursorNo, (float)(-(float)CameraX + PointX * 30 - PointY * 30 + 30 - 11), (float)(-(float)CameraY + PointX * 15 + PointY * 15 + 15 - 11 - 1 + heightOffset), 0, 0, 22, 22);
					}
				}
				else
				{
					int heightOffset = 0;
					int outOfMap = 0;
					if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2)
					{
						heightOffset = -(15 * (MapTakasa[PointX][PointY] / 20));
					}
					else
					{
						outOfMap = 1;
					}
					g.DrawImage(imgComTouch_, (float)(-(float)CameraX + PointX * 30 - PointY * 30), (float)(-(float)CameraY + PointX * 15 + PointY * 15 + heightOffset), 60, 0, 60, 29);
					int animeFrame = KeyAnimeT % 13;
					// Unlike the index 2 branch, this pulse starts fully opaque. 255 - 20*frame
					// gives 255 at frame 0 and is clamped to 30 from frame 12.
					int alpha = 255 - animeFrame * 20;
					if (alpha >= 255)
					{
						alpha = 255;
					}
					if (alpha <= 30)
					{
						alpha = 30;
					}
					float scale = 0f;
					if (animeFrame == 0)
					{
						scale = 1f;
					}
					if (animeFrame == 1)
					{
						scale = 1.03f;
					}
					if (animeFrame == 2)
					{
						scale = 1.06f;
					}
					if (animeFrame == 3)
					{
						scale = 1.09f;
					}
					if (animeFrame == 4)
					{
						scale = 1.12f;
					}
					if (animeFrame == 5)
					{
						scale = 1.15f;
					}
					if (animeFrame == 6)
					{
						scale = 1.18f;
					}
					if (animeFrame == 7)
					{
						scale = 1.21f;
					}
					if (animeFrame == 8)
					{
						scale = 1.24f;
					}
					if (animeFrame == 9)
					{
						scale = 1.27f;
					}
					if (animeFrame == 10)
					{
						scale = 1.3f;
					}
					if (animeFrame == 11)
					{
						scale = 1.33f;
					}
					if (animeFrame == 12)
					{
						scale = 1.36f;
					}
					bool linearFilter = g.IsLinearFilter();
					g.LinearFilter(true);
					g.SetRenderMode(1, alpha, 255 - alpha);
					g.DrawScaledImage(imgComTouch_, -(float)CameraX + PointX * 30 - PointY * 30 - (60f * scale - 60f) / 2f, -(float)CameraY + PointX * 15 + PointY * 15 + heightOffset - (30f * scale - 30f) / 2f, 60f * scale, 30f * scale, 60, 0, 60, 30);
					g.SetRenderMode(0, 255, 0);
					g.LinearFilter(linearFilter);
					if (outOfMap == 1)
					{
						g.DrawImage(imgCursorNo, (float)(-(float)CameraX + PointX * 30 - PointY * 30 + 30 - 11), (float)(-(float)CameraY + PointX * 15 + PointY * 15 + 15 - 11 - 1 + heightOffset), 0, 0, 22, 22);
					}
					// A preview of the selected building is drawn only when its KentikuMode entry
					// is not 10 and the cursor is inside the map margin.
					if (KentikuMode[(int)KentikuPointIndex[PointerIndex]] != 10)
					{
						if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2)
						{
							// Blinks the preview: KeyAnimeT / 12 % 2 shows it for 12 ticks and
							// hides it for the next 12.
							if (KeyAnimeT / 12 % 2 == 0)
							{
								billNum = 0;
								// When KentikuHanten is 1 the preview is drawn mirrored. Flip mode
								// is reset straight after, so only the preview is mirrored.
								if (KentikuHanten == 1)
								{
									g.SetFlipMode(1);
									DrawBillSample(g, -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 - MapTakasa[PointX][PointY] / 20 * 15 - billNum, (int)KentikuPointIndex[PointerIndex], 1);
									g.SetFlipMode(0);
								}
								else
								{
									DrawBillSample(g, -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 - MapTakasa[PointX][PointY] / 20 * 15 - billNum, (int)KentikuPointIndex[PointerIndex], 1);
								}
							}
							// A negative KentikuBillMax entry hides the count label.
							if (KentikuBillMax[(int)KentikuPointIndex[PointerIndex]] >= 0)
							{
								// The label shows KentikuBillMax for the building's type minus
								// KaishaPListMax at PointerIndex. For example, 5 minus 2 shows 3.
								billNum = KentikuBillMax[(int)KentikuPointIndex[PointerIndex]] - KaishaPListMax[PointerIndex];
								// The sprite before the number is moved left by the font width of
								// the number's text, divided by 6 with integer division and then
								// multiplied by 10. For example, a width of 12 moves it 20 px. The
								// label sits relative to the building's KentikuZX/KentikuZY
								// offsets and its KentikuHX width.
								g.DrawImage(imgNum, (float)(-(float)CameraX + PointX * 30 - PointY * 30 + 30 - (int)KentikuHX[(int)KentikuPointIndex[PointerIndex]] / 2 + (int)KentikuZX[(int)KentikuPointIndex[PointerIndex]] + (int)KentikuHX[(int)KentikuPointIndex[PointerIndex]] - 8 - font.StringWidth(string.Concat(new object[]
								{
									billNum,
									string.Empty
								})) / 6 * 10 + 18), (float)(-(float)CameraY + PointX * 15 + PointY * 15 + 28 - MapTakasa[PointX][PointY] / 20 * 15 + (int)KentikuZY[(int)KentikuPointIndex[PointerIndex]] - 10), 108, 0, 9, 10);
								DrawYen(g, -CameraX + PointX * 30 - PointY * 30 + 30 - (int)KentikuHX[(int)KentikuPointIndex[PointerIndex]] / 2 + (int)KentikuZX[(int)KentikuPointIndex[PointerIndex]] + (int)KentikuHX[(int)KentikuPointIndex[PointerIndex]] + 18, -CameraY + PointX * 15 + PointY * 15 + 28 - MapTakasa[PointX][PointY] / 20 * 15 + (int)KentikuZY[(int)KentikuPointIndex[PointerIndex]] - 10, billNum, 0, 1, 0);
							}
						}
					}
				}
				// While KentikuStep is 1, a straight line of tiles is previewed from (KentikuX,
				// KentikuY) toward the cursor. Its end is stored in KentikuX2 and KentikuY2 for
				// use outside this method.
				if (KentikuStep == 1)
				{
					g.SetColor(255, 0, 0);
					int direction = 0;
					// The direction first comes from which quadrant the pointer lies in, relative
					// to the centre of the start tile in map pixels (no camera offset). Right and
					// up gives 1, right and down 2, left and down 3, left and up 4. Ties go to the
					// earlier test.
					if ((int)(KentikuX * 30 - KentikuY * 30 + 30) <= PointerX && (int)(KentikuX * 15 + KentikuY * 15 + 15) >= PointerY)
					{
						direction = 1;
					}
					else if ((int)(KentikuX * 30 - KentikuY * 30 + 30) <= PointerX && (int)(KentikuX * 15 + KentikuY * 15 + 15) <= PointerY)
					{
						direction = 2;
					}
					else if ((int)(KentikuX * 30 - KentikuY * 30 + 30) >= PointerX && (int)(KentikuX * 15 + KentikuY * 15 + 15) <= PointerY)
					{
						direction = 3;
					}
					else if ((int)(KentikuX * 30 - KentikuY * 30 + 30) >= PointerX && (int)(KentikuX * 15 + KentikuY * 15 + 15) >= PointerY)
					{
						direction = 4;
					}
					// If the cursor tile shares a row or column with the start tile, that
					// alignment overrides the quadrant choice. This makes the line follow the axis
					// the cursor is actually on.
					if ((int)KentikuX == PointX && KentikuY > PointY)
					{
						direction = 1;
					}
					else if (KentikuX < PointX && (int)KentikuY == PointY)
					{
						direction = 2;
					}
					else if ((int)KentikuX == PointX && KentikuY < PointY)
					{
						direction = 3;
					}
					else if (KentikuX > PointX && (int)KentikuY == PointY)
					{
						direction = 4;
					}
					// Direction 1 walks -Y, which on screen goes right and up, just like its
					// quadrant. Only the cursor's Y is taken, and X stays fixed.
					if (direction == 1)
					{
						KentikuX2 = KentikuX;
						KentikuY2 = PointY;
						// Covers KentikuY - PointY + 1 tiles. For example, going from Y 8 to Y 5
						// draws Y 8, 7, 6 and 5. If the cursor is on the other side, the count is
						// not positive and nothing is drawn.
						for (int i = 0; i <= (int)(KentikuY - KentikuY2); i++)
						{
							// Tiles inside the 2-tile edge margin are skipped, but the walk goes
							// on past them.
							if (KentikuX >= 2 && KentikuY - i >= 2 && KentikuX < MapMaxX - 2 && KentikuY - i < MapMaxY - 2)
							{
								int tileX = KentikuX;
								int tileY = KentikuY - i;
								// MapTakasa % 20 selects the tile shape (0 to 4). Each shape has
								// its own highlight sprite and vertical nudge: -12 for shapes 1
								// and 2, -1 for shape 3. Any other shape value draws nothing for
								// that tile.
								if (MapTakasa[tileX][tileY] % 20 == 0)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20))), 180, 29, 60, 29);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 1)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 12f), 0, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 2)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 12f), 60, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 3)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 1f), 120, 58, 60, 14);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 4)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20))), 180, 58, 60, 14);
								}
							}
						}
					}
					else if (direction == 2)
					{
						// Direction 2 walks +X, right and down on screen. The line takes the
						// cursor's X and keeps the start Y.
						KentikuX2 = PointX;
						KentikuY2 = KentikuY;
						for (int i = 0; i <= KentikuX2 - KentikuX; i++)
						{
							if (KentikuX + i >= 2 && KentikuY >= 2 && KentikuX + i < MapMaxX - 2 && KentikuY < MapMaxY - 2)
							{
								int tileX = KentikuX + i;
								int tileY = KentikuY;
								if (MapTakasa[tileX][tileY] % 20 == 0)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20))), 180, 29, 60, 29);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 1)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 12f), 0, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 2)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 12f), 60, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 3)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 1f), 120, 58, 60, 14);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 4)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20))), 180, 58, 60, 14);
								}
							}
						}
					}
					else if (direction == 3)
					{
						// Direction 3 walks +Y, left and down on screen. It covers PointY -
						// KentikuY + 1 tiles.
						KentikuX2 = KentikuX;
						KentikuY2 = PointY;
						for (int i = 0; i <= KentikuY2 - KentikuY; i++)
						{
							if (KentikuX >= 2 && KentikuY + i >= 2 && KentikuX < MapMaxX - 2 && KentikuY + i < MapMaxY - 2)
							{
								int tileX = KentikuX;
								int tileY = KentikuY + i;
								if (MapTakasa[tileX][tileY] % 20 == 0)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20))), 180, 29, 60, 29);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 1)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 12f), 0, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 2)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 12f), 60, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 3)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 1f), 120, 58, 60, 14);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 4)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20))), 180, 58, 60, 14);
								}
							}
						}
					}
					else if (direction == 4)
					{
						// Direction 4 walks -X, left and up on screen. It covers KentikuX - PointX
						// + 1 tiles.
						KentikuX2 = PointX;
						KentikuY2 = KentikuY;
						for (int i = 0; i <= KentikuX - KentikuX2; i++)
						{
							if (KentikuX - i >= 2 && KentikuY >= 2 && KentikuX - i < MapMaxX - 2 && KentikuY < MapMaxY - 2)
							{
								int tileX = KentikuX - i;
								int tileY = KentikuY;
								if (MapTakasa[tileX][tileY] % 20 == 0)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20))), 180, 29, 60, 29);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 1)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 12f), 0, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 2)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 12f), 60, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 3)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 1f), 120, 58, 60, 14);
								}
								else if (MapTakasa[tileX][tileY] % 20 == 4)
								{
									g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20))), 180, 58, 60, 14);
								}
							}
						}
					}
					else
					{
						// With no direction chosen, only the start tile is highlighted, and the
						// end is set to the cursor tile. This tile is drawn without the map margin
						// check.
						KentikuX2 = PointX;
						KentikuY2 = PointY;
						int tileX = KentikuX;
						int tileY = KentikuY;
						if (MapTakasa[tileX][tileY] % 20 == 0)
						{
							g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20))), 180, 29, 60, 29);
						}
						else if (MapTakasa[tileX][tileY] % 20 == 1)
						{
							g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 12f), 0, 60, 60, PINCH_SACLE_PADDING);
						}
						else if (MapTakasa[tileX][tileY] % 20 == 2)
						{
							g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 12f), 60, 60, 60, PINCH_SACLE_PADDING);
						}
						else if (MapTakasa[tileX][tileY] % 20 == 3)
						{
							g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20)) - 1f), 120, 58, 60, 14);
						}
						else if (MapTakasa[tileX][tileY] % 20 == 4)
						{
							g.DrawImage(imgComTouch_, (float)(-(float)CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (MapTakasa[tileX][tileY] / 20))), 180, 58, 60, 14);
						}
					}
				}
			}
			// DebugCode is overwritten at each stage of this method; this method only writes it.
			DebugCode = 10400;
			// Objects are visited in the order given by ObjecUpDown, and every index below goes
			// through that mapping. An object drawn later covers the popups of objects drawn
			// earlier.
			for (int i = 0; i < ObjecMax; i++)
			{
				if (ObjecEnabled[(int)ObjecUpDown[i]] == 1)
				{
					// Skips objects that are disabled or off screen. The box must overlap the
					// display horizontally, and its bottom must be below y = 22.
					if (-(float)CameraX + (int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] > 0 && -(float)CameraX + (int)ObjecX[(int)ObjecUpDown[i]] < DisplayX && -(float)CameraY + (int)ObjecY[(int)ObjecUpDown[i]] + (int)ObjecWY[(int)ObjecUpDown[i]] > 22 && -(float)CameraY + (int)ObjecY[(int)ObjecUpDown[i]] < DisplayY)
					{
						// Allows at most one of popup slots 0, 1 and 2 per object, with slot 0
						// taking priority. Slots 3 and 4 are drawn regardless of it.
						int shown = 0;
						// Slot 0 is hidden in pointer modes 3 and 4, and an index of 0 draws
						// nothing.
						if (PointerMode != 3 && PointerMode != 4 && ObjecFukidasiTime[(int)ObjecUpDown[i]][0] > 0)
						{
							int fukiIndex = (int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][0];
							if (fukiIndex > 0)
							{
								shown = 1;
								DebugCode = 10001;
								// The popup is anchored at the object's horizontal centre, raised
								// by ObjecTakasa. ObjecSyurui 0 and 2 lift it 27 px more, kind 1
								// lifts it 14 px.
								int fukiX = -CameraX + ((int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] / 2);
								int fukiY = -CameraY + ((int)ObjecY[(int)ObjecUpDown[i]] - (int)ObjecTakasa[(int)ObjecUpDown[i]]) + 6;
								if (ObjecSyurui[(int)ObjecUpDown[i]] == 0)
								{
									fukiY -= 27;
								}
								else if (ObjecSyurui[(int)ObjecUpDown[i]] == 1)
								{
									// For kind 1, the KentikuKatati entry reached through
									// ObjecBill and BillKentiku decides the x offset: values 1 and
									// 2 shift the popup 16 px to the right.
									if (KentikuKatati[(int)BillKentiku[(int)ObjecBill[(int)ObjecUpDown[i]]]] == 1 || (int)KentikuKatati[(int)BillKentiku[(int)ObjecBill[(int)ObjecUpDown[i]]]] == 2)
									{
										fukiX += 16;
										fukiY -= 14;
									}
									else
									{
										fukiY -= 14;
									}
									// Bobs the popup by one pixel, switching every 6 ticks of
									// KeyAnimeT. Kinds 0 and 2 do not bob.
									fukiY -= KeyAnimeT / 6 % 2;
								}
								else if (ObjecSyurui[(int)ObjecUpDown[i]] == 2)
								{
									fukiY -= 27;
								}
								else
								{
									fukiY -= KeyAnimeT / 6 % 2;
								}
								DebugCode = 10002;
								DrawFuki2(g, fukiX, fukiY, fukiIndex);
								DebugCode = 10003;
							}
						}
						// Slot 1 is a 53 px box 22 px above the object. The sprite row is 124 when
						// the change in ObjecFukidasiPlus is zero or positive, and 106 when it is
						// negative.
						if (ObjecFukidasiTime[(int)ObjecUpDown[i]][1] > 0 && shown == 0)
						{
							int fukiTime = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][1];
							int riseY = 0;
							riseY = 22;
							shown = 1;
							int fukiX = -CameraX + ((int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] / 2);
							int fukiY = -CameraY + ((int)ObjecY[(int)ObjecUpDown[i]] - (int)ObjecTakasa[(int)ObjecUpDown[i]]) - riseY - 1;
							int boxWidth = 0;
							boxWidth = 53;
							if ((int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][1] >= 0)
							{
								g.DrawImage(imgDataIcon, (float)(fukiX - boxWidth / 2), (float)(fukiY - 1), 28, 124, 53, 17);
							}
							else
							{
								g.DrawImage(imgDataIcon, (float)(fukiX - boxWidth / 2), (float)(fukiY - 1), 28, 106, 53, 17);
							}
							// The parameter icon is chosen by the slot index modulo 10. The same
							// value is passed to ZyuminParaNow further down.
							DrawFukiParam(g, fukiX - boxWidth / 2 + 6 - 2, fukiY + 3, (int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][1] % 10, false, false);
							// During the first 20 ticks an arrow plays 3 frames: time / 5 capped
							// at 2. One-pixel nudges at times 13-15 (arrow) and 15-17 (number)
							// make them bounce one after the other. A change of exactly 0 shows no
							// arrow or number in this phase.
							if (fukiTime <= 20)
							{
								frame = fukiTime / 5;
								if (frame > 2)
								{
									frame = 2;
								}
								if ((int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][1] > 0)
								{
									int shift = 0;
									if (fukiTime >= 13 && fukiTime < 16)
									{
										shift = 1;
									}
									g.DrawImage(imgDataIcon, (float)(fukiX - boxWidth / 2 + 6 - 2 + 22), (float)(fukiY + 1 - shift), 0 + 9 * frame, 124, 9, 12);
									shift = 0;
									if (fukiTime >= 15 && fukiTime < 18)
									{
										shift = 1;
									}
									DrawYen(g, fukiX + boxWidth / 2 - 4, fukiY + 3 - shift, (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][1], 0, 1, 0);
								}
								else if ((int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][1] < 0)
								{
									int shift = 0;
									if (fukiTime >= 13 && fukiTime < 16)
									{
										shift = -1;
									}
									g.DrawImage(imgDataIcon, (float)(fukiX - boxWidth / 2 + 6 - 2 + 22), (float)(fukiY + 2 - shift), 0 + 9 * frame, 106, 9, 12);
									shift = 0;
									if (fukiTime >= 15 && fukiTime < 18)
									{
										shift = -1;
									}
									DrawYen(g, fukiX + boxWidth / 2 - 4, fukiY + 3 - shift, (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][1], 0, 1, 0);
								}
							}
							else if ((int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][1] >= 0)
							{
								// After tick 20 a sparkle grows over 3 sprites, for frame / 3
								// equal to 1, 2 and 3 (ticks 23 to 31). This check runs before the
								// frame is capped, so the sparkle can still appear after the count
								// has finished.
								frame = fukiTime - 20;
								if (frame / 3 == 1)
								{
									g.DrawImage(imgDataIcon, (float)(fukiX - boxWidth / 2 + 39 - 10), (float)(fukiY + 7 - 10), 81, 114, 21, 21);
								}
								if (frame / 3 == 2)
								{
									g.DrawImage(imgDataIcon, (float)(fukiX - boxWidth / 2 + 39 - 17), (float)(fukiY + 7 - 17), 103, 107, 35, 35);
								}
								if (frame / 3 == 3)
								{
									g.DrawImage(imgDataIcon, (float)(fukiX - boxWidth / 2 + 39 - 19 + 1), (float)(fukiY + 7 - 18), 139, 107, 39, 36);
								}
								if (frame > 10)
								{
									frame = 10;
								}
								// The shown value counts up to the current parameter over 10
								// ticks: current - plus + plus * frame / 10. For example, current
								// 50 with plus 10 shows 40, then 45 at frame 5, then 50.
								DrawYen(g, fukiX + boxWidth / 2 - 4, fukiY + 3, ZyuminParaNow((int)HumanZyumin[(int)ObjecHuman[(int)ObjecUpDown[i]]], (int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][1] % 10) - (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][1] + (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][1] * frame / 10, 0, 1, 1);
							}
							else
							{
								frame = fukiTime - 20;
								if (frame > 10)
								{
									frame = 10;
								}
								// A falling value uses the same interpolation with the last
								// DrawYen argument set to 2 instead of 1. With a negative plus,
								// current 40 and plus -10 start at 50 and count down to 40.
								DrawYen(g, fukiX + boxWidth / 2 - 4, fukiY + 3, ZyuminParaNow((int)HumanZyumin[(int)ObjecHuman[(int)ObjecUpDown[i]]], (int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][1] % 10) - (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][1] + (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][1] * frame / 10, 0, 1, 2);
							}
						}
						// Slot 2 launches ObjecFukidasiPlus[2] icons that rise one after another
						// from above the object. Objects that are not kind 0 use a lower anchor
						// and show fireworks during the first 20 ticks.
						if (ObjecFukidasiTime[(int)ObjecUpDown[i]][2] > 0 && shown == 0)
						{
							shown = 1;
							int fukiX = -CameraX + ((int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] / 2) - 3;
							int fukiY = -CameraY + ((int)ObjecY[(int)ObjecUpDown[i]] - (int)ObjecTakasa[(int)ObjecUpDown[i]]) - 21;
							if (ObjecSyurui[(int)ObjecUpDown[i]] != 0)
							{
								fukiX += 2;
								fukiY = fukiY + 21 + (int)ObjecWY[(int)ObjecUpDown[i]] - 16 - 21 - 12;
								if (ObjecFukidasiTime[(int)ObjecUpDown[i]][2] < 21)
								{
									DrawHanabi(g, fukiX - 1, fukiY + 2, (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][2], 3);
								}
							}
							int gotCount = 0;
							for (int icon = 0; icon < (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][2]; icon++)
							{
								// Rise height in pixels for each tick since an icon's launch. It
								// peaks at 21 around ticks 12-13 and holds at 20 from tick 14.
								int[] riseTable = new int[]
								{
									3,
									6,
									8,
									10,
									12,
									14,
									15,
									16,
									17,
									18,
									19,
									20,
									21,
									21,
									20
								};
								int[] rise = new int[3];
								// Launches are spaced more tightly when there are more icons: 7
								// ticks apart for up to 3, 4 for up to 8, 2 beyond that. For
								// example, 3 icons at time 10 have frames 10, 3 and -4.
								if ((int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][2] <= 3)
								{
									frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][2] - 7 * icon;
								}
								else if ((int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][2] <= 8)
								{
									frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][2] - 4 * icon;
								}
								else
								{
									frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][2] - 2 * icon;
								}
								if (frame > riseTable.Length - 1)
								{
									frame = riseTable.Length - 1;
								}
								// An icon counts as collected once it is more than 4 ticks into
								// its rise. In the example above only the first icon counts, so
								// the number shows 1.
								if (frame > 4)
								{
									gotCount++;
								}
								// A negative frame means that icon has not launched yet, so it is
								// not drawn.
								if (frame >= 0)
								{
									rise[0] = (int)riseTable[frame];
									g.DrawImage(imgDataIcon, (float)(fukiX - 9), (float)(fukiY + 14 - rise[0]), 0 + 16 * (int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][2], 16, 16, 16);
								}
							}
							if (gotCount > 0)
							{
								DrawYen(g, fukiX + 9, fukiY, gotCount, 0, 0, 0);
								// The "GET" label appears from tick 30 on, and only once at least
								// one icon has been collected.
								if (ObjecFukidasiTime[(int)ObjecUpDown[i]][2] >= 30)
								{
									DrawGET(g, fukiX, fukiY + 12, true);
								}
							}
						}
						if (ObjecFukidasiTime[(int)ObjecUpDown[i]][3] > 0)
						{
							// Slot 3 on a kind 0 object: indices 2 and 3 show an icon that rises 2
							// px per tick (up to 20) under title 0 or 1. Fireworks play during the
							// first 41 ticks.
							if (ObjecSyurui[(int)ObjecUpDown[i]] == 0)
							{
								if ((int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][3] == 2)
								{
									int fukiX = -CameraX + ((int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] / 2) + 3;
									int fukiY = -CameraY + ((int)ObjecY[(int)ObjecUpDown[i]] - (int)ObjecTakasa[(int)ObjecUpDown[i]]) - 1;
									if (ObjecFukidasiTime[(int)ObjecUpDown[i]][3] < 42)
									{
										DrawHanabi(g, fukiX - 4, fukiY, (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3], 3);
									}
									frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3] * 2;
									if (frame > 20)
									{
										frame = 20;
									}
									g.DrawImage(imgDataIcon, (float)(fukiX - 12), (float)(fukiY - frame - 6), 65, 0, 22, 17);
									int[] riseTable = new int[]
									{
										1,
										2,
										3,
										4,
										5,
										6,
										7
									};
									int[] rise = new int[3];
									frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3];
									// Clamps to the last table entry, so the title rises at most 7
									// + 6 = 13 px.
									if (frame >= riseTable.Length - 1)
									{
										frame = riseTable.Length - 1;
									}
									if (frame >= 0)
									{
										rise[0] = (int)riseTable[frame] + 6;
										int titleWidth = 42;
										DrawFukiTitle(g, 0, fukiX - 26, fukiY - (int)rise[0] + 4);
										// Two twinkle marks sit at opposite corners of the title,
										// switching between sprite rows 45 and 56 every 6 ticks.
										g.DrawImage(imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2 - 5), (float)(fukiY - (int)rise[0] + 4 - 6), 114, 45 + 11 * ((int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3] / 6 % 2), 11, 11);
										g.DrawImage(imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2 + 5 + titleWidth), (float)(fukiY - (int)rise[0] + 4 + 6), 114, 45 + 11 * ((int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3] / 6 % 2), 11, 11);
									}
								}
								else if ((int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][3] == 3)
								{
									int fukiX = -CameraX + ((int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] / 2) + 3;
									int fukiY = -CameraY + ((int)ObjecY[(int)ObjecUpDown[i]] - (int)ObjecTakasa[(int)ObjecUpDown[i]]) - 1;
									if (ObjecFukidasiTime[(int)ObjecUpDown[i]][3] < 42)
									{
										DrawHanabi(g, fukiX - 4, fukiY, (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3], 3);
									}
									frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3] * 2;
									if (frame > 20)
									{
										frame = 20;
									}
									g.DrawImage(imgDataIcon, (float)(fukiX - 12), (float)(fukiY - frame - 6), 65, 0, 22, 17);
									int[] riseTable = new int[]
									{
										1,
										2,
										3,
										4,
										5,
										6,
										7
									};
									int[] rise = new int[3];
									frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3];
									if (frame >= riseTable.Length - 1)
									{
										frame = riseTable.Length - 1;
									}
									if (frame >= 0)
									{
										rise[0] = (int)riseTable[frame] + 6;
										int titleWidth = 42;
										DrawFukiTitle(g, 1, fukiX - 26, fukiY - (int)rise[0] + 4);
										g.DrawImage(imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2 - 5), (float)(fukiY - (int)rise[0] + 4 - 6), 114, 45 + 11 * ((int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3] / 6 % 2), 11, 11);
										g.DrawImage(imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2 + 5 + titleWidth), (float)(fukiY - (int)rise[0] + 4 + 6), 114, 45 + 11 * ((int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3] / 6 % 2), 11, 11);
									}
								}
								else if ((int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][3] == 4)
								{
									// Index 4 draws a progress gauge. The value fills over 10
									// ticks, starting after tick 10: Now + Plus * frame / 10.
									int fukiTime = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3];
									int fukiX = -CameraX + ((int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] / 2);
									int fukiY = -CameraY + ((int)ObjecY[(int)ObjecUpDown[i]] - (int)ObjecTakasa[(int)ObjecUpDown[i]]) - 21 - 1 - 8;
									int boxWidth = 0;
									boxWidth = 46;
									g.DrawImage(imgDataIcon, (float)(fukiX - boxWidth / 2), (float)(fukiY - 1), 28, 124, boxWidth - 2, 17);
									g.DrawImage(imgDataIcon, (float)(fukiX - boxWidth / 2 + boxWidth - 2), (float)(fukiY - 1), 79, 124, 2, 17);
									g.DrawImage(imgDataIcon, (float)(fukiX - boxWidth / 2 + 3), (float)fukiY, 54, 88, 15, 15);
									frame = fukiTime - 10;
									if (frame < 0)
									{
										frame = 0;
									}
									if (frame > 8)
									{
										frame = 8;
									}
									// The increase floats up by as much as 8 px, then stays there.
									if (frame > 0)
									{
										DrawYen(g, fukiX + boxWidth / 2 - 4, fukiY + 3 - 4 - frame, (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][3], 2, 1, 0);
									}
									frame = fukiTime - 10;
									if (frame < 0)
									{
										frame = 0;
									}
									if (frame > 10)
									{
										frame = 10;
									}
									int value = (int)ObjecFukidasiNow[(int)ObjecUpDown[i]][3] + (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][3] * frame / 10;
									// At 100 or more, the value is drawn in a different DrawYen
									// mode and title 2 replaces the gauge bar.
									if (value >= 100)
									{
										DrawYen(g, fukiX + boxWidth / 2 - 4, fukiY + 3, value, 0, 1, 3);
									}
									else
									{
										DrawYen(g, fukiX + boxWidth / 2 - 4, fukiY + 3, value, 0, 1, 1);
									}
									if (value < 100)
									{
										g.DrawImage(imgMain, (float)(fukiX - (boxWidth - 3) / 2), (float)(fukiY + 17), 149, 77, boxWidth - 3, 7);
										g.DrawImage(imgMain, (float)(fukiX - (boxWidth - 3) / 2 + (boxWidth - 3) - 1), (float)(fukiY + 17), 230, 77, 1, 7);
										// The bar's inner width is boxWidth - 3 = 43 px, filled in
										// proportion to the value out of 100. For example, 50
										// gives 50 * 43 / 100 = 21 px, with a 1 px end cap after
										// it.
										int gauge = (int)ObjecFukidasiNow[(int)ObjecUpDown[i]][3] + (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][3] * frame / 10;
										g.DrawImage(imgMain, (float)(fukiX - (boxWidth - 3) / 2), (float)(fukiY + 17), 149, 84, gauge * (boxWidth - 3) / 100, 7);
										g.DrawImage(imgMain, (float)(fukiX - (boxWidth - 3) / 2 + gauge * (boxWidth - 3) / 100 - 1), (float)(fukiY + 17), 230, 84, 1, 7);
									}
									if (value >= 100)
									{
										DrawFukiTitle(g, 2, fukiX - 21 - 3, fukiY + 16);
									}
								}
							}
							else if (ObjecSyurui[(int)ObjecUpDown[i]] == 1 || (int)ObjecSyurui[(int)ObjecUpDown[i]] == 2)
							{
								// Kind 1 and 2 objects anchor slot 3 to their building's tile
								// (BillPointX/BillPointY through ObjecBill), not to the object's
								// own box. The anchor is raised by that tile's height.
								int fukiX = -CameraX + ((int)BillPointX[(int)ObjecBill[(int)ObjecUpDown[i]]] * 30 - (int)BillPointY[(int)ObjecBill[(int)ObjecUpDown[i]]] * 30) + 30;
								int fukiY = -CameraY + ((int)BillPointX[(int)ObjecBill[(int)ObjecUpDown[i]]] * 15 + (int)BillPointY[(int)ObjecBill[(int)ObjecUpDown[i]]] * 15 - 26 - (int)MapTakasa[(int)BillPointX[(int)ObjecBill[(int)ObjecUpDown[i]]]][(int)BillPointY[(int)ObjecBill[(int)ObjecUpDown[i]]]] / 20 * 15);
								if ((int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][3] == 0)
								{
									// A positive amount plays a burst effect, changing frame every
									// 4 ticks. Amounts of 9 or less use the 4-frame set in
									// imgEffect[2] (ticks 0-15). Larger amounts use the 5-frame
									// set in imgEffect[1], starting at tick 4.
									if ((int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][3] > 0)
									{
										frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3] / 4;
										if ((int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][3] <= 9)
										{
											if (frame == 0)
											{
												g.DrawImage(imgEffect[2], (float)(fukiX - 15 - 2), (float)(fukiY + 26 - 10), 30, 0, 30, 37);
											}
											else if (frame == 1)
											{
												g.DrawImage(imgEffect[2], (float)(fukiX - 15 - 2), (float)(fukiY + 26 - 10), 60, 0, 30, 37);
											}
											else if (frame == 2)
											{
												g.DrawImage(imgEffect[2], (float)(fukiX - 15 - 2), (float)(fukiY + 26 - 10), 90, 0, 30, 37);
											}
											else if (frame == 3)
											{
												g.DrawImage(imgEffect[2], (float)(fukiX - 15 - 2), (float)(fukiY + 26 - 10), 120, 0, 30, 37);
											}
										}
										else if (frame == 1)
										{
											g.DrawImage(imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26), 0, 0, 60, 28);
										}
										else if (frame == 2)
										{
											g.DrawImage(imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 1), 0, 28, 60, 29);
										}
										else if (frame == 3)
										{
											g.DrawImage(imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 13), 0, 57, 60, 41);
										}
										else if (frame == 4)
										{
											g.DrawImage(imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 19), 0, 98, 60, 47);
										}
										else if (frame == 5)
										{
											g.DrawImage(imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 9), 0, 145, 60, 37);
										}
										int[] riseTable = new int[]
										{
											3,
											6,
											9,
											11,
											13,
											15,
											16
										};
										int[] rise = new int[3];
										// The box starts rising 4 ticks in. riseTable minus 10
										// moves it from 7 px below its base to 6 px above.
										frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3] - 4;
										if (frame >= riseTable.Length - 1)
										{
											frame = riseTable.Length - 1;
										}
										if (frame >= 0)
										{
											rise[0] = (int)(riseTable[frame] - 10);
											int boxWidth = 39;
											// The box width follows the amount's digit count (39,
											// or 47 from 10 up). It grows by 18 for the alternate
											// money format (20 when Jp() is true), or by 18 when
											// Jp() is false without it.
											if ((int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][3] >= 10)
											{
												boxWidth = 47;
											}
											if (altMoney)
											{
												boxWidth += 18;
												if (MyFormBase.Jp())
												{
													boxWidth += 2;
												}
											}
											else
											{
												if (!MyFormBase.Jp())
												{
													boxWidth += 18;
												}
											}
											// The box is built from two pieces of one 47 px wide
											// sprite, so any width keeps both rounded ends. For
											// width 39, the left piece is 28 px from source x 0,
											// and the right piece is 26 px from source x 21.
											g.DrawImage(imgDataIcon, (float)(fukiX - (boxWidth + 16) / 2), (float)(fukiY - (int)rise[0] + 12), 0, 88, (boxWidth + 16) / 2 + 1, 17);
											g.DrawImage(imgDataIcon, (float)(fukiX - (boxWidth + 16) / 2 + (boxWidth + 14) - (boxWidth + 14) / 2), (float)(fukiY - (int)rise[0] + 12), 47 - (boxWidth + 14) / 2, 88, (boxWidth + 14) / 2, 17);
											DrawFukiTitle(g, 6, fukiX - (boxWidth + 16) / 2 + 4, fukiY - (int)rise[0] + 12 + 3);
											// Amounts above 5 pass style 3 to DrawMoney, smaller
											// ones style 0.
											DrawMoney(g, fukiX - (boxWidth + 16) / 2 + 4 + 21, fukiY - (int)rise[0] + 4 + 12 - 1, (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][3], DRAWMONEY_MODE_PLUS, ((int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][3] > 5) ? 3 : 0, altMoney);
										}
									}
									else
									{
										// A zero or negative amount has no burst. Its box sinks
										// instead, from 12 px down to 3 px over 9 ticks, using the
										// descending table plus 2.
										int[] riseTable = new int[]
										{
											10,
											9,
											8,
											7,
											6,
											5,
											4,
											3,
											2,
											1
										};
										int[] rise = new int[3];
										frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3];
										if (frame >= riseTable.Length - 1)
										{
											frame = riseTable.Length - 1;
										}
										rise[0] = (int)(riseTable[frame] + 2);
										int boxWidth = 44;
										// Amounts of -10 or lower need the wider 52 px box. The
										// format adjustments here add 12 instead of 18.
										if ((int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][3] <= -10)
										{
											boxWidth = 52;
										}
										if (altMoney)
										{
											boxWidth += 12;
											if (MyFormBase.Jp())
											{
												boxWidth += 2;
											}
										}
										else
										{
											if (!MyFormBase.Jp())
											{
												boxWidth += 12;
											}
										}
										g.DrawImage(imgDataIcon, (float)(fukiX - (boxWidth + 16) / 2), (float)(fukiY - (int)rise[0] + 11), 0, 88, (boxWidth + 16) / 2 + 1, 17);
										g.DrawImage(imgDataIcon, (float)(fukiX - (boxWidth + 16) / 2 + (boxWidth + 14) - (boxWidth + 14) / 2), (float)(fukiY - (int)rise[0] + 11), 47 - (boxWidth + 14) / 2, 88, (boxWidth + 14) / 2, 17);
										DrawFukiTitle(g, 6, fukiX - (boxWidth + 16) / 2 + 4, fukiY - (int)rise[0] + 12 + 3);
										DrawMoney(g, fukiX - (boxWidth + 16) / 2 + 6 + 23, fukiY - (int)rise[0] + 4 + 12 - 1, (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][3], DRAWMONEY_MODE_PLUS, 1, altMoney);
									}
								}
								else if ((int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][3] == 1 && (int)ObjecSyurui[(int)ObjecUpDown[i]] == 1)
								{
									// Index 1 on a kind 1 object plays the larger burst. Then,
									// from tick 16, it raises title 7 with twinkles, using a fixed
									// 36 px title width.
									frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3] / 4;
									if (frame == 1)
									{
										g.DrawImage(imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26), 0, 0, 60, 28);
									}
									else if (frame == 2)
									{
										g.DrawImage(imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 1), 0, 28, 60, 29);
									}
									else if (frame == 3)
									{
										g.DrawImage(imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 13), 0, 57, 60, 41);
									}
									else if (frame == 4)
									{
										g.DrawImage(imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 19), 0, 98, 60, 47);
									}
									else if (frame == 5)
									{
										g.DrawImage(imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 9), 0, 145, 60, 37);
									}
									int[] riseTable = new int[]
									{
										1,
										2,
										3,
										4,
										5,
										6,
										7
									};
									int[] rise = new int[3];
									frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3] - 16;
									if (frame >= riseTable.Length - 1)
									{
										frame = riseTable.Length - 1;
									}
									if (frame >= 0)
									{
										rise[0] = (int)riseTable[frame] + 6;
										int titleWidth = 36;
										g.DrawImage(imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2), (float)(fukiY - (int)rise[0]), 0, 88, (titleWidth + 16) / 2 + 1, 17);
										g.DrawImage(imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2 + (titleWidth + 14) - (titleWidth + 14) / 2), (float)(fukiY - (int)rise[0]), 48 - (titleWidth + 14) / 2, 88, (titleWidth + 14) / 2, 17);
										DrawFukiTitle(g, 7, fukiX - (titleWidth + 14) / 2 + 9, fukiY - (int)rise[0] + 4);
										g.DrawImage(imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2 - 5), (float)(fukiY - (int)rise[0] + 4 - 6), 114, 45 + 11 * ((int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3] / 6 % 2), 11, 11);
										g.DrawImage(imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2 + 5 + titleWidth), (float)(fukiY - (int)rise[0] + 4 + 6), 114, 45 + 11 * ((int)ObjecFukidasiTime[(int)ObjecUpDown[i]][3] / 6 % 2), 11, 11);
									}
								}
							}
						}
						// Slot 4 is a floating money label with a coin icon. Indices 2 and 3 are
						// the counting variants with fireworks; 0 and 1 show the full amount at
						// once.
						if (ObjecFukidasiTime[(int)ObjecUpDown[i]][4] > 0)
						{
							shown = 1;
							if ((int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][4] == 0 || (int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][4] == 2)
							{
								// Indices 0 and 2 move the label up to a 10 px peak, then let it
								// settle back to 3 px by tick 13. Kind 0 objects add a base height
								// of 26, others 32.
								int[] riseTable = new int[]
								{
									2,
									4,
									6,
									8,
									9,
									10,
									10,
									9,
									8,
									7,
									6,
									5,
									4,
									3,
									3,
									3
								};
								frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][4];
								if (frame >= riseTable.Length)
								{
									frame = riseTable.Length - 1;
								}
								int riseY = (int)riseTable[frame];
								riseY = ((ObjecSyurui[(int)ObjecUpDown[i]] == 0) ? (riseY + 26) : (riseY + 32));
								if ((int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][4] == 2 && (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][4] < 14)
								{
									DrawHanabi(g, -CameraX + (int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] / 2 + 2, -CameraY + ((int)ObjecY[(int)ObjecUpDown[i]] + (int)ObjecWY[(int)ObjecUpDown[i]] - (int)ObjecTakasa[(int)ObjecUpDown[i]]) - 34, (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][4], 2);
								}
								int money = (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][4];
								if ((int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][4] == 2)
								{
									int moneyTime = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][4];
									if (moneyTime > 10)
									{
										moneyTime = 10;
									}
									// The amount counts up over 10 ticks: plus * min(time, 10) /
									// 10. For example, 250 shows 125 at tick 5.
									money = (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][4] * moneyTime / 10;
								}
								int moneyWidth = 0;
								// DrawMoney returns the drawn width. The coin is then placed just
								// left of the centred text, whatever the number of digits.
								moneyWidth = DrawMoney(g, -CameraX + (int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] / 2 + 2, -CameraY + ((int)ObjecY[(int)ObjecUpDown[i]] + (int)ObjecWY[(int)ObjecUpDown[i]] - (int)ObjecTakasa[(int)ObjecUpDown[i]]) - 13 - riseY + 2, money, DRAWMONEY_MODE_CENTER, 0, altMoney, true, 6);
								// The coin spins through 4 sprite rows every 4 ticks. Capping the
								// time at 16 makes 16 / 4 % 4 = 0, so it rests on the first row.
								frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][4];
								if (frame >= 16)
								{
									frame = 16;
								}
								g.DrawImage(imgDataIcon, (float)(-(float)CameraX + (int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] / 2 + 2 - 1 - moneyWidth / 2 - 16), (float)(-(float)CameraY + ((int)ObjecY[(int)ObjecUpDown[i]] + (int)ObjecWY[(int)ObjecUpDown[i]] - (int)ObjecTakasa[(int)ObjecUpDown[i]]) - 13 - riseY + 2 - 1), 114, 11 * (frame / 4 % 4), 11, 11);
							}
							else if ((int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][4] == 1 || (int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][4] == 3)
							{
								if ((int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][4] == 3 && (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][4] < 14)
								{
									DrawHanabi(g, -CameraX + (int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] / 2 + 2, -CameraY + ((int)ObjecY[(int)ObjecUpDown[i]] + (int)ObjecWY[(int)ObjecUpDown[i]] - (int)ObjecTakasa[(int)ObjecUpDown[i]]) - 34, (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][4], 2);
								}
								// Indices 1 and 3 keep the label still, 26 px up. Only the coin
								// hops: it rises to 16 px by tick 8 and lands back at 0 by tick
								// 25.
								int[] bounceTable = new int[]
								{
									0,
									2,
									4,
									6,
									8,
									10,
									12,
									14,
									16,
									16,
									15,
									14,
									13,
									12,
									11,
									10,
									9,
									8,
									7,
									6,
									5,
									4,
									3,
									2,
									1,
									0
								};
								frame = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][4];
								if (frame >= bounceTable.Length)
								{
									frame = bounceTable.Length - 1;
								}
								int bounce = (int)bounceTable[frame];
								int baseY = 26;
								int money = (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][4];
								if ((int)ObjecFukidasiIndex[(int)ObjecUpDown[i]][4] == 3)
								{
									int moneyTime = (int)ObjecFukidasiTime[(int)ObjecUpDown[i]][4];
									if (moneyTime > 10)
									{
										moneyTime = 10;
									}
									money = (int)ObjecFukidasiPlus[(int)ObjecUpDown[i]][4] * moneyTime / 10;
								}
								int moneyWidth = 0;
								moneyWidth = DrawMoney(g, -CameraX + (int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] / 2 + 2, -CameraY + ((int)ObjecY[(int)ObjecUpDown[i]] + (int)ObjecWY[(int)ObjecUpDown[i]] - (int)ObjecTakasa[(int)ObjecUpDown[i]]) - 13 - baseY + 2, money, DRAWMONEY_MODE_CENTER, 3, altMoney, true, 6);
								// The coin is drawn before the imgMain sprite from tick 10 on, and
								// after it before tick 10. This puts it in front while hopping and
								// behind once it has landed.
								if ((int)ObjecFukidasiTime[(int)ObjecUpDown[i]][4] >= 10)
								{
									g.DrawImage(imgDataIcon, (float)(-(float)CameraX + (int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] / 2 + 4 - 1 - moneyWidth / 2 - 20), (float)(-(float)CameraY + ((int)ObjecY[(int)ObjecUpDown[i]] + (int)ObjecWY[(int)ObjecUpDown[i]] - (int)ObjecTakasa[(int)ObjecUpDown[i]]) - 13 - baseY + 2 - 2 - bounce), 114, 11 * ((int)ObjecFukidasiTime[(int)ObjecUpDown[i]][4] / 4 % 4), 11, 11);
								}
								g.DrawImage(imgMain, (float)(-(float)CameraX + (int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] / 2 + 4 - moneyWidth / 2 - 21 - 2), (float)(-(float)CameraY + ((int)ObjecY[(int)ObjecUpDown[i]] + (int)ObjecWY[(int)ObjecUpDown[i]] - (int)ObjecTakasa[(int)ObjecUpDown[i]]) - 13 - baseY + 2 - 1 - 3), 66, 11, 16, 15);
								if ((int)ObjecFukidasiTime[(int)ObjecUpDown[i]][4] < 10)
								{
									g.DrawImage(imgDataIcon, (float)(-(float)CameraX + (int)ObjecX[(int)ObjecUpDown[i]] + (int)ObjecWX[(int)ObjecUpDown[i]] / 2 + 4 - 1 - moneyWidth / 2 - 20), (float)(-(float)CameraY + ((int)ObjecY[(int)ObjecUpDown[i]] + (int)ObjecWY[(int)ObjecUpDown[i]] - (int)ObjecTakasa[(int)ObjecUpDown[i]]) - 13 - baseY + 2 - 2 - bounce), 114, 11 * ((int)ObjecFukidasiTime[(int)ObjecUpDown[i]][4] / 4 % 4), 11, 11);
								}
							}
						}
					}
				}
			}
			DebugCode = 10500;
			// Clouds are drawn only when no pointer mode from 1 to 4 is active and SetDrawWall is
			// 1.
			if (PointerMode != 1 && PointerMode != 2 && PointerMode != 3 && PointerMode != 4 && SetDrawWall == 1)
			{
				// These eight tables are indexed by CloudMode (0 to 3). They give the source
				// rectangle of each cloud sprite and of its shadow in imgCloud.
				int[] cloudSrcX = new int[]
				{
					0,
					79,
					137,
					0
				};
				int[] cloudSrcY = new int[]
				{
					0,
					0,
					0,
					63
				};
				int[] cloudWidth = new int[]
				{
					79,
					58,
					49,
					91
				};
				int[] cloudHeight = new int[]
				{
					37,
					28,
					29,
					63
				};
				int[] shadowSrcX = new int[]
				{
					0,
					79,
					137,
					91
				};
				int[] shadowSrcY = new int[]
				{
					37,
					28,
					29,
					57
				};
				int[] shadowWidth = new int[]
				{
					59,
					46,
					32,
					53
				};
				int[] shadowHeight = new int[]
				{
					26,
					21,
					17,
					37
				};
				// Every shadow is drawn in a first pass and every cloud in a second. This way no
				// shadow falls on top of another cloud.
				for (int i = 0; i < CloudX.Length; i++)
				{
					// Cloud coordinates are divided by 10 to get pixels. The shadow sits
					// CloudTakasaY below the cloud and is centred under it.
					if (-(float)CameraX + (int)CloudX[i] / 10 + cloudWidth[(int)CloudMode[i]] >= 0 && -(float)CameraX + (int)CloudX[i] / 10 < DisplayX && -(float)CameraY + (int)CloudY[i] / 10 + cloudHeight[(int)CloudMode[i]] + (int)CloudTakasaY[i] > 23 && -(float)CameraY + (int)CloudY[i] / 10 + (int)CloudTakasaY[i] < DisplayY)
					{
						g.SetRenderMode(1, 80, 175);
						g.DrawImage(imgCloud, (float)(-(float)CameraX + (int)CloudX[i] / 10 + (cloudWidth[(int)CloudMode[i]] / 2 - shadowWidth[(int)CloudMode[i]] / 2)), (float)(-(float)CameraY + (int)CloudY[i] / 10 + (int)CloudTakasaY[i]), shadowSrcX[(int)CloudMode[i]], shadowSrcY[(int)CloudMode[i]], shadowWidth[(int)CloudMode[i]], shadowHeight[(int)CloudMode[i]]);
						g.SetRenderMode(0, 255, 0);
					}
				}
				for (int i = 0; i < CloudX.Length; i++)
				{
					// The culling allows 41 px below the cloud for the rain sprite hanging
					// underneath.
					if (-(float)CameraX + (int)CloudX[i] / 10 + cloudWidth[(int)CloudMode[i]] >= 0 && -(float)CameraX + (int)CloudX[i] / 10 < DisplayX && -(float)CameraY + (int)CloudY[i] / 10 + cloudHeight[(int)CloudMode[i]] + 41 > 23 && -(float)CameraY + (int)CloudY[i] / 10 < DisplayY)
					{
						int rainShake = 0;
						if ((int)CloudRain[i] == 1)
						{
							// Rain plays 3 frames, switching every 5 ticks of KeyAnimeMain. The
							// cloud then shakes down by 1 px during one third of each 24-tick
							// cycle.
							g.DrawImage(imgCloud, (float)(-(float)CameraX + (int)CloudX[i] / 10 + cloudWidth[(int)CloudMode[i]] / 2 - 20), (float)(-(float)CameraY + (int)CloudY[i] / 10 + cloudHeight[(int)CloudMode[i]]), 186, 41 * (KeyAnimeMain / 5 % 3), 41, 41);
							if (KeyAnimeMain / 8 % 3 == 0)
							{
								rainShake = 1;
							}
						}
						// Clouds are drawn with the 240/15 blend, and normal mode is restored
						// after each one.
						g.SetRenderMode(1, 240, 15);
						g.DrawImage(imgCloud, (float)(-(float)CameraX + (int)CloudX[i] / 10), (float)(-(float)CameraY + (int)CloudY[i] / 10 + rainShake), cloudSrcX[(int)CloudMode[i]], cloudSrcY[(int)CloudMode[i]], cloudWidth[(int)CloudMode[i]], cloudHeight[(int)CloudMode[i]]);
						g.SetRenderMode(0, 255, 0);
					}
				}
				g.ClearClip();
			}
			DebugCode = 10600;
			// The demolition burst runs on BombTime, which this method advances. Frames change at
			// 1-3, 4-6 and 7-9, and the count resets to 0 at 10, so the burst lasts about ten draw
			// calls.
			if (BombTime > 0)
			{
				// BombKatati sets the footprint. Shape 1 adds the tile at X-1, shape 2 the tile at
				// Y-1, and shape 3 adds X-1, Y-1 and the diagonal tile. The loop runs tileCount +
				// 1 times, and iterations with no offset redraw the origin.
				int tileCount = 1;
				if ((int)BombKatati == 1 || (int)BombKatati == 2)
				{
					tileCount = 2;
				}
				else if ((int)BombKatati == 3)
				{
					tileCount = 4;
				}
				for (int i = 0; i < tileCount + 1; i++)
				{
					int offsetX = 0;
					int offsetY = 0;
					if (i == 1)
					{
						if ((int)BombKatati == 1 || (int)BombKatati == 3)
						{
							offsetX = -1;
						}
					}
					if (i == 1 && (int)BombKatati == 2)
					{
						offsetY = -1;
					}
					if (i == 2 && (int)BombKatati == 3)
					{
						offsetY = -1;
					}
					if (i == 3 && (int)BombKatati == 3)
					{
						offsetX = -1;
						offsetY = -1;
					}
					if (BombTime <= 3)
					{
						// Every tile of the footprint uses the origin tile's height, so the burst
						// is drawn at one level. Each larger frame is shifted up and left to stay
						// centred.
						g.DrawImage(imgDestruct, (float)(-(float)CameraX + (BombX + offsetX) * 30 - (BombY + offsetY) * 30 + 2), (float)(-(float)CameraY + (BombX + offsetX) * 15 + (BombY + offsetY) * 15 - 6 - 15 * (MapTakasa[(int)BombX][(int)BombY] / 20)), 0, 0, 55, 38);
					}
					else if (BombTime <= 6)
					{
						g.DrawImage(imgDestruct, (float)(-(float)CameraX + (BombX + offsetX) * 30 - (BombY + offsetY) * 30 - 2), (float)(-(float)CameraY + (BombX + offsetX) * 15 + (BombY + offsetY) * 15 - 8 - 15 * (MapTakasa[(int)BombX][(int)BombY] / 20)), 55, 0, 69, 43);
					}
					else if (BombTime <= 9)
					{
						g.DrawImage(imgDestruct, (float)(-(float)CameraX + (BombX + offsetX) * 30 - (BombY + offsetY) * 30 - 13), (float)(-(float)CameraY + (BombX + offsetX) * 15 + (BombY + offsetY) * 15 - 11 - 15 * (MapTakasa[(int)BombX][(int)BombY] / 20)), 124, 0, 88, 48);
					}
				}
				BombTime++;
				if (BombTime >= 10)
				{
					BombTime = 0;
				}
			}
			// The pointer sprite is drawn last, on top of everything, only outside forms and
			// menus, while PointerTime is positive and not in pointer mode 4. PointerX and
			// PointerY are map pixels, so the camera offset is subtracted.
			if (ModeForm == 0 && ModeMenu == 0 && PointerTime > 0 && PointerMode != 4)
			{
				g.DrawImage(imgMain, (float)(-(float)CameraX + PointerX), (float)(-(float)CameraY + PointerY), 0, 8, 12, 21);
			}
		}
	}
}
