/*
 * Builds the sub-form's vertical menu and routes its touch input into shared GameForm state.
 * AddMenu grows menus_ one entry at a time. FrameMenu is polled each frame: it moves select_ on
 * key repeat, then either returns the chosen entry or pops the form on cancel. DrawMenu paints the
 * rows and registers each one as a touch area tagged 131072 plus its row index, which
 * SetTouchValue later decodes into select_ and the GameForm cursor fields. OnTouchEvent switches
 * among three tabs when ModeForm is 1, and OnTouchCamera turns map taps and drags into GameForm
 * pointer coordinates.
 */
namespace form
{
	using cfg;
	using java.lang;
	using bririlin.unity.form;
	using bririlin.unity.graphics;
	using bririlin.unity.io;
	using bririlin.unity.math;
	using bririlin.unity.surface;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using main;
	using surface;
	using System;
	using System.Text;
	using System.Threading;
	using UnityEngine;
	using bririlin.unity.m3d4.util3d;
	
	public partial class SubForm : MyFormBase
	{
		
		
		
		
		
		
		
		

		




		
		
		


		
		public static int GetBoxFooterY(int boxBottom)
		{
			// The footer sits 4 pixels below the box, so a bottom of 100 gives 104.
			return boxBottom + 4;
		}
		
		/// <summary>
		/// Appends a {menuId, state} pair by copying into an array one element longer. A null
		/// menus_ starts from empty, so the first call yields length 1. Duplicates are kept.
		/// </summary>
		private void AddMenu(int menuId, int state)
		{
			if (menus_ == null)
			{
				menus_ = new int[0][];
			}
			int[][] array = new int[menus_.Length + 1][];
			if (menus_.Length > 0)
			{
				JSystem.Arraycopy(menus_, 0, array, 0, menus_.Length);
			}
			array[array.Length - 1] = new int[]{ menuId, state };
			menus_ = array;
		}
		
		
		private void DrawMenu(bririlin.unity.ui.Graphics g, int type)
		{
		}
		
		public void DrawMenu(bririlin.unity.ui.Graphics g, string[] T_Menu, int tx, int ty, int TStatusY)
		{
			// num is a percent scale applied to the row sizes, for example 24*130/100 = 31.
			int num = 130;
			int originX = g.GetOriginX();
			int originY = g.GetOriginY();
			g.SetOrigin(0, 0);
			bool linearFilterEnable = canvas_.IsLinearFilterEnable();
			canvas_.SetLinearFilterEnable(false);
			tx -= 4;
			ty++;
			// MenuSubTime counts calls up to 3 and drives a grow-in clip. The width is 98*t/3, so
			// t=1 gives 32 pixels and t=3 gives 98. SetTouchValue 786432 resets it to 0.
			GameForm.MenuSubTime++;
			if (GameForm.MenuSubTime > 3)
			{
				GameForm.MenuSubTime = 3;
			}
			int num2 = 3 + T_Menu.Length * 27;
			for (int i = 0; i < T_Menu.Length; i++)
			{
				g.SetClip(tx + 1, ty - 1 + i * 27, 76 * num / 100 * GameForm.MenuSubTime / 3, 26 * num / 100 * GameForm.MenuSubTime / 3);
				// The first row uses a top-cap source strip and middle rows a plain strip. The
				// last row adds a 3-pixel bottom edge one row pitch further down.
				if (i == 0)
				{
					g.DrawScaledImage(GameForm.imgInterface[0], tx + 1, ty - 1 + 27 * i, 76f, 24 * num / 100, 106, 65, 66, 24);
				}
				else if (i == T_Menu.Length - 1)
				{
					g.DrawScaledImage(GameForm.imgInterface[0], tx + 1, ty - 1 + 27 * i + 2, 76f, 22 * num / 100, 106, 67, 66, 22);
					g.DrawScaledImage(GameForm.imgInterface[0], tx + 1, ty - 1 + 27 * i + 2 + 27, 76f, 3 * num / 100, 106, 116, 66, 3);
				}
				else
				{
					g.DrawScaledImage(GameForm.imgInterface[0], tx + 1, ty - 1 + 27 * i + 2, 76f, 21 * num / 100, 106, 67, 66, 21);
				}
				g.ClearClip();
				// The row index travels in the low 16 bits of the touch value. GetTouchValue and
				// SetTouchValue mask those bits off to recognise 131072.
				GameView.AddTouch(g, 9, tx + 1, ty - 1 + 27 * i + 2, 76, 21 * num / 100, 131072 | i);
			}
			// The highlight strip is drawn at row TStatusY after the clip is cleared, so it
			// appears in full over the rows.
			g.DrawScaledImage(GameForm.imgInterface[0], tx + 1, ty - 1 + 27 * TStatusY + 2, 76f, 21 * num / 100, 106, 92, 66, 21);
			g.SetColor(23, 40, 91);
			for (int j = 0; j < T_Menu.Length; j++)
			{
				// Only the row at TStatusY gets the light text colour.
				if (TStatusY == j)
				{
					g.SetColor(242, 241, 239);
				}
				else
				{
					g.SetColor(60, 40, 10);
				}
				g.DrawString(LF("11,-2,+1"), MyFormBase.LT(T_Menu[j]), tx + 10, ty + 20 - 19 + 27 * j + 12 + 7 - 11);
			}
			// Filtering is restored before the cursor sprite is drawn, so that sprite uses the
			// caller's setting.
			canvas_.SetLinearFilterEnable(linearFilterEnable);
			// The x offset alternates with the parity of KeyAnimeT/7: 0 to 6 gives +0 and 7 to 13
			// gives +1.
			g.DrawImage(GameForm.imgMain, tx - 52 + 120 + GameForm.KeyAnimeT / 7 % 2, ty + 20 - 19 + TStatusY * 27 + 4, 66, 0, 16, 10);
			g.SetOrigin(originX, originY);
		}
		
