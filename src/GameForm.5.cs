using bririlin.unity.ui;
using mitafen;
using main;
using shuchi;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		public void _draw2(Graphics g)
		{
			Font font = g.GetFont(null);
			int billNum = 0;
			int frame = 0;
			bool altMoney = AppData.GetInstance().sysSave_.ints[13] == 1;
			if (this.PointerMode == 1 || this.PointerMode == 3)
			{
				if (this.PointerIndex == 2)
				{
					int heightOffset = 0;
					int outOfMap = 0;
					if (this.PointX >= 2 && this.PointY >= 2 && this.PointX < this.MapMaxX - 2 && this.PointY < this.MapMaxY - 2)
					{
						heightOffset = -(15 * (this.MapTakasa[this.PointX][this.PointY] / 20));
					}
					else
					{
						outOfMap = 1;
					}
					g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + this.PointX * 30 - this.PointY * 30), (float)(-(float)this.CameraY + this.PointX * 15 + this.PointY * 15 + heightOffset), 0, 0, 60, 29);
					int animeFrame = this.KeyAnimeT % 13;
					if (animeFrame <= 2)
					{
						g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + this.PointX * 30 - this.PointY * 30 + 20 + 17), (float)(-(float)this.CameraY + this.PointX * 15 + this.PointY * 15 + heightOffset + 1 - 2), 158, 74, 18, 18);
					}
					else if (animeFrame <= 5)
					{
						g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + this.PointX * 30 - this.PointY * 30 + 20 + 6), (float)(-(float)this.CameraY + this.PointX * 15 + this.PointY * 15 + heightOffset + 2 - 2), 140, 74, 18, 18);
					}
					else
					{
						g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + this.PointX * 30 - this.PointY * 30 + 20 + 2), (float)(-(float)this.CameraY + this.PointX * 15 + this.PointY * 15 + heightOffset + 5 - 2), 122, 74, 18, 18);
					}
					int alpha = 225 - animeFrame * 20;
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
					if (animeFrame == FUKITYPE_TITLE_GOUKAU)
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
					g.DrawScaledImage(this.imgComTouch_, -(float)this.CameraX + this.PointX * 30 - this.PointY * 30 - (60f * scale - 60f) / 2f, -(float)this.CameraY + this.PointX * 15 + this.PointY * 15 + heightOffset - (30f * scale - 30f) / 2f, 60f * scale, 30f * scale, 0, 0, 60, 30);
					g.SetRenderMode(0, 255, 0);
					g.LinearFilter(linearFilter);
					if (outOfMap == 1)
					{
						g.DrawImage(this.imgCursorNo, (float)(-(float)this.CameraX + this.PointX * 30 - this.PointY * 30 + 30 - 11), (float)(-(float)this.CameraY + this.PointX * 15 + this.PointY * 15 + 15 - 11 - 1 + heightOffset), 0, 0, 22, 22);
					}
				}
				else
				{
					int heightOffset = 0;
					int outOfMap = 0;
					if (this.PointX >= 2 && this.PointY >= 2 && this.PointX < this.MapMaxX - 2 && this.PointY < this.MapMaxY - 2)
					{
						heightOffset = -(15 * (this.MapTakasa[this.PointX][this.PointY] / 20));
					}
					else
					{
						outOfMap = 1;
					}
					g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + this.PointX * 30 - this.PointY * 30), (float)(-(float)this.CameraY + this.PointX * 15 + this.PointY * 15 + heightOffset), 60, 0, 60, 29);
					int animeFrame = this.KeyAnimeT % 13;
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
					if (animeFrame == FUKITYPE_TITLE_GOUKAU)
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
					g.DrawScaledImage(this.imgComTouch_, -(float)this.CameraX + this.PointX * 30 - this.PointY * 30 - (60f * scale - 60f) / 2f, -(float)this.CameraY + this.PointX * 15 + this.PointY * 15 + heightOffset - (30f * scale - 30f) / 2f, 60f * scale, 30f * scale, 60, 0, 60, 30);
					g.SetRenderMode(0, 255, 0);
					g.LinearFilter(linearFilter);
					if (outOfMap == 1)
					{
						g.DrawImage(this.imgCursorNo, (float)(-(float)this.CameraX + this.PointX * 30 - this.PointY * 30 + 30 - 11), (float)(-(float)this.CameraY + this.PointX * 15 + this.PointY * 15 + 15 - 11 - 1 + heightOffset), 0, 0, 22, 22);
					}
					if (this.KentikuMode[(int)this.KentikuPointIndex[this.PointerIndex]] != FUKITYPE_TITLE_GOUKAU)
					{
						if (this.PointX >= 2 && this.PointY >= 2 && this.PointX < this.MapMaxX - 2 && this.PointY < this.MapMaxY - 2)
						{
							if (this.KeyAnimeT / 12 % 2 == 0)
							{
								billNum = 0;
								if (this.KentikuHanten == 1)
								{
									g.SetFlipMode(1);
									base.DrawBillSample(g, -this.CameraX + this.PointX * 30 - this.PointY * 30, -this.CameraY + this.PointX * 15 + this.PointY * 15 - this.MapTakasa[this.PointX][this.PointY] / 20 * 15 - billNum, (int)this.KentikuPointIndex[this.PointerIndex], 1);
									g.SetFlipMode(0);
								}
								else
								{
									base.DrawBillSample(g, -this.CameraX + this.PointX * 30 - this.PointY * 30, -this.CameraY + this.PointX * 15 + this.PointY * 15 - this.MapTakasa[this.PointX][this.PointY] / 20 * 15 - billNum, (int)this.KentikuPointIndex[this.PointerIndex], 1);
								}
							}
							if (this.KentikuBillMax[(int)this.KentikuPointIndex[this.PointerIndex]] >= 0)
							{
								billNum = this.KentikuBillMax[(int)this.KentikuPointIndex[this.PointerIndex]] - this.KaishaPListMax[this.PointerIndex];
								g.DrawImage(this.imgNum, (float)(-(float)this.CameraX + this.PointX * 30 - this.PointY * 30 + 30 - (int)this.KentikuHX[(int)this.KentikuPointIndex[this.PointerIndex]] / 2 + (int)this.KentikuZX[(int)this.KentikuPointIndex[this.PointerIndex]] + (int)this.KentikuHX[(int)this.KentikuPointIndex[this.PointerIndex]] - 8 - font.StringWidth(string.Concat(new object[]
								{
									billNum,
									string.Empty
								})) / 6 * FUKITYPE_TITLE_GOUKAU + 18), (float)(-(float)this.CameraY + this.PointX * 15 + this.PointY * 15 + 28 - this.MapTakasa[this.PointX][this.PointY] / 20 * 15 + (int)this.KentikuZY[(int)this.KentikuPointIndex[this.PointerIndex]] - FUKITYPE_TITLE_GOUKAU), 108, 0, 9, FUKITYPE_TITLE_GOUKAU);
								base.DrawYen(g, -this.CameraX + this.PointX * 30 - this.PointY * 30 + 30 - (int)this.KentikuHX[(int)this.KentikuPointIndex[this.PointerIndex]] / 2 + (int)this.KentikuZX[(int)this.KentikuPointIndex[this.PointerIndex]] + (int)this.KentikuHX[(int)this.KentikuPointIndex[this.PointerIndex]] + 18, -this.CameraY + this.PointX * 15 + this.PointY * 15 + 28 - this.MapTakasa[this.PointX][this.PointY] / 20 * 15 + (int)this.KentikuZY[(int)this.KentikuPointIndex[this.PointerIndex]] - FUKITYPE_TITLE_GOUKAU, billNum, 0, 1, 0);
							}
						}
					}
				}
				if (this.KentikuStep == 1)
				{
					g.SetColor(255, 0, 0);
					int direction = 0;
					if ((int)(this.KentikuX * 30 - this.KentikuY * 30 + 30) <= this.PointerX && (int)(this.KentikuX * 15 + this.KentikuY * 15 + 15) >= this.PointerY)
					{
						direction = 1;
					}
					else if ((int)(this.KentikuX * 30 - this.KentikuY * 30 + 30) <= this.PointerX && (int)(this.KentikuX * 15 + this.KentikuY * 15 + 15) <= this.PointerY)
					{
						direction = 2;
					}
					else if ((int)(this.KentikuX * 30 - this.KentikuY * 30 + 30) >= this.PointerX && (int)(this.KentikuX * 15 + this.KentikuY * 15 + 15) <= this.PointerY)
					{
						direction = 3;
					}
					else if ((int)(this.KentikuX * 30 - this.KentikuY * 30 + 30) >= this.PointerX && (int)(this.KentikuX * 15 + this.KentikuY * 15 + 15) >= this.PointerY)
					{
						direction = 4;
					}
					if ((int)this.KentikuX == this.PointX && this.KentikuY > this.PointY)
					{
						direction = 1;
					}
					else if (this.KentikuX < this.PointX && (int)this.KentikuY == this.PointY)
					{
						direction = 2;
					}
					else if ((int)this.KentikuX == this.PointX && this.KentikuY < this.PointY)
					{
						direction = 3;
					}
					else if (this.KentikuX > this.PointX && (int)this.KentikuY == this.PointY)
					{
						direction = 4;
					}
					if (direction == 1)
					{
						this.KentikuX2 = this.KentikuX;
						this.KentikuY2 = this.PointY;
						for (int i = 0; i <= (int)(this.KentikuY - this.KentikuY2); i++)
						{
							if (this.KentikuX >= 2 && this.KentikuY - i >= 2 && this.KentikuX < this.MapMaxX - 2 && this.KentikuY - i < this.MapMaxY - 2)
							{
								int tileX = this.KentikuX;
								int tileY = this.KentikuY - i;
								if (this.MapTakasa[tileX][tileY] % 20 == 0)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20))), 180, 29, 60, 29);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 1)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 12f), 0, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 2)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 12f), 60, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 3)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 1f), 120, 58, 60, 14);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 4)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20))), 180, 58, 60, 14);
								}
							}
						}
					}
					else if (direction == 2)
					{
						this.KentikuX2 = this.PointX;
						this.KentikuY2 = this.KentikuY;
						for (int i = 0; i <= this.KentikuX2 - this.KentikuX; i++)
						{
							if (this.KentikuX + i >= 2 && this.KentikuY >= 2 && this.KentikuX + i < this.MapMaxX - 2 && this.KentikuY < this.MapMaxY - 2)
							{
								int tileX = this.KentikuX + i;
								int tileY = this.KentikuY;
								if (this.MapTakasa[tileX][tileY] % 20 == 0)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20))), 180, 29, 60, 29);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 1)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 12f), 0, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 2)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 12f), 60, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 3)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 1f), 120, 58, 60, 14);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 4)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20))), 180, 58, 60, 14);
								}
							}
						}
					}
					else if (direction == 3)
					{
						this.KentikuX2 = this.KentikuX;
						this.KentikuY2 = this.PointY;
						for (int i = 0; i <= this.KentikuY2 - this.KentikuY; i++)
						{
							if (this.KentikuX >= 2 && this.KentikuY + i >= 2 && this.KentikuX < this.MapMaxX - 2 && this.KentikuY + i < this.MapMaxY - 2)
							{
								int tileX = this.KentikuX;
								int tileY = this.KentikuY + i;
								if (this.MapTakasa[tileX][tileY] % 20 == 0)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20))), 180, 29, 60, 29);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 1)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 12f), 0, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 2)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 12f), 60, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 3)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 1f), 120, 58, 60, 14);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 4)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20))), 180, 58, 60, 14);
								}
							}
						}
					}
					else if (direction == 4)
					{
						this.KentikuX2 = this.PointX;
						this.KentikuY2 = this.KentikuY;
						for (int i = 0; i <= this.KentikuX - this.KentikuX2; i++)
						{
							if (this.KentikuX - i >= 2 && this.KentikuY >= 2 && this.KentikuX - i < this.MapMaxX - 2 && this.KentikuY < this.MapMaxY - 2)
							{
								int tileX = this.KentikuX - i;
								int tileY = this.KentikuY;
								if (this.MapTakasa[tileX][tileY] % 20 == 0)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20))), 180, 29, 60, 29);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 1)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 12f), 0, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 2)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 12f), 60, 60, 60, PINCH_SACLE_PADDING);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 3)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 1f), 120, 58, 60, 14);
								}
								else if (this.MapTakasa[tileX][tileY] % 20 == 4)
								{
									g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20))), 180, 58, 60, 14);
								}
							}
						}
					}
					else
					{
						this.KentikuX2 = this.PointX;
						this.KentikuY2 = this.PointY;
						int tileX = this.KentikuX;
						int tileY = this.KentikuY;
						if (this.MapTakasa[tileX][tileY] % 20 == 0)
						{
							g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20))), 180, 29, 60, 29);
						}
						else if (this.MapTakasa[tileX][tileY] % 20 == 1)
						{
							g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 12f), 0, 60, 60, PINCH_SACLE_PADDING);
						}
						else if (this.MapTakasa[tileX][tileY] % 20 == 2)
						{
							g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 12f), 60, 60, 60, PINCH_SACLE_PADDING);
						}
						else if (this.MapTakasa[tileX][tileY] % 20 == 3)
						{
							g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20)) - 1f), 120, 58, 60, 14);
						}
						else if (this.MapTakasa[tileX][tileY] % 20 == 4)
						{
							g.DrawImage(this.imgComTouch_, (float)(-(float)this.CameraX + (float)tileX * 30f - (float)tileY * 30f), (float)(-(float)this.CameraY + (float)tileX * 15f + (float)tileY * 15f - (float)(15 * (this.MapTakasa[tileX][tileY] / 20))), 180, 58, 60, 14);
						}
					}
				}
			}
			this.DebugCode = 10400;
			for (int i = 0; i < this.ObjecMax; i++)
			{
				if (this.ObjecEnabled[(int)this.ObjecUpDown[i]] == 1)
				{
					if (-(float)this.CameraX + (int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] > 0 && -(float)this.CameraX + (int)this.ObjecX[(int)this.ObjecUpDown[i]] < this.DisplayX && -(float)this.CameraY + (int)this.ObjecY[(int)this.ObjecUpDown[i]] + (int)this.ObjecWY[(int)this.ObjecUpDown[i]] > 22 && -(float)this.CameraY + (int)this.ObjecY[(int)this.ObjecUpDown[i]] < this.DisplayY)
					{
						int shown = 0;
						if (this.PointerMode != 3 && this.PointerMode != 4 && this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][0] > 0)
						{
							int fukiIndex = (int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][0];
							if (fukiIndex > 0)
							{
								shown = 1;
								this.DebugCode = 10001;
								int fukiX = -this.CameraX + ((int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] / 2);
								int fukiY = -this.CameraY + ((int)this.ObjecY[(int)this.ObjecUpDown[i]] - (int)this.ObjecTakasa[(int)this.ObjecUpDown[i]]) + 6;
								if (this.ObjecSyurui[(int)this.ObjecUpDown[i]] == 0)
								{
									fukiY -= 27;
								}
								else if (this.ObjecSyurui[(int)this.ObjecUpDown[i]] == 1)
								{
									if (this.KentikuKatati[(int)this.BillKentiku[(int)this.ObjecBill[(int)this.ObjecUpDown[i]]]] == 1 || (int)this.KentikuKatati[(int)this.BillKentiku[(int)this.ObjecBill[(int)this.ObjecUpDown[i]]]] == 2)
									{
										fukiX += 16;
										fukiY -= 14;
									}
									else
									{
										fukiY -= 14;
									}
									fukiY -= this.KeyAnimeT / 6 % 2;
								}
								else if (this.ObjecSyurui[(int)this.ObjecUpDown[i]] == 2)
								{
									fukiY -= 27;
								}
								else
								{
									fukiY -= this.KeyAnimeT / 6 % 2;
								}
								this.DebugCode = 10002;
								this.DrawFuki2(g, fukiX, fukiY, fukiIndex);
								this.DebugCode = 10003;
							}
						}
						if (this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][1] > 0 && shown == 0)
						{
							int fukiTime = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][1];
							int riseY = 0;
							riseY = 22;
							shown = 1;
							int fukiX = -this.CameraX + ((int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] / 2);
							int fukiY = -this.CameraY + ((int)this.ObjecY[(int)this.ObjecUpDown[i]] - (int)this.ObjecTakasa[(int)this.ObjecUpDown[i]]) - riseY - 1;
							int boxWidth = 0;
							boxWidth = 53;
							if ((int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][1] >= 0)
							{
								g.DrawImage(this.imgDataIcon, (float)(fukiX - boxWidth / 2), (float)(fukiY - 1), 28, 124, 53, 17);
							}
							else
							{
								g.DrawImage(this.imgDataIcon, (float)(fukiX - boxWidth / 2), (float)(fukiY - 1), 28, 106, 53, 17);
							}
							this.DrawFukiParam(g, fukiX - boxWidth / 2 + 6 - 2, fukiY + 3, (int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][1] % FUKITYPE_TITLE_GOUKAU, false, false);
							if (fukiTime <= 20)
							{
								frame = fukiTime / 5;
								if (frame > 2)
								{
									frame = 2;
								}
								if ((int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][1] > 0)
								{
									int shift = 0;
									if (fukiTime >= 13 && fukiTime < 16)
									{
										shift = 1;
									}
									g.DrawImage(this.imgDataIcon, (float)(fukiX - boxWidth / 2 + 6 - 2 + 22), (float)(fukiY + 1 - shift), 0 + 9 * frame, 124, 9, 12);
									shift = 0;
									if (fukiTime >= 15 && fukiTime < 18)
									{
										shift = 1;
									}
									base.DrawYen(g, fukiX + boxWidth / 2 - 4, fukiY + 3 - shift, (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][1], 0, 1, 0);
								}
								else if ((int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][1] < 0)
								{
									int shift = 0;
									if (fukiTime >= 13 && fukiTime < 16)
									{
										shift = -1;
									}
									g.DrawImage(this.imgDataIcon, (float)(fukiX - boxWidth / 2 + 6 - 2 + 22), (float)(fukiY + 2 - shift), 0 + 9 * frame, 106, 9, 12);
									shift = 0;
									if (fukiTime >= 15 && fukiTime < 18)
									{
										shift = -1;
									}
									base.DrawYen(g, fukiX + boxWidth / 2 - 4, fukiY + 3 - shift, (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][1], 0, 1, 0);
								}
							}
							else if ((int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][1] >= 0)
							{
								frame = fukiTime - 20;
								if (frame / 3 == 1)
								{
									g.DrawImage(this.imgDataIcon, (float)(fukiX - boxWidth / 2 + 39 - FUKITYPE_TITLE_GOUKAU), (float)(fukiY + 7 - FUKITYPE_TITLE_GOUKAU), 81, 114, 21, 21);
								}
								if (frame / 3 == 2)
								{
									g.DrawImage(this.imgDataIcon, (float)(fukiX - boxWidth / 2 + 39 - 17), (float)(fukiY + 7 - 17), 103, 107, 35, 35);
								}
								if (frame / 3 == 3)
								{
									g.DrawImage(this.imgDataIcon, (float)(fukiX - boxWidth / 2 + 39 - 19 + 1), (float)(fukiY + 7 - 18), 139, 107, 39, 36);
								}
								if (frame > FUKITYPE_TITLE_GOUKAU)
								{
									frame = FUKITYPE_TITLE_GOUKAU;
								}
								base.DrawYen(g, fukiX + boxWidth / 2 - 4, fukiY + 3, this.ZyuminParaNow((int)this.HumanZyumin[(int)this.ObjecHuman[(int)this.ObjecUpDown[i]]], (int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][1] % FUKITYPE_TITLE_GOUKAU) - (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][1] + (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][1] * frame / FUKITYPE_TITLE_GOUKAU, 0, 1, 1);
							}
							else
							{
								frame = fukiTime - 20;
								if (frame > FUKITYPE_TITLE_GOUKAU)
								{
									frame = FUKITYPE_TITLE_GOUKAU;
								}
								base.DrawYen(g, fukiX + boxWidth / 2 - 4, fukiY + 3, this.ZyuminParaNow((int)this.HumanZyumin[(int)this.ObjecHuman[(int)this.ObjecUpDown[i]]], (int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][1] % FUKITYPE_TITLE_GOUKAU) - (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][1] + (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][1] * frame / FUKITYPE_TITLE_GOUKAU, 0, 1, 2);
							}
						}
						if (this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][2] > 0 && shown == 0)
						{
							shown = 1;
							int fukiX = -this.CameraX + ((int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] / 2) - 3;
							int fukiY = -this.CameraY + ((int)this.ObjecY[(int)this.ObjecUpDown[i]] - (int)this.ObjecTakasa[(int)this.ObjecUpDown[i]]) - 21;
							if (this.ObjecSyurui[(int)this.ObjecUpDown[i]] != 0)
							{
								fukiX += 2;
								fukiY = fukiY + 21 + (int)this.ObjecWY[(int)this.ObjecUpDown[i]] - 16 - 21 - 12;
								if (this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][2] < 21)
								{
									this.DrawHanabi(g, fukiX - 1, fukiY + 2, (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][2], 3);
								}
							}
							int gotCount = 0;
							for (int icon = 0; icon < (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][2]; icon++)
							{
								int[] riseTable = new int[]
								{
									3,
									6,
									8,
									FUKITYPE_TITLE_GOUKAU,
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
								if ((int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][2] <= 3)
								{
									frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][2] - 7 * icon;
								}
								else if ((int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][2] <= 8)
								{
									frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][2] - 4 * icon;
								}
								else
								{
									frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][2] - 2 * icon;
								}
								if (frame > riseTable.Length - 1)
								{
									frame = riseTable.Length - 1;
								}
								if (frame > 4)
								{
									gotCount++;
								}
								if (frame >= 0)
								{
									rise[0] = (int)riseTable[frame];
									g.DrawImage(this.imgDataIcon, (float)(fukiX - 9), (float)(fukiY + 14 - rise[0]), 0 + 16 * (int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][2], 16, 16, 16);
								}
							}
							if (gotCount > 0)
							{
								base.DrawYen(g, fukiX + 9, fukiY, gotCount, 0, 0, 0);
								if (this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][2] >= 30)
								{
									this.DrawGET(g, fukiX, fukiY + 12, true);
								}
							}
						}
						if (this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] > 0)
						{
							if (this.ObjecSyurui[(int)this.ObjecUpDown[i]] == 0)
							{
								if ((int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][3] == 2)
								{
									int fukiX = -this.CameraX + ((int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] / 2) + 3;
									int fukiY = -this.CameraY + ((int)this.ObjecY[(int)this.ObjecUpDown[i]] - (int)this.ObjecTakasa[(int)this.ObjecUpDown[i]]) - 1;
									if (this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] < 42)
									{
										this.DrawHanabi(g, fukiX - 4, fukiY, (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3], 3);
									}
									frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] * 2;
									if (frame > 20)
									{
										frame = 20;
									}
									g.DrawImage(this.imgDataIcon, (float)(fukiX - 12), (float)(fukiY - frame - 6), 65, 0, 22, 17);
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
									frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3];
									if (frame >= riseTable.Length - 1)
									{
										frame = riseTable.Length - 1;
									}
									if (frame >= 0)
									{
										rise[0] = (int)riseTable[frame] + 6;
										int titleWidth = 42;
										this.DrawFukiTitle(g, 0, fukiX - 26, fukiY - (int)rise[0] + 4);
										g.DrawImage(this.imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2 - 5), (float)(fukiY - (int)rise[0] + 4 - 6), 114, 45 + 11 * ((int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] / 6 % 2), 11, 11);
										g.DrawImage(this.imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2 + 5 + titleWidth), (float)(fukiY - (int)rise[0] + 4 + 6), 114, 45 + 11 * ((int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] / 6 % 2), 11, 11);
									}
								}
								else if ((int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][3] == 3)
								{
									int fukiX = -this.CameraX + ((int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] / 2) + 3;
									int fukiY = -this.CameraY + ((int)this.ObjecY[(int)this.ObjecUpDown[i]] - (int)this.ObjecTakasa[(int)this.ObjecUpDown[i]]) - 1;
									if (this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] < 42)
									{
										this.DrawHanabi(g, fukiX - 4, fukiY, (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3], 3);
									}
									frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] * 2;
									if (frame > 20)
									{
										frame = 20;
									}
									g.DrawImage(this.imgDataIcon, (float)(fukiX - 12), (float)(fukiY - frame - 6), 65, 0, 22, 17);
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
									frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3];
									if (frame >= riseTable.Length - 1)
									{
										frame = riseTable.Length - 1;
									}
									if (frame >= 0)
									{
										rise[0] = (int)riseTable[frame] + 6;
										int titleWidth = 42;
										this.DrawFukiTitle(g, 1, fukiX - 26, fukiY - (int)rise[0] + 4);
										g.DrawImage(this.imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2 - 5), (float)(fukiY - (int)rise[0] + 4 - 6), 114, 45 + 11 * ((int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] / 6 % 2), 11, 11);
										g.DrawImage(this.imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2 + 5 + titleWidth), (float)(fukiY - (int)rise[0] + 4 + 6), 114, 45 + 11 * ((int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] / 6 % 2), 11, 11);
									}
								}
								else if ((int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][3] == 4)
								{
									int fukiTime = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3];
									int fukiX = -this.CameraX + ((int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] / 2);
									int fukiY = -this.CameraY + ((int)this.ObjecY[(int)this.ObjecUpDown[i]] - (int)this.ObjecTakasa[(int)this.ObjecUpDown[i]]) - 21 - 1 - 8;
									int boxWidth = 0;
									boxWidth = 46;
									g.DrawImage(this.imgDataIcon, (float)(fukiX - boxWidth / 2), (float)(fukiY - 1), 28, 124, boxWidth - 2, 17);
									g.DrawImage(this.imgDataIcon, (float)(fukiX - boxWidth / 2 + boxWidth - 2), (float)(fukiY - 1), 79, 124, 2, 17);
									g.DrawImage(this.imgDataIcon, (float)(fukiX - boxWidth / 2 + 3), (float)fukiY, 54, 88, 15, 15);
									frame = fukiTime - FUKITYPE_TITLE_GOUKAU;
									if (frame < 0)
									{
										frame = 0;
									}
									if (frame > 8)
									{
										frame = 8;
									}
									if (frame > 0)
									{
										base.DrawYen(g, fukiX + boxWidth / 2 - 4, fukiY + 3 - 4 - frame, (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][3], 2, 1, 0);
									}
									frame = fukiTime - FUKITYPE_TITLE_GOUKAU;
									if (frame < 0)
									{
										frame = 0;
									}
									if (frame > FUKITYPE_TITLE_GOUKAU)
									{
										frame = FUKITYPE_TITLE_GOUKAU;
									}
									int value = (int)this.ObjecFukidasiNow[(int)this.ObjecUpDown[i]][3] + (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][3] * frame / FUKITYPE_TITLE_GOUKAU;
									if (value >= 100)
									{
										base.DrawYen(g, fukiX + boxWidth / 2 - 4, fukiY + 3, value, 0, 1, 3);
									}
									else
									{
										base.DrawYen(g, fukiX + boxWidth / 2 - 4, fukiY + 3, value, 0, 1, 1);
									}
									if (value < 100)
									{
										g.DrawImage(this.imgMain, (float)(fukiX - (boxWidth - 3) / 2), (float)(fukiY + 17), 149, 77, boxWidth - 3, 7);
										g.DrawImage(this.imgMain, (float)(fukiX - (boxWidth - 3) / 2 + (boxWidth - 3) - 1), (float)(fukiY + 17), 230, 77, 1, 7);
										int gauge = (int)this.ObjecFukidasiNow[(int)this.ObjecUpDown[i]][3] + (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][3] * frame / FUKITYPE_TITLE_GOUKAU;
										g.DrawImage(this.imgMain, (float)(fukiX - (boxWidth - 3) / 2), (float)(fukiY + 17), 149, 84, gauge * (boxWidth - 3) / 100, 7);
										g.DrawImage(this.imgMain, (float)(fukiX - (boxWidth - 3) / 2 + gauge * (boxWidth - 3) / 100 - 1), (float)(fukiY + 17), 230, 84, 1, 7);
									}
									if (value >= 100)
									{
										this.DrawFukiTitle(g, 2, fukiX - 21 - 3, fukiY + 16);
									}
								}
							}
							else if (this.ObjecSyurui[(int)this.ObjecUpDown[i]] == 1 || (int)this.ObjecSyurui[(int)this.ObjecUpDown[i]] == 2)
							{
								int fukiX = -this.CameraX + ((int)this.BillPointX[(int)this.ObjecBill[(int)this.ObjecUpDown[i]]] * 30 - (int)this.BillPointY[(int)this.ObjecBill[(int)this.ObjecUpDown[i]]] * 30) + 30;
								int fukiY = -this.CameraY + ((int)this.BillPointX[(int)this.ObjecBill[(int)this.ObjecUpDown[i]]] * 15 + (int)this.BillPointY[(int)this.ObjecBill[(int)this.ObjecUpDown[i]]] * 15 - 26 - (int)this.MapTakasa[(int)this.BillPointX[(int)this.ObjecBill[(int)this.ObjecUpDown[i]]]][(int)this.BillPointY[(int)this.ObjecBill[(int)this.ObjecUpDown[i]]]] / 20 * 15);
								if ((int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][3] == 0)
								{
									if ((int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][3] > 0)
									{
										frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] / 4;
										if ((int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][3] <= 9)
										{
											if (frame == 0)
											{
												g.DrawImage(this.imgEffect[2], (float)(fukiX - 15 - 2), (float)(fukiY + 26 - FUKITYPE_TITLE_GOUKAU), 30, 0, 30, 37);
											}
											else if (frame == 1)
											{
												g.DrawImage(this.imgEffect[2], (float)(fukiX - 15 - 2), (float)(fukiY + 26 - FUKITYPE_TITLE_GOUKAU), 60, 0, 30, 37);
											}
											else if (frame == 2)
											{
												g.DrawImage(this.imgEffect[2], (float)(fukiX - 15 - 2), (float)(fukiY + 26 - FUKITYPE_TITLE_GOUKAU), 90, 0, 30, 37);
											}
											else if (frame == 3)
											{
												g.DrawImage(this.imgEffect[2], (float)(fukiX - 15 - 2), (float)(fukiY + 26 - FUKITYPE_TITLE_GOUKAU), 120, 0, 30, 37);
											}
										}
										else if (frame == 1)
										{
											g.DrawImage(this.imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26), 0, 0, 60, 28);
										}
										else if (frame == 2)
										{
											g.DrawImage(this.imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 1), 0, 28, 60, 29);
										}
										else if (frame == 3)
										{
											g.DrawImage(this.imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 13), 0, 57, 60, 41);
										}
										else if (frame == 4)
										{
											g.DrawImage(this.imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 19), 0, 98, 60, 47);
										}
										else if (frame == 5)
										{
											g.DrawImage(this.imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 9), 0, 145, 60, 37);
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
										frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] - 4;
										if (frame >= riseTable.Length - 1)
										{
											frame = riseTable.Length - 1;
										}
										if (frame >= 0)
										{
											rise[0] = (int)(riseTable[frame] - FUKITYPE_TITLE_GOUKAU);
											int boxWidth = 39;
											if ((int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][3] >= FUKITYPE_TITLE_GOUKAU)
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
											g.DrawImage(this.imgDataIcon, (float)(fukiX - (boxWidth + 16) / 2), (float)(fukiY - (int)rise[0] + 12), 0, 88, (boxWidth + 16) / 2 + 1, 17);
											g.DrawImage(this.imgDataIcon, (float)(fukiX - (boxWidth + 16) / 2 + (boxWidth + 14) - (boxWidth + 14) / 2), (float)(fukiY - (int)rise[0] + 12), 47 - (boxWidth + 14) / 2, 88, (boxWidth + 14) / 2, 17);
											this.DrawFukiTitle(g, 6, fukiX - (boxWidth + 16) / 2 + 4, fukiY - (int)rise[0] + 12 + 3);
											this.DrawMoney(g, fukiX - (boxWidth + 16) / 2 + 4 + 21, fukiY - (int)rise[0] + 4 + 12 - 1, (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][3], DRAWMONEY_MODE_PLUS, ((int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][3] > 5) ? 3 : 0, altMoney);
										}
									}
									else
									{
										int[] riseTable = new int[]
										{
											FUKITYPE_TITLE_GOUKAU,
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
										frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3];
										if (frame >= riseTable.Length - 1)
										{
											frame = riseTable.Length - 1;
										}
										rise[0] = (int)(riseTable[frame] + 2);
										int boxWidth = 44;
										if ((int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][3] <= -10)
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
										g.DrawImage(this.imgDataIcon, (float)(fukiX - (boxWidth + 16) / 2), (float)(fukiY - (int)rise[0] + 11), 0, 88, (boxWidth + 16) / 2 + 1, 17);
										g.DrawImage(this.imgDataIcon, (float)(fukiX - (boxWidth + 16) / 2 + (boxWidth + 14) - (boxWidth + 14) / 2), (float)(fukiY - (int)rise[0] + 11), 47 - (boxWidth + 14) / 2, 88, (boxWidth + 14) / 2, 17);
										this.DrawFukiTitle(g, 6, fukiX - (boxWidth + 16) / 2 + 4, fukiY - (int)rise[0] + 12 + 3);
										this.DrawMoney(g, fukiX - (boxWidth + 16) / 2 + 6 + 23, fukiY - (int)rise[0] + 4 + 12 - 1, (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][3], DRAWMONEY_MODE_PLUS, 1, altMoney);
									}
								}
								else if ((int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][3] == 1 && (int)this.ObjecSyurui[(int)this.ObjecUpDown[i]] == 1)
								{
									frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] / 4;
									if (frame == 1)
									{
										g.DrawImage(this.imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26), 0, 0, 60, 28);
									}
									else if (frame == 2)
									{
										g.DrawImage(this.imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 1), 0, 28, 60, 29);
									}
									else if (frame == 3)
									{
										g.DrawImage(this.imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 13), 0, 57, 60, 41);
									}
									else if (frame == 4)
									{
										g.DrawImage(this.imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 19), 0, 98, 60, 47);
									}
									else if (frame == 5)
									{
										g.DrawImage(this.imgEffect[1], (float)(fukiX - 30), (float)(fukiY + 26 - 9), 0, 145, 60, 37);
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
									frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] - 16;
									if (frame >= riseTable.Length - 1)
									{
										frame = riseTable.Length - 1;
									}
									if (frame >= 0)
									{
										rise[0] = (int)riseTable[frame] + 6;
										int titleWidth = 36;
										g.DrawImage(this.imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2), (float)(fukiY - (int)rise[0]), 0, 88, (titleWidth + 16) / 2 + 1, 17);
										g.DrawImage(this.imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2 + (titleWidth + 14) - (titleWidth + 14) / 2), (float)(fukiY - (int)rise[0]), 48 - (titleWidth + 14) / 2, 88, (titleWidth + 14) / 2, 17);
										this.DrawFukiTitle(g, 7, fukiX - (titleWidth + 14) / 2 + 9, fukiY - (int)rise[0] + 4);
										g.DrawImage(this.imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2 - 5), (float)(fukiY - (int)rise[0] + 4 - 6), 114, 45 + 11 * ((int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] / 6 % 2), 11, 11);
										g.DrawImage(this.imgDataIcon, (float)(fukiX - (titleWidth + 14) / 2 + 5 + titleWidth), (float)(fukiY - (int)rise[0] + 4 + 6), 114, 45 + 11 * ((int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][3] / 6 % 2), 11, 11);
									}
								}
							}
						}
						if (this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][4] > 0)
						{
							shown = 1;
							if ((int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][4] == 0 || (int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][4] == 2)
							{
								int[] riseTable = new int[]
								{
									2,
									4,
									6,
									8,
									9,
									FUKITYPE_TITLE_GOUKAU,
									FUKITYPE_TITLE_GOUKAU,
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
								frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][4];
								if (frame >= riseTable.Length)
								{
									frame = riseTable.Length - 1;
								}
								int riseY = (int)riseTable[frame];
								riseY = ((this.ObjecSyurui[(int)this.ObjecUpDown[i]] == 0) ? (riseY + 26) : (riseY + 32));
								if ((int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][4] == 2 && (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][4] < 14)
								{
									this.DrawHanabi(g, -this.CameraX + (int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] / 2 + 2, -this.CameraY + ((int)this.ObjecY[(int)this.ObjecUpDown[i]] + (int)this.ObjecWY[(int)this.ObjecUpDown[i]] - (int)this.ObjecTakasa[(int)this.ObjecUpDown[i]]) - 34, (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][4], 2);
								}
								int money = (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][4];
								if ((int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][4] == 2)
								{
									int moneyTime = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][4];
									if (moneyTime > FUKITYPE_TITLE_GOUKAU)
									{
										moneyTime = FUKITYPE_TITLE_GOUKAU;
									}
									money = (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][4] * moneyTime / FUKITYPE_TITLE_GOUKAU;
								}
								int moneyWidth = 0;
								moneyWidth = base.DrawMoney(g, -this.CameraX + (int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] / 2 + 2, -this.CameraY + ((int)this.ObjecY[(int)this.ObjecUpDown[i]] + (int)this.ObjecWY[(int)this.ObjecUpDown[i]] - (int)this.ObjecTakasa[(int)this.ObjecUpDown[i]]) - 13 - riseY + 2, money, DRAWMONEY_MODE_CENTER, 0, altMoney, true, 6);
								frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][4];
								if (frame >= 16)
								{
									frame = 16;
								}
								g.DrawImage(this.imgDataIcon, (float)(-(float)this.CameraX + (int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] / 2 + 2 - 1 - moneyWidth / 2 - 16), (float)(-(float)this.CameraY + ((int)this.ObjecY[(int)this.ObjecUpDown[i]] + (int)this.ObjecWY[(int)this.ObjecUpDown[i]] - (int)this.ObjecTakasa[(int)this.ObjecUpDown[i]]) - 13 - riseY + 2 - 1), 114, 11 * (frame / 4 % 4), 11, 11);
							}
							else if ((int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][4] == 1 || (int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][4] == 3)
							{
								if ((int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][4] == 3 && (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][4] < 14)
								{
									this.DrawHanabi(g, -this.CameraX + (int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] / 2 + 2, -this.CameraY + ((int)this.ObjecY[(int)this.ObjecUpDown[i]] + (int)this.ObjecWY[(int)this.ObjecUpDown[i]] - (int)this.ObjecTakasa[(int)this.ObjecUpDown[i]]) - 34, (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][4], 2);
								}
								int[] bounceTable = new int[]
								{
									0,
									2,
									4,
									6,
									8,
									FUKITYPE_TITLE_GOUKAU,
									12,
									14,
									16,
									16,
									15,
									14,
									13,
									12,
									11,
									FUKITYPE_TITLE_GOUKAU,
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
								frame = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][4];
								if (frame >= bounceTable.Length)
								{
									frame = bounceTable.Length - 1;
								}
								int bounce = (int)bounceTable[frame];
								int baseY = 26;
								int money = (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][4];
								if ((int)this.ObjecFukidasiIndex[(int)this.ObjecUpDown[i]][4] == 3)
								{
									int moneyTime = (int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][4];
									if (moneyTime > FUKITYPE_TITLE_GOUKAU)
									{
										moneyTime = FUKITYPE_TITLE_GOUKAU;
									}
									money = (int)this.ObjecFukidasiPlus[(int)this.ObjecUpDown[i]][4] * moneyTime / FUKITYPE_TITLE_GOUKAU;
								}
								int moneyWidth = 0;
								moneyWidth = base.DrawMoney(g, -this.CameraX + (int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] / 2 + 2, -this.CameraY + ((int)this.ObjecY[(int)this.ObjecUpDown[i]] + (int)this.ObjecWY[(int)this.ObjecUpDown[i]] - (int)this.ObjecTakasa[(int)this.ObjecUpDown[i]]) - 13 - baseY + 2, money, DRAWMONEY_MODE_CENTER, 3, altMoney, true, 6);
								if ((int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][4] >= FUKITYPE_TITLE_GOUKAU)
								{
									g.DrawImage(this.imgDataIcon, (float)(-(float)this.CameraX + (int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] / 2 + 4 - 1 - moneyWidth / 2 - 20), (float)(-(float)this.CameraY + ((int)this.ObjecY[(int)this.ObjecUpDown[i]] + (int)this.ObjecWY[(int)this.ObjecUpDown[i]] - (int)this.ObjecTakasa[(int)this.ObjecUpDown[i]]) - 13 - baseY + 2 - 2 - bounce), 114, 11 * ((int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][4] / 4 % 4), 11, 11);
								}
								g.DrawImage(this.imgMain, (float)(-(float)this.CameraX + (int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] / 2 + 4 - moneyWidth / 2 - 21 - 2), (float)(-(float)this.CameraY + ((int)this.ObjecY[(int)this.ObjecUpDown[i]] + (int)this.ObjecWY[(int)this.ObjecUpDown[i]] - (int)this.ObjecTakasa[(int)this.ObjecUpDown[i]]) - 13 - baseY + 2 - 1 - 3), 66, 11, 16, 15);
								if ((int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][4] < FUKITYPE_TITLE_GOUKAU)
								{
									g.DrawImage(this.imgDataIcon, (float)(-(float)this.CameraX + (int)this.ObjecX[(int)this.ObjecUpDown[i]] + (int)this.ObjecWX[(int)this.ObjecUpDown[i]] / 2 + 4 - 1 - moneyWidth / 2 - 20), (float)(-(float)this.CameraY + ((int)this.ObjecY[(int)this.ObjecUpDown[i]] + (int)this.ObjecWY[(int)this.ObjecUpDown[i]] - (int)this.ObjecTakasa[(int)this.ObjecUpDown[i]]) - 13 - baseY + 2 - 2 - bounce), 114, 11 * ((int)this.ObjecFukidasiTime[(int)this.ObjecUpDown[i]][4] / 4 % 4), 11, 11);
								}
							}
						}
					}
				}
			}
			this.DebugCode = 10500;
			if (this.PointerMode != 1 && this.PointerMode != 2 && this.PointerMode != 3 && this.PointerMode != 4 && this.SetDrawWall == 1)
			{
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
				for (int i = 0; i < this.CloudX.Length; i++)
				{
					if (-(float)this.CameraX + (int)this.CloudX[i] / FUKITYPE_TITLE_GOUKAU + cloudWidth[(int)this.CloudMode[i]] >= 0 && -(float)this.CameraX + (int)this.CloudX[i] / FUKITYPE_TITLE_GOUKAU < this.DisplayX && -(float)this.CameraY + (int)this.CloudY[i] / FUKITYPE_TITLE_GOUKAU + cloudHeight[(int)this.CloudMode[i]] + (int)this.CloudTakasaY[i] > 23 && -(float)this.CameraY + (int)this.CloudY[i] / FUKITYPE_TITLE_GOUKAU + (int)this.CloudTakasaY[i] < this.DisplayY)
					{
						g.SetRenderMode(1, 80, 175);
						g.DrawImage(this.imgCloud, (float)(-(float)this.CameraX + (int)this.CloudX[i] / FUKITYPE_TITLE_GOUKAU + (cloudWidth[(int)this.CloudMode[i]] / 2 - shadowWidth[(int)this.CloudMode[i]] / 2)), (float)(-(float)this.CameraY + (int)this.CloudY[i] / FUKITYPE_TITLE_GOUKAU + (int)this.CloudTakasaY[i]), shadowSrcX[(int)this.CloudMode[i]], shadowSrcY[(int)this.CloudMode[i]], shadowWidth[(int)this.CloudMode[i]], shadowHeight[(int)this.CloudMode[i]]);
						g.SetRenderMode(0, 255, 0);
					}
				}
				for (int i = 0; i < this.CloudX.Length; i++)
				{
					if (-(float)this.CameraX + (int)this.CloudX[i] / FUKITYPE_TITLE_GOUKAU + cloudWidth[(int)this.CloudMode[i]] >= 0 && -(float)this.CameraX + (int)this.CloudX[i] / FUKITYPE_TITLE_GOUKAU < this.DisplayX && -(float)this.CameraY + (int)this.CloudY[i] / FUKITYPE_TITLE_GOUKAU + cloudHeight[(int)this.CloudMode[i]] + 41 > 23 && -(float)this.CameraY + (int)this.CloudY[i] / FUKITYPE_TITLE_GOUKAU < this.DisplayY)
					{
						int rainShake = 0;
						if ((int)this.CloudRain[i] == 1)
						{
							g.DrawImage(this.imgCloud, (float)(-(float)this.CameraX + (int)this.CloudX[i] / FUKITYPE_TITLE_GOUKAU + cloudWidth[(int)this.CloudMode[i]] / 2 - 20), (float)(-(float)this.CameraY + (int)this.CloudY[i] / FUKITYPE_TITLE_GOUKAU + cloudHeight[(int)this.CloudMode[i]]), 186, 41 * (this.KeyAnimeMain / 5 % 3), 41, 41);
							if (this.KeyAnimeMain / 8 % 3 == 0)
							{
								rainShake = 1;
							}
						}
						g.SetRenderMode(1, 240, 15);
						g.DrawImage(this.imgCloud, (float)(-(float)this.CameraX + (int)this.CloudX[i] / FUKITYPE_TITLE_GOUKAU), (float)(-(float)this.CameraY + (int)this.CloudY[i] / FUKITYPE_TITLE_GOUKAU + rainShake), cloudSrcX[(int)this.CloudMode[i]], cloudSrcY[(int)this.CloudMode[i]], cloudWidth[(int)this.CloudMode[i]], cloudHeight[(int)this.CloudMode[i]]);
						g.SetRenderMode(0, 255, 0);
					}
				}
				g.ClearClip();
			}
			this.DebugCode = 10600;
			if (this.BombTime > 0)
			{
				int tileCount = 1;
				if ((int)this.BombKatati == 1 || (int)this.BombKatati == 2)
				{
					tileCount = 2;
				}
				else if ((int)this.BombKatati == 3)
				{
					tileCount = 4;
				}
				for (int i = 0; i < tileCount + 1; i++)
				{
					int offsetX = 0;
					int offsetY = 0;
					if (i == 1)
					{
						if ((int)this.BombKatati == 1 || (int)this.BombKatati == 3)
						{
							offsetX = -1;
						}
					}
					if (i == 1 && (int)this.BombKatati == 2)
					{
						offsetY = -1;
					}
					if (i == 2 && (int)this.BombKatati == 3)
					{
						offsetY = -1;
					}
					if (i == 3 && (int)this.BombKatati == 3)
					{
						offsetX = -1;
						offsetY = -1;
					}
					if (this.BombTime <= 3)
					{
						g.DrawImage(this.imgDestruct, (float)(-(float)this.CameraX + (this.BombX + offsetX) * 30 - (this.BombY + offsetY) * 30 + 2), (float)(-(float)this.CameraY + (this.BombX + offsetX) * 15 + (this.BombY + offsetY) * 15 - 6 - 15 * (this.MapTakasa[(int)this.BombX][(int)this.BombY] / 20)), 0, 0, 55, 38);
					}
					else if (this.BombTime <= 6)
					{
						g.DrawImage(this.imgDestruct, (float)(-(float)this.CameraX + (this.BombX + offsetX) * 30 - (this.BombY + offsetY) * 30 - 2), (float)(-(float)this.CameraY + (this.BombX + offsetX) * 15 + (this.BombY + offsetY) * 15 - 8 - 15 * (this.MapTakasa[(int)this.BombX][(int)this.BombY] / 20)), 55, 0, 69, 43);
					}
					else if (this.BombTime <= 9)
					{
						g.DrawImage(this.imgDestruct, (float)(-(float)this.CameraX + (this.BombX + offsetX) * 30 - (this.BombY + offsetY) * 30 - 13), (float)(-(float)this.CameraY + (this.BombX + offsetX) * 15 + (this.BombY + offsetY) * 15 - 11 - 15 * (this.MapTakasa[(int)this.BombX][(int)this.BombY] / 20)), 124, 0, 88, 48);
					}
				}
				this.BombTime++;
				if (this.BombTime >= FUKITYPE_TITLE_GOUKAU)
				{
					this.BombTime = 0;
				}
			}
			if (this.ModeForm == 0 && this.ModeMenu == 0 && this.PointerTime > 0 && this.PointerMode != 4)
			{
				g.DrawImage(this.imgMain, (float)(-(float)this.CameraX + this.PointerX), (float)(-(float)this.CameraY + this.PointerY), 0, 8, 12, 21);
			}
		}
	}
}