		private int[] FrameMenu()
		{
			int num = 3;
			this.frame_++;
			if (this.frame_ > num)
			{
				this.frame_ = num;
			}
			formMan_.DrawAllForms();
			if (canvas_.CheckKeyRepeat(131072))
			{
				// Adding Length keeps the modulo non-negative, so with 4 entries select_ 0 becomes
				// 3. menus_ must be non-empty because its Length is the divisor.
				this.select_ = (this.select_ + this.menus_.Length - 1) % this.menus_.Length;
			}
			if (canvas_.CheckKeyRepeat(524288))
			{
				this.select_ = (this.select_ + 1) % this.menus_.Length;
			}
			// flag is set when this form, or the form directly beneath it (id 4, a SubForm), has
			// type_ 3. It enables extra confirm (262144) and cancel (65536) keys.
			bool flag = false;
			if (this.type_ == 3)
			{
				flag = true;
			}
			else
			{
				int formIndex = formMan_.GetFormIndex(this);
				if (formIndex > 0)
				{
					FormBase form = formMan_.GetForm(formIndex - 1);
					if (form.GetId() == 4 && ((SubForm)form).type_ == 3)
					{
						flag = true;
					}
				}
			}
			if (canvas_.CheckKeyPulse(1048576) || (flag && canvas_.CheckKeyPulse(262144)))
			{
				// Forcing frame_ to its cap and redrawing before returning shows the menu fully
				// open on the chosen frame.
				this.frame_ = num;
				formMan_.DrawAllForms();
				return this.menus_[this.select_];
			}
			if (apdat_.IsPushSoftLabel(3) || (flag && canvas_.CheckKeyPulse(65536)))
			{
				// Cancel records result_ -1, pops the form and falls through to return null.
				this.result_ = -1;
				this.Pop();
			}
			return null;
		}
		
		public bool IsMenu()
		{
			// A menu is a type whose configData_ row has 1 in column 3.
			return configData_[this.type_][3] == 1;
		}
		
		public override bool CheckMainWindow()
		{
			return false;
		}
		
		public override int GetTouchValue(int type, int index)
		{
			// Only the high 16 bits select the case, so 131072|2 returns select_. Unmatched types
			// reach base already masked.
			type = (int)((long)(type) & 4294901760L);
			int num = type;
			switch (num)
			{
			case 65536:
				return 0;
			case 131072:
				return this.select_;
			case 786432:
				return GameForm.MenuSubY;
			case 851968:
				return GameForm.YesNoX;
			case 917504:
				return GameForm.EventYesNo;
			case 983040:
				return GameForm.StatusX;
			case 262144:
				return this.scrollValue_;
			case 327680:
				return GameForm.FormX;
			}
			return base.GetTouchValue(type, index);
		}
		
		public override void SetTouchValue(int type, int value)
		{
			type = (int)((long)(type) & 4294901760L);
			int num = type;
			switch (num)
			{
			case 65536:
				// value is a bit position, so 4 clicks key code 16.
				canvas_.KeyClick(1 << value);
				break;
			case 131072:
				this.select_ = value;
				// In ModeForm 1 the grid has two columns per scroll step. select_ 7 with
				// scrollValue_ 2 gives StatusX (7-4)%2=1 and StatusY (7-4)/2=1.
				if (this.type_ != 1)
				{
					if (GameForm.ModeForm == 1)
					{
						GameForm.FormY = 1;
						GameForm.StatusX = (this.select_ - this.scrollValue_ * 2) % 2;
						GameForm.StatusY = (this.select_ - this.scrollValue_ * 2) / 2;
						GameForm.FormPageNow = this.scrollValue_;
					}
					else
					{
						// In list mode, select_ 5 with scroll 3 gives StatusY 2 and FormY 3.
						GameForm.StatusY = this.select_ - this.scrollValue_;
						GameForm.FormY = this.scrollValue_;
					}
				}
				break;
			case 786432:
				GameForm.MenuSubY = value;
				// Resetting MenuSubTime restarts DrawMenu's grow-in, and ModeForm drops to 0.
				GameForm.MenuSubTime = 0;
				GameForm.ModeForm = 0;
				break;
			case 851968:
				GameForm.YesNoX = value;
				break;
			case 917504:
				GameForm.EventYesNo = value;
				break;
			case 983040:
				GameForm.StatusX = value;
				break;
			case 262144:
				// Scrolling reapplies the same cursor mapping as 131072, but without the type_
				// check.
				this.scrollValue_ = value;
				if (GameForm.ModeForm == 1)
				{
					GameForm.FormY = 1;
					GameForm.StatusX = (this.select_ - this.scrollValue_ * 2) % 2;
					GameForm.StatusY = (this.select_ - this.scrollValue_ * 2) / 2;
					GameForm.FormPageNow = this.scrollValue_;
				}
				else
				{
					GameForm.StatusY = this.select_ - this.scrollValue_;
					GameForm.FormY = this.scrollValue_;
				}
				break;
			case 327680:
				GameForm.FormX = value;
				break;
			case 1114112:
				Main.QRCode = true;
				GameDefines.canclickbutton = true;
				// A nonzero orientation is saved into nowScreen before orientation 0 is forced.
				if (app_.GetOrientation() != 0)
				{
					GameDefines.nowScreen = app_.GetOrientation();
					app_.SetOrientation(0);
				}
				break;
			case 1245184:
				TalkingDataGA.IsTapTapInstalled();
				break;
			case 1179648:
			{
				// State is 0 on the first press, which stores the "isclick" key, and 1 on later
				// presses. It is set before the thread starts, so OnClick reports it.
				this.siteClickState_ = 0;
				if (PlayerPrefs.HasKey("isclick"))
				{
					this.siteClickState_ = 1;
				}
				else
				{
					PlayerPrefs.SetInt("isclick", 1);
				}
				JThread jthread = new JThread(new ThreadStart(this.OnClick));
				jthread.Start();
				UnityEngine.Application.OpenURL(GameDefines.ButtonsURL_SeltSite);
				break;
			}
			default:
				base.SetTouchValue(type, value);
				break;
			}
		}
		
		private int siteClickState_;
		
		private void OnClick()
		{
			try
			{
				// The request fixes buttonid at 0. Any exception is logged as a warning and goes
				// no further.
				Http.Connect(cfg.MyConfig.URL_SITECLICK + "&pid=" + GameDefines.GAME_ID
					+ "&channel=" + ThirdPartyPlatform.ChannelId
					+ "&roleid=" + Singleton<Globals>.Instance.MGameDataManager.MActorData.PlayerID
					+ "&buttonid=" + 0 + "&isclick=" + this.siteClickState_, null, false);
			}
			catch (Exception ex)
			{
				Debug.LogWarning(new object[]
				{
					ex
				});
			}
		}
		
		public override bool OnTouchEvent(TouchEvent e)
		{
			TouchComponent component = e.component;
			// Component id 17 goes to the camera handler and skips all tab handling.
			if (e.component.id == 17)
			{
				this.OnTouchCamera(e.type, e.component.value, e);
				return false;
			}
			if (GameForm.ModeForm == 1)
			{
				bool result = true;
				int num = 0;
				int id = component.id;
				if (id != 3)
				{
					if (id == 18)
					{
						// On event type 5, arrow value 16 steps one tab left with effect speed
						// -10. Any other value steps right.
						if (e.type == 5)
						{
							TouchEffect touchEffect = this.view_.AddEffect(0, component.paintX, component.paintY, (component.value != 16) ? 3 : 2, component);
							if (component.value == 16)
							{
								touchEffect.vx_ = -10f;
								num = -1;
							}
							else
							{
								touchEffect.vx_ = 10f;
								num = 1;
							}
							result = false;
						}
					}
				}
				else if ((component.value & 4294901760L) == 327680L)
				{
					if (e.type == 1 || e.type == 2)
					{
						num = ((int)component.value & 65535) - GameForm.FormX;
					}
					result = false;
				}
				if (num != 0)
				{
					int @value = GameForm.FormX;
					// Adding 3 keeps the result in 0 to 2: FormX 0 with num -1 gives 2. The
					// cursor, page, scroll and selection then reset to 0.
					GameForm.FormX = (GameForm.FormX + num + 3) % 3;
					GameForm.StatusX = 0;
					GameForm.StatusY = 0;
					GameForm.FormPageNow = 0;
					this.scrollValue_ = 0;
					this.select_ = 0;
					component = this.view_.GetComponent(3, 327680 | GameForm.FormX);
					if (component != null)
					{
						this.view_.AddEffect(1, component.paintX, component.paintY, -1, component);
					}
				}
				// Returns false for the handled tab and arrow cases, true otherwise.
				return result;
			}
			return true;
		}
		
		public void OnTouchCamera(int type, int v, TouchEvent e)
		{
			TouchComponent component = e.component;
			int[] array = null;
			// Touch coordinates are recentred so the middle of the game view maps to (120,120).
			int num = e.x - this.view_.GetGameWidth() / 2 + 120;
			int num2 = e.y - this.view_.GetGameHeight() / 2 + 120;
			int num3 = e.x;
			int num4 = e.y;
			float dx = e.dx;
			float dy = e.dy;
			if (type != 0)
			{
				if (type != 1)
				{
					if (type != 5)
					{
						if (type != 8)
						{
							if (type == 12)
							{
								Log.Info(new StringBuilder().Append("TYPE_PINCH ").Append(num).Append(",").Append(num2).ToString(), null);
							}
						}
						else
						{
							Log.Info(new StringBuilder().Append("TYPE_GRID_DRAG ").Append(num).Append(",").Append(num2).Append(" ").Append(dx).Append(",").Append(dy).ToString(), null);
							if (this.touchBuildDrag_)
							{
								// Movement of 2 or more on either axis latches TDragStart, and
								// only then do drags move the pointer.
								if (dx >= 2f || dx <= -2f || dy >= 2f || dy <= -2f)
								{
									this.TDragStart = 1;
								}
								if (this.TDragStart == 1 && (dx != 0f || dy != 0f))
								{
									// With MapMaxX = MapMaxY = 10 the offset is 120+40-40-2 = 118.
									// Then num 130 gives PointerX 84, and num2 100 gives PointerY
									// 280.
									GameForm.PointerX = (num - (120 + GameForm.MapMaxY * 4 - (GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2 - 2)) * 7;
									GameForm.PointerY = (num2 - 60) * 7;
								}
							}
						}
					}
					else
					{
						Log.Info(new StringBuilder().Append("TYPE_CLICK ").Append(num).Append(",").Append(num2).Append(" ").Append(this.touchCameraPoint_.Size()).Append(" dx=").Append(dx).Append(",").Append(dy).ToString(), null);
						// Clicks are ignored once a drag has started. Inside the build rectangle a
						// click sends key 1048576, which FrameMenu treats as confirm; otherwise it
						// moves the pointer.
						if (this.TDragStart == 0)
						{
							if (this.touchBuildDrag_)
							{
								this.canvas_.KeyClick(1048576);
							}
							else
							{
								GameForm.PointerX = (num - (120 + GameForm.MapMaxY * 4 - (GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2 - 2)) * 7;
								GameForm.PointerY = (num2 - 60) * 7;
							}
						}
					}
				}
				else
				{
					Log.Info(new StringBuilder().Append("TYPE_UP ").Append(num).Append(",").Append(num2).Append("    ").Append(this.touchCameraPoint_.Size()).Append("  dx=").Append(dx).Append(",").Append(dy).ToString(), null);
					// Releasing clears both the build-drag flag and the drag latch.
					this.touchBuildDrag_ = false;
					this.TDragStart = 0;
				}
			}
			else
			{
				// Pressing resets all drag state, then sets touchBuildDrag_ only if the press
				// lands in a rectangle at the camera position divided by 7. That rectangle is one
				// seventh of the game view's size.
				this.TDragOn = 0;
				this.TDragStart = 0;
				Log.Info(new StringBuilder().Append("TYPE_DOWN ").Append(num).Append(",").Append(num2).ToString(), null);
				this.touchCameraPoint_.RemoveAllElements();
				this.touchCameraSpeed_.Set(0f, 0f, 0f);
				this.touchDragCamera_ = true;
				this.touchBuildDrag_ = false;
				int num5 = this.view_.GetGameWidth() / 2 + GameForm.MapMaxY * 4 - (GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2 - 2;
				if (BririlinMath.CheckHitPointRect(num3, num4, num5 + GameForm.CameraX / 7, this.view_.GetGameHeight() / 2 - 60 + GameForm.CameraY / 7, this.view_.GetGameWidth() / 7, this.view_.GetGameHeight() / 7))
				{
					this.touchBuildDrag_ = true;
				}
			}
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
