/*
 * Handles input for the in-game sub-forms. Update1 branches on the shared static GameForm.ModeForm
 * and ModeMenu, reads key pulses, repeats and held states from canvas_, and either moves cursor
 * fields or sets ModeForm to hand control to another screen. The same fields (FormX, FormY,
 * StatusX, StatusY, FormPageNow, ListMax) mean something different in each mode, so a branch that
 * opens another mode resets them first. Lists such as ItemList, List and TikaList are filled just
 * before the mode that shows them is entered, and every path through the method returns true.
 */
using bririlin.common.cfg;
using bririlin.unity;
using bririlin.unity.ui;
using bririlin.unity.util;
using System;
using System.Collections.Generic;
using UnityEngine;
using java.lang;
using data;
using java.io;
using java.util;

namespace form
{
    public partial class SubForm : MyFormBase
	{

		/// <summary>
		/// Handles one call's worth of input for whichever mode is active; modes not matched by any
		/// branch fall through to the final return true without doing anything.
		/// </summary>
		public bool Update1()
		{
			// An open main menu and ModeForm 1, 4, TYPE_SAVE_MENU or 32 each trigger a full redraw
			// before input is read; with ModeMenu 1 and ModeForm 1 both set, DrawAllForms runs
			// twice.
			if (GameForm.ModeMenu == 1)
			{
				this.formMan_.DrawAllForms();
			}
			if (GameForm.ModeForm == 1)
			{
				this.formMan_.DrawAllForms();
			}
			if (GameForm.ModeForm == 4)
			{
				this.formMan_.DrawAllForms();
			}
			if (GameForm.ModeForm == TYPE_SAVE_MENU)
			{
				this.formMan_.DrawAllForms();
			}
			if (GameForm.ModeForm == 32)
			{
				this.formMan_.DrawAllForms();
			}
			if (GameForm.ModeForm > 0)
			{
				// Given the outer test, this condition reduces to ModeForm > 0.
				if ((GameForm.ModeForm == 0 && GameForm.ModeMenu == 1) || GameForm.ModeForm > 0)
				{
					// Generic close: a 4194304 pulse in any positive mode missing from this list
					// resets both modes and returns at once. Listed modes are not closed here. For
					// example, help mode 7 is not listed, so the pulse exits it before its own
					// branch runs.
					if (GameForm.ModeForm != 0 && GameForm.ModeForm != 1 && GameForm.ModeForm != 2 && GameForm.ModeForm != 3 && GameForm.ModeForm != 4 && GameForm.ModeForm != 6 && GameForm.ModeForm != 8 && GameForm.ModeForm != TYPE_TEST && GameForm.ModeForm != TYPE_SAVE_MENU && GameForm.ModeForm != 13 && GameForm.ModeForm != 14 && GameForm.ModeForm != 15 && GameForm.ModeForm != TITLE_HEIGHT && GameForm.ModeForm != 18 && GameForm.ModeForm != 19 && GameForm.ModeForm != 21 && GameForm.ModeForm != 23 && GameForm.ModeForm != 24 && GameForm.ModeForm != 25 && GameForm.ModeForm != 26 && GameForm.ModeForm != 29 && GameForm.ModeForm != 30 && GameForm.ModeForm != 31 && GameForm.ModeForm != 32 && GameForm.ModeForm != 33 && GameForm.ModeForm != 34 && GameForm.ModeForm != 35 && GameForm.ModeForm != 36 && GameForm.ModeForm != 38 && GameForm.ModeForm != 39 && GameForm.ModeForm != 41 && GameForm.ModeForm != 42 && GameForm.ModeForm != 43 && GameForm.ModeForm != 44 && GameForm.ModeForm != 45 && GameForm.ModeForm != 46 && GameForm.ModeForm != 91 && GameForm.ModeForm != 99 && GameForm.ModeForm != 100 && this.canvas_.CheckKeyPulse(4194304))
					{
						GameForm.ModeForm = 0;
						GameForm.ModeMenu = 0;
						// KeyTime is set to -999 on most of this method's exits back to mode 0.
						GameForm.KeyTime = -999;
						return true;
					}
				}
			}
			// Main menu. MenuSubY is the highlighted row, and MenuList maps each visible row to an
			// action code from 0 to 5.
			if (GameForm.ModeMenu == 1 && GameForm.ModeForm == 0)
			{
				if (this.canvas_.CheckKeyRepeat(131072))
				{
					GameForm.MenuSubY--;
				}
				if (this.canvas_.CheckKeyRepeat(524288))
				{
					GameForm.MenuSubY++;
				}
				// The soft label opens GameDefines.URL_SITE in a browser and returns, so no other
				// menu key is handled on that call.
				if (apdat_.IsPushSoftLabel(TYPE_TEST2))
				{
					bririlin.unity.ui.Canvas.OpenBrowser(GameDefines.URL_SITE);
					return true;
				}
				if (this.canvas_.CheckKeyPulse(4194304))
				{
					GameForm.ModeMenu = 0;
					GameForm.KeyPress = 0;
				}
				// Either the 1048576 or the 262144 pulse confirms. Actions 0, 2 and 4 close the
				// menu (ModeMenu 0); actions 1, 3 and 5 leave ModeMenu at 1 while the child form
				// is open.
				if (this.canvas_.CheckKeyPulse(1048576) || this.canvas_.CheckKeyPulse(262144))
				{
					GameForm.MenuSubTime = 0;
					GameForm.StatusY = 0;
					// Action 0 opens ModeForm 1 with the cursor already in the entry grid (FormY
					// 1) on tab 0, not on the tab row.
					if (GameForm.MenuList[GameForm.MenuSubY] == 0)
					{
						GameForm.ModeMenu = 0;
						GameForm.FormX = 0;
						GameForm.FormY = 1;
						GameForm.StatusX = 0;
						GameForm.StatusY = 0;
						GameForm.MenuTime[1] = 0;
						GameForm.FormPageNow = 0;
						GameForm.KentikuHanten = -1;
						GameForm.ModeForm = 1;
					}
					if (GameForm.MenuList[GameForm.MenuSubY] == 1)
					{
						GameForm.MenuTime[1] = 0;
						GameForm.ModeForm = 34;
					}
					// Builds ItemList from the items whose ItemEnabled is 2 or whose ItemLevel is
					// at most TownScale. For example, levels {1,3,5} with TownScale 3 and no item
					// enabled as 2 give ItemList {0,1} and ItemListMax 2. It then opens mode 37
					// with FormPageNow 0.
					if (GameForm.MenuList[GameForm.MenuSubY] == 2)
					{
						GameForm.ModeMenu = 0;
						GameForm.ItemListMax = 0;
						for (int i = 0; i < GameForm.ItemMax; i++)
						{
							if (GameForm.ItemEnabled[i] == 2 || GameForm.ItemLevel[i] <= GameForm.TownScale)
							{
								GameForm.ItemList[GameForm.ItemListMax++] = i;
							}
						}
						GameForm.FormX = 0;
						GameForm.FormY = 0;
						GameForm.StatusX = 0;
						GameForm.StatusY = 0;
						GameForm.FormPageNow = 0;
						GameForm.ModeForm = 37;
					}
					if (GameForm.MenuList[GameForm.MenuSubY] == 3)
					{
						GameForm.MenuTime[1] = 0;
						GameForm.ModeForm = TITLE_HEIGHT;
					}
					// Action 4 opens the free map-scroll mode 4, with RefreshMode cleared.
					if (GameForm.MenuList[GameForm.MenuSubY] == 4)
					{
						GameForm.RefreshMode = 0;
						GameForm.ModeMenu = 0;
						GameForm.ModeForm = 4;
					}
					if (GameForm.MenuList[GameForm.MenuSubY] == 5)
					{
						GameForm.MenuTime[1] = 0;
						GameForm.ModeForm = 2;
					}
				}
				// Wraps the cursor after the moves above: -1 becomes MenuListMax-1, and
				// MenuListMax becomes 0. With 4 rows, moving up from row 0 lands on row 3.
				if (GameForm.MenuSubY < 0)
				{
					GameForm.MenuSubY = GameForm.MenuListMax - 1;
				}
				if (GameForm.MenuSubY > GameForm.MenuListMax - 1)
				{
					GameForm.MenuSubY = 0;
				}
				return true;
			}
			else if (GameForm.ModeForm == 1)
			{
				// Mode 1 has two levels. FormY 0 is a tab row (FormX 0..2). FormY 1 is a grid of 2
				// columns (StatusX) by 3 visible rows (StatusY). An entry's List index is
				// FormPageNow*2 + StatusY*2 + StatusX, so FormPageNow scrolls one row of two
				// entries at a time. For example, page 3, row 2, column 1 gives index 6+4+1 = 11.
				if (GameForm.FormY == 0)
				{
					// Tabs wrap over 0..2, and changing tab resets the scroll.
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						GameForm.FormX++;
						if (GameForm.FormX > 2)
						{
							GameForm.FormX = 0;
						}
						GameForm.FormPageNow = 0;
					}
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						GameForm.FormX--;
						if (GameForm.FormX < 0)
						{
							GameForm.FormX = 2;
						}
						GameForm.FormPageNow = 0;
					}
					if (this.canvas_.CheckKeyPulse(4194304))
					{
						GameForm.ModeForm = 0;
						GameForm.KeyTime = -999;
					}
					// Confirm, or down, drops into the grid at its top-left cell.
					if (this.canvas_.CheckKeyPulse(1048576) || this.canvas_.CheckKeyRepeat(524288))
					{
						GameForm.FormY = 1;
						GameForm.StatusX = 0;
						GameForm.StatusY = 0;
					}
				}
				else if (GameForm.FormY == 1)
				{
					// Moving right past column 1 wraps to column 0 of the next tab, and moving
					// left past column 0 goes to column 1 of the previous tab. Both reset the row
					// and the scroll.
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						GameForm.StatusX++;
						if (GameForm.StatusX > 1)
						{
							GameForm.StatusX = 0;
							GameForm.StatusY = 0;
							GameForm.FormPageNow = 0;
							GameForm.FormX++;
							if (GameForm.FormX > 2)
							{
								GameForm.FormX = 0;
							}
						}
					}
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						GameForm.StatusX--;
						if (GameForm.StatusX < 0)
						{
							GameForm.StatusX = 1;
							GameForm.StatusY = 0;
							GameForm.FormPageNow = 0;
							GameForm.FormX--;
							if (GameForm.FormX < 0)
							{
								GameForm.FormX = 2;
							}
						}
					}
					// Moving up from row 0 scrolls up until FormPageNow is 0, and moving down from
					// row 2 scrolls until it reaches FormPageMax. The cursor row is clamped rather
					// than wrapped.
					if (this.canvas_.CheckKeyRepeat(131072))
					{
						GameForm.StatusY--;
						if (GameForm.StatusY < 0)
						{
							GameForm.StatusY = 0;
							if (GameForm.FormPageNow > 0)
							{
								GameForm.FormPageNow--;
							}
						}
					}
					if (this.canvas_.CheckKeyRepeat(524288))
					{
						GameForm.StatusY++;
						if (GameForm.StatusY > 2)
						{
							GameForm.StatusY = 2;
							if (GameForm.FormPageNow < GameForm.FormPageMax)
							{
								GameForm.FormPageNow++;
							}
						}
					}
					if (this.canvas_.CheckKeyPulse(4194304))
					{
						GameForm.ModeForm = 0;
						GameForm.KeyTime = -999;
					}
					// On tabs other than 0, a 2097152 pulse on an existing entry stores it in
					// KentikuIndex and opens mode 35. The ListMax test stops cells past the end of
					// the list from being read.
					if (this.canvas_.CheckKeyPulse(2097152) && GameForm.FormX > 0 && GameForm.ListMax > GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX)
					{
						GameForm.KentikuIndex = GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX];
						GameForm.ModeForm = 35;
					}
					// Confirm on an existing entry starts placement. PointerMode 1 is set,
					// PointerIndex is looked up through KentikuPoint, and the camera is moved to
					// the cursor before both modes close.
					if (this.canvas_.CheckKeyPulse(1048576) && GameForm.ListMax > GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX)
					{
						GameForm.KentikuStep = 0;
						GameForm.PointerMode = 1;
						GameForm.PointerIndex = GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]];
						GameForm.SetCursorCamera();
						// KentikuHanten becomes 0 when PointerIndex is 28 or the point's
						// KentikuMode is from 1 to 5; otherwise it is -1.
						if (GameForm.PointerIndex == 28 || (GameForm.KentikuMode[(int)GameForm.KentikuPointIndex[GameForm.PointerIndex]] >= 1 && GameForm.KentikuMode[(int)GameForm.KentikuPointIndex[GameForm.PointerIndex]] <= 5))
						{
							GameForm.KentikuHanten = 0;
						}
						else
						{
							GameForm.KentikuHanten = -1;
						}
						GameForm.ModeForm = 0;
						GameForm.ModeMenu = 0;
						GameForm.KeyPress = 0;
						// One-time hints stored in the save data: ints[4] gates a road-laying hint
						// for a point whose KentikuMode is TYPE_TEST, and ints[5] gates a general
						// placement hint that is skipped when PointerIndex is 2. Each flag is set
						// to 1 as its hint is queued, and ModeForm is already 0 when it is passed
						// to AddKaiwa.
						if (apdat_.save_.ints[4] == 0 && GameForm.KentikuMode[(int)GameForm.KentikuPointIndex[GameForm.PointerIndex]] == TYPE_TEST)
						{
							apdat_.save_.ints[4] = 1;
							GameForm.AddKaiwa(MyFormBase.LT("これから道路を敷きます!!|敷き始めたい場所をタッチで決めると、そのままドラッグで通路を伸ばせます。"), GameForm.ModeForm);
						}
						else
						{
							if (apdat_.save_.ints[5] == 0)
							{
								if (GameForm.PointerIndex != 2)
								{
									apdat_.save_.ints[5] = 1;
									GameForm.AddKaiwa(MyFormBase.LT("画面をスクロールしながら建てる場所を選びます。建物をタッチしながら動かせば細かい調整もできます。"), GameForm.ModeForm);
								}
							}
						}
					}
				}
				return true;
			}
			else if (GameForm.ModeForm == 2)
			{
				if (this.canvas_.CheckKeyRepeat(131072))
				{
					GameForm.StatusY--;
					if (GameForm.StatusY < 0)
					{
						GameForm.StatusY = 4;
					}
				}
				if (this.canvas_.CheckKeyRepeat(524288))
				{
					GameForm.StatusY++;
					if (GameForm.StatusY > 4)
					{
						GameForm.StatusY = 0;
					}
				}
				if (apdat_.IsPushSoftLabel(TYPE_TEST2))
				{
					bririlin.unity.ui.Canvas.OpenBrowser(GameDefines.URL_SITE);
					return true;
				}
				// Leaving (a 4194304 pulse or a left repeat) or confirming records the current row
				// in MenuZenkaiY, keyed by the action code of the main-menu row that opened this
				// form.
				if (this.canvas_.CheckKeyPulse(4194304) || this.canvas_.CheckKeyRepeat(65536))
				{
					GameForm.MenuZenkaiY[GameForm.MenuList[GameForm.MenuSubY]] = GameForm.StatusY;
					GameForm.ModeForm = 0;
					GameForm.KeyTime = -999;
				}
				if (this.canvas_.CheckKeyPulse(1048576))
				{
					GameForm.ModeMenu = 0;
					GameForm.MenuZenkaiY[GameForm.MenuList[GameForm.MenuSubY]] = GameForm.StatusY;
					// Row 0 saves to slot 0. On success it shows caption 51 in mode 15, with
					// ModeFormBack 0 as the mode to return to. If saving throws, the exception is
					// only logged when Config.PRINT is set, and ModeForm stays 2 even though
					// ModeMenu was already cleared.
					if (GameForm.StatusY == 0)
					{
						try
						{
							GameForm.GamePlaySave(0);
							Log.Info("セーブ完了", null);
							GameForm.ModeFormBack = 0;
							GameForm.ModeForm = 15;
							GameForm.ModeCaption = 51;
						}
						catch (System.Exception ex)
						{
							if (Config.PRINT)
							{
								Log.Info(ex);
							}
						}
					}
					else if (GameForm.StatusY == 1)
					{
						GameForm.StatusY = 0;
						GameForm.ModeForm = 3;
						this.select_ = 0;
					}
					else if (GameForm.StatusY == 2)
					{
						GameForm.EventGraphic = 0;
						GameForm.EventGChange(4, GameForm.EventGraphic);
						GameForm.ModeForm = 7;
					}
					else if (GameForm.StatusY == 3)
					{
						if (Config.TRIAL_VERSION)
						{
							GameForm.ModeMenu = 1;
							GameForm.AddKaiwa("ハイスコア機能は正式版でご利用いただけます!!", GameForm.ModeForm);
						}
						else
						{
							GameForm.EventGChange(4, 0);
							GameForm.ModeForm = 91;
							GameForm.StatusX = 0;
							GameForm.StatusY = 0;
						}
					}
					else if (GameForm.StatusY == 4)
					{
						GameForm.YesNoX = 1;
						GameForm.ModeFormBack = 0;
						GameForm.ModeForm = 15;
						GameForm.ModeCaption = 150;
					}
				}
				return true;
			}
			else if (GameForm.ModeForm == 3)
			{
				// frame_ cycles 0..19, and ModeFormZenkai is set to -1 on every call in this mode.
				this.frame_ = (this.frame_ + 1) % 20;
				GameForm.ModeFormZenkai = -1;
				if (this.canvas_.CheckKeyRepeat(131072))
				{
					// select_ wraps over CONFIG_NAMES. For language codes other than ja-JP and
					// en-US, the CONFIG_CURRENCY row is skipped by stepping one further in the
					// same direction.
					this.select_ = (this.select_ - 1 + CONFIG_NAMES.Length) % CONFIG_NAMES.Length;
					if (Language.GetLanguageCode() != "ja-JP" && Language.GetLanguageCode() != "en-US" && this.select_ == CONFIG_CURRENCY)
					{
						this.select_--;
					}
				}
				if (this.canvas_.CheckKeyRepeat(524288))
				{
					this.select_ = (this.select_ + 1) % CONFIG_NAMES.Length;
					if (Language.GetLanguageCode() != "ja-JP" && Language.GetLanguageCode() != "en-US" && this.select_ == CONFIG_CURRENCY)
					{
						this.select_++;
					}
				}
				// The stored setting is converted to a display index. Settings flagged in
				// CONFIG_VALUE_REVERSE have 0 and 1 swapped, and orientation maps a stored -1 to 0
				// and any other value to 1.
				int touchValue = this.GetTouchValue(CONFIG_VALUES[this.select_], 0);
				if (CONFIG_VALUE_REVERSE[this.select_])
				{
					touchValue = (touchValue + 1) % 2;
				}
				if (this.select_ == CONFIG_ORIENTATION)
				{
					if (touchValue == -1)
					{
						touchValue = 0;
					}
					else
					{
						touchValue = 1;
					}
				}
				// num keeps the index from before this call's input, so the value is only written
				// back when left or right actually changed it.
				int num = touchValue;
				// The speed setting stays fixed while sysSave_.ints[TYPE_TEST2] is 0, and
				// orientation stays fixed in a trial build. Otherwise left and right cycle the
				// index modulo CONFIG_VALUE_MAX.
				if (this.select_ != CONFIG_SPEED || apdat_.sysSave_.ints[TYPE_TEST2] != 0)
				{
					if (this.select_ != CONFIG_ORIENTATION || !Config.TRIAL_VERSION)
					{
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							touchValue = (touchValue - 1 + CONFIG_VALUE_MAX[this.select_]) % CONFIG_VALUE_MAX[this.select_];
						}
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							touchValue = (touchValue + 1) % CONFIG_VALUE_MAX[this.select_];
						}
					}
				}
				// The changed index is converted back into a stored value by reversing the steps
				// above. For orientation, index 0 is stored as -1 and index 1 as
				// app_.GetOrientation(). For example, a stored -1 shows as 0; pressing right with
				// a maximum of 2 gives 1, which stores the app's current orientation.
				if (num != touchValue)
				{
					if (CONFIG_VALUE_REVERSE[this.select_])
					{
						touchValue = (touchValue + 1) % 2;
					}
					if (this.select_ == CONFIG_ORIENTATION)
					{
						if (touchValue == 0)
						{
							touchValue = -1;
						}
						else
						{
							touchValue = app_.GetOrientation();
						}
					}
					this.SetTouchValue(CONFIG_VALUES[this.select_], touchValue);
				}
				// Leaving saves the system settings. A failure is only logged when Config.PRINT is
				// set, and the screen closes either way.
				if (this.canvas_.CheckKeyPulse(4194304))
				{
					try
					{
						apdat_.SaveSystem();
					}
					catch (System.Exception ex2)
					{
						if (Config.PRINT)
						{
							Log.Info(ex2);
						}
					}
					GameForm.ModeForm = 0;
					return true;
				}
				return true;
			}
			else if (GameForm.ModeForm == 4)
			{
				// Free map scroll. Diagonal key pairs move the pointer 20 horizontally and 10
				// vertically. Single directions move 30. Only the first matching combination in
				// this chain applies on each call.
				int num2 = 30;
				int num3 = 20;
				if (this.canvas_.CheckKeyState(131072) && this.canvas_.CheckKeyState(262144))
				{
					GameForm.PointerX += num3 / 1;
					GameForm.PointerY -= num3 / 2;
				}
				else if (this.canvas_.CheckKeyState(524288) && this.canvas_.CheckKeyState(262144))
				{
					GameForm.PointerX += num3 / 1;
					GameForm.PointerY += num3 / 2;
				}
				else if (this.canvas_.CheckKeyState(524288) && this.canvas_.CheckKeyState(65536))
				{
					GameForm.PointerX -= num3 / 1;
					GameForm.PointerY += num3 / 2;
				}
				else if (this.canvas_.CheckKeyState(131072) && this.canvas_.CheckKeyState(65536))
				{
					GameForm.PointerX -= num3 / 1;
					GameForm.PointerY -= num3 / 2;
				}
				else if (this.canvas_.CheckKeyState(131072))
				{
					GameForm.PointerY -= num2;
				}
				else if (this.canvas_.CheckKeyState(524288))
				{
					GameForm.PointerY += num2;
				}
				else if (this.canvas_.CheckKeyState(262144))
				{
					GameForm.PointerX += num2;
				}
				else if (this.canvas_.CheckKeyState(65536))
				{
					GameForm.PointerX -= num2;
				}
				// Either pulse ends the scroll and clears MapDrawFlag.
				if (this.canvas_.CheckKeyPulse(4194304) || this.canvas_.CheckKeyPulse(1048576))
				{
					GameForm.MapDrawFlag = 0;
					GameForm.KeyTime = -999;
					GameForm.ModeForm = 0;
					GameForm.KeyPress = 0;
				}
				// Clamps the pointer to the map, at 30 units per tile. X runs from
				// -((MapMaxY-2)*30-30) to (MapMaxX-2)*30+28, and Y from 0 to
				// 30*(MapMaxX+MapMaxY-2)/2-3. For a 50x50 map that is X in [-1410, 1468] and Y in
				// [0, 1467].
				if (GameForm.PointerX < -((GameForm.MapMaxY - 2) * 30 - 30))
				{
					GameForm.PointerX = -((GameForm.MapMaxY - 2) * 30 - 30);
				}
				if (GameForm.PointerX > (GameForm.MapMaxX - 2) * 30 + 30 - 2)
				{
					GameForm.PointerX = (GameForm.MapMaxX - 2) * 30 + 30 - 2;
				}
				if (GameForm.PointerY > 30 * (GameForm.MapMaxX - 1 + GameForm.MapMaxY - 1) / 2 - 3)
				{
					GameForm.PointerY = 30 * (GameForm.MapMaxX - 1 + GameForm.MapMaxY - 1) / 2 - 3;
				}
				if (GameForm.PointerY < 0)
				{
					GameForm.PointerY = 0;
				}
				// After CameraControl, the camera is clamped to the same bounds shifted by half
				// the screen. With GameWidth 480, for example, the largest CameraX is 1468-240 =
				// 1228.
				GameForm.CameraControl();
				if (GameForm.CameraX < -((GameForm.MapMaxY - 2) * 30 - 30) - GameForm.GameWidth / 2)
				{
					GameForm.CameraX = -((GameForm.MapMaxY - 2) * 30 - 30) - GameForm.GameWidth / 2;
				}
				if (GameForm.CameraX > (GameForm.MapMaxX - 2) * 30 + 30 - 2 - GameForm.GameWidth / 2)
				{
					GameForm.CameraX = (GameForm.MapMaxX - 2) * 30 + 30 - 2 - GameForm.GameWidth / 2;
				}
				if (GameForm.CameraY > 30 * (GameForm.MapMaxX - 1 + GameForm.MapMaxY - 1) / 2 - 3 - GameForm.GameHeight / 2)
				{
					GameForm.CameraY = 30 * (GameForm.MapMaxX - 1 + GameForm.MapMaxY - 1) / 2 - 3 - GameForm.GameHeight / 2;
				}
				if (GameForm.CameraY < 0 - GameForm.GameHeight / 2)
				{
					GameForm.CameraY = 0 - GameForm.GameHeight / 2;
				}
				return true;
			}
			else if (GameForm.ModeForm == 6)
			{
				// Mode 6 navigation: FormY 0 holds two rows (StatusY 0..1). Moving down past row 1
				// steps to FormY 1 and then FormY 2. Moving up steps FormY back, and StatusY is
				// left at 1 on the way.
				if (GameForm.FormY == 0)
				{
					if (this.canvas_.CheckKeyRepeat(131072))
					{
						GameForm.StatusY--;
						if (GameForm.StatusY < 0)
						{
							GameForm.StatusY = 0;
						}
					}
					if (this.canvas_.CheckKeyRepeat(524288))
					{
						GameForm.StatusY++;
						if (GameForm.StatusY > 1)
						{
							GameForm.StatusY = 1;
							GameForm.FormY++;
						}
					}
				}
				else if (GameForm.FormY == 1)
				{
					if (this.canvas_.CheckKeyRepeat(131072))
					{
						GameForm.FormY--;
					}
					if (this.canvas_.CheckKeyRepeat(524288))
					{
						GameForm.FormY++;
					}
				}
				else if (GameForm.FormY == 2)
				{
					if (this.canvas_.CheckKeyRepeat(131072))
					{
						GameForm.FormY--;
					}
				}
				if (this.canvas_.CheckKeyPulse(4194304))
				{
					GameForm.FormY = 0;
					GameForm.ModeForm = 0;
				}
				// The 2097152 pulse starts a pointer move from the current pointer position to the
				// centre of the selected human's object (ObjecX + ObjecWX/2, ObjecY + ObjecWY/2),
				// using PointerMode 2, and closes the form.
				if (this.canvas_.CheckKeyPulse(2097152))
				{
					GameForm.HosokuTime = 1;
					GameForm.HosokuSX = GameForm.PointerX;
					GameForm.HosokuSY = GameForm.PointerY;
					GameForm.HosokuGX = GameForm.ObjecX[(int)GameForm.HumanObjec[GameForm.HumanIndex]] * 1 + GameForm.ObjecWX[(int)GameForm.HumanObjec[GameForm.HumanIndex]] / 2;
					GameForm.HosokuGY = GameForm.ObjecY[(int)GameForm.HumanObjec[GameForm.HumanIndex]] * 1 + GameForm.ObjecWY[(int)GameForm.HumanObjec[GameForm.HumanIndex]] / 2;
					GameForm.PointerObjec = GameForm.HumanObjec[GameForm.HumanIndex];
					GameForm.PointerMode = 2;
					GameForm.PointerTime = 0;
					GameForm.ModeForm = 0;
				}
				// Confirm only acts while StatusX is 0.
				if (this.canvas_.CheckKeyPulse(1048576) && GameForm.StatusX == 0)
				{
					if (GameForm.StatusY == 0)
					{
						// JobPointMax is rebuilt with JobMem slots and counts the enabled humans
						// in each job point.
						GameForm.JobPointMax = new int[GameForm.JobMem];
						for (int i = 0; i < GameForm.HumanMax; i++)
						{
							if (GameForm.HumanEnabled[i] == 1)
							{
								GameForm.JobPointMax[GameForm.JobPoint[(int)GameForm.ZyuminJobIndex[(int)GameForm.HumanZyumin[i]]]]++;
							}
						}
						GameForm.StatusX = 0;
						GameForm.StatusY = 0;
						GameForm.FormY = 0;
						GameForm.ListMax = 0;
						// List collects the enabled jobs, and StatusY is set to the list position
						// of the selected human's current job.
						for (int i = 0; i < GameForm.JobMax; i++)
						{
							if (GameForm.JobEnabled[i] == 1)
							{
								if (GameForm.ZyuminJobIndex[(int)GameForm.HumanZyumin[GameForm.HumanIndex]] == i)
								{
									GameForm.StatusY = GameForm.ListMax;
								}
								GameForm.List[GameForm.ListMax++] = i;
							}
						}
						// Splits that position into a scroll offset (FormY) and a cursor row
						// within a 6-row window, pulling the window back so it never runs past the
						// list end. For example, with ListMax 10 and the job at 8: FormY 8 and
						// StatusY 0, then the overrun of 4 gives FormY 4 and StatusY 4, so rows
						// 4..9 are shown with the cursor on 8.
						if (GameForm.StatusY >= 6)
						{
							GameForm.FormY = GameForm.StatusY;
							GameForm.StatusY -= GameForm.FormY;
							int num4 = 0;
							if (GameForm.FormY + 6 > GameForm.ListMax)
							{
								num4 = GameForm.FormY + 6 - GameForm.ListMax;
							}
							GameForm.FormY -= num4;
							GameForm.StatusY += num4;
							if (GameForm.FormY < 0)
							{
								GameForm.FormY = 0;
							}
						}
						GameForm.FormPageNow = 1;
						GameForm.ModeForm = 32;
					}
					else
					{
						// Other rows list the items held (ItemHave > 0). If there are none,
						// caption 57 is shown and control returns to this mode through
						// ModeFormBack.
						GameForm.ItemListMax = 0;
						for (int i = 0; i < GameForm.ItemMax; i++)
						{
							if (GameForm.ItemHave[i] > 0)
							{
								GameForm.ItemList[GameForm.ItemListMax++] = i;
							}
						}
						if (GameForm.ItemListMax == 0)
						{
							GameForm.ModeFormBack = GameForm.ModeForm;
							GameForm.ModeForm = 15;
							GameForm.ModeCaption = 57;
						}
						else
						{
							// SaveForm stores the current mode before item mode 37 opens.
							// FormPageNow is 1 here, 0 from the main menu and 2 from the building
							// screen.
							GameForm.SaveForm(GameForm.ModeForm);
							GameForm.BillIndex = GameForm.HumanHome[GameForm.HumanIndex];
							GameForm.ZyuminIndex = GameForm.HumanZyumin[GameForm.HumanIndex];
							GameForm.FormX = 0;
							GameForm.FormY = 0;
							GameForm.StatusX = 0;
							GameForm.StatusY = 0;
							GameForm.FormPageNow = 1;
							GameForm.ModeForm = 37;
						}
					}
				}
				// KeyFlag and KeyPress are cleared on every call in this mode, whatever was
				// pressed.
				GameForm.KeyFlag = 0;
				GameForm.KeyPress = 0;
				return true;
			}
			else if (GameForm.ModeForm == 7)
			{
				// Help pages wrap over 0..35. Right or a confirm pulse advances, and left goes
				// back.
				if (this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyPulse(1048576))
				{
					GameForm.HelpX++;
				}
				if (this.canvas_.CheckKeyRepeat(65536))
				{
					GameForm.HelpX--;
				}
				if (GameForm.HelpX > 35)
				{
					GameForm.HelpX = 0;
				}
				if (GameForm.HelpX < 0)
				{
					GameForm.HelpX = 35;
				}
				return true;
			}
			else if (GameForm.ModeForm == 8)
			{
				// Confirm, or the debug key held while Config.DEBUG_CMD is set, drives the dialog.
				// KaiwaLine holds four lines per page. While KaiwaTime is below the page's total
				// character count, the press raises KaiwaTime to that total; otherwise the page
				// advances.
				if (this.canvas_.CheckKeyPulse(1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState(64)))
				{
					if (StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]) > GameForm.KaiwaTime)
					{
						GameForm.KaiwaTime = StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]);
					}
					else
					{
						GameForm.KaiwaTime = 0;
						// The last page index is (KaiwaMax-1)/4, so 9 lines give pages 0..2. After
						// the last page, control returns to KaiwaMoforiForm.
						if (GameForm.KaiwaPage < (GameForm.KaiwaMax - 1) / 4)
						{
							GameForm.KaiwaPage++;
						}
						else
						{
							GameForm.FormTime = 0;
							GameForm.KaiwaPage = 0;
							GameForm.ModeForm = GameForm.KaiwaMoforiForm;
							// Queued follow-ups run in order. A queued news item opens its text in
							// mode 13. A queued event then plays a sound chosen by EventGraphic
							// and opens mode 29, replacing the news mode if both were set.
							if (GameForm.KaiwaNextNews >= 0)
							{
								GameForm.AddKaiwa(GameForm.NewsHonbun[GameForm.KaiwaNextNews], 0, 0, 13, 6);
								GameForm.ModeForm = 13;
							}
							if (GameForm.KaiwaNextAction > 0)
							{
								GameForm.KaiwaNextAction = 0;
							}
							if (StringEx.Length(GameForm.KaiwaNextEvent) > 0)
							{
								if (GameForm.EventGraphic == 0)
								{
									GameForm.SoundPlay(1, 2);
								}
								else if (GameForm.EventGraphic == 1)
								{
									GameForm.SoundPlay(1, 5);
								}
								GameForm.AddKaiwa(GameForm.KaiwaNextEvent, 0, 0, 15, 3);
								GameForm.ModeForm = 29;
							}
							// The follow-up queue is cleared, so each follow-up runs at most once.
							GameForm.KaiwaNextEvent = string.Empty;
							GameForm.KaiwaNextNews = -1;
							GameForm.KaiwaNextAction = 0;
							GameForm.KeyTime = -999;
							GameForm.KeyNext107 = 1;
						}
					}
				}
				return true;
			}
			else
			{
				if (GameForm.ModeForm == TYPE_TEST)
				{
					// The building screen's controls depend on the KentikuMode of the selected
					// building's type. Mode 2 scrolls FormY within 0..FormScrollMax-1, and confirm
					// on its first two rows opens item use.
					if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 2)
					{
						if (this.canvas_.CheckKeyRepeat(131072))
						{
							GameForm.FormY--;
							if (GameForm.FormY < 0)
							{
								GameForm.FormY = 0;
							}
						}
						if (this.canvas_.CheckKeyRepeat(524288))
						{
							GameForm.FormY++;
							if (GameForm.FormY > GameForm.FormScrollMax - 1)
							{
								GameForm.FormY = GameForm.FormScrollMax - 1;
							}
						}
						if (GameForm.FormY <= 1 && this.canvas_.CheckKeyPulse(1048576))
						{
							GameForm.ItemListMax = 0;
							for (int i = 0; i < GameForm.ItemMax; i++)
							{
								if (GameForm.ItemHave[i] > 0)
								{
									GameForm.ItemList[GameForm.ItemListMax++] = i;
								}
							}
							if (GameForm.ItemListMax == 0)
							{
								GameForm.ModeFormBack = GameForm.ModeForm;
								GameForm.ModeForm = 15;
								GameForm.ModeCaption = 57;
							}
							else
							{
								GameForm.SaveForm(GameForm.ModeForm);
								GameForm.FormX = 0;
								GameForm.FormY = 0;
								GameForm.StatusX = 0;
								GameForm.StatusY = 0;
								GameForm.FormPageNow = 2;
								GameForm.ModeForm = 37;
							}
						}
						// Opens the rename panel with PanelMode 3. The callback clears PanelMode
						// and redraws. A null name leaves the name unchanged, a name containing a
						// banned word is rejected with a message, and any other name is stored in
						// BillName[PointerBill]. The method returns at once after opening the
						// panel.
						if (this.canvas_.CheckKeyPulse(2097152))
						{
							GameForm.PanelMode = 3;
                            
                            MainPanel panel = new MainPanel("建物の名前変更", GameForm.BillName[GameForm.PointerBill], TYPE_SAVE_MENU);
							panel.Show(this.canvas_, delegate(string name)
							{
								GameForm.ModeFormZenkai = -1;
								this.formMan_.DrawAllForms();
								GameForm.PanelMode = 0;
								if (name != null)
								{
									data.StreamingData streamingData = data.StreamingData.GetInstance();
									if (streamingData.CheckIfHaveBanWord(name))
									{
										this.Push("不可使用禁用词，请重试");
									}
									else
									{
										GameForm.BillName[GameForm.PointerBill] = name;
									}
								}
							});
							return true;
						}
					}
					else if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 3)
					{
						if (this.canvas_.CheckKeyRepeat(131072))
						{
							GameForm.FormY--;
							if (GameForm.FormY < 0)
							{
								GameForm.FormY = 0;
							}
						}
						if (this.canvas_.CheckKeyRepeat(524288))
						{
							GameForm.FormY++;
							if (GameForm.FormY > GameForm.FormScrollMax - 1)
							{
								GameForm.FormY = GameForm.FormScrollMax - 1;
							}
						}
					}
					// Buildings whose KentikuMode is 3 get the same rename panel.
					if (GameForm.KentikuMode[(int)GameForm.BillKentiku[GameForm.BillIndex]] == 3 && this.canvas_.CheckKeyPulse(2097152))
					{
						GameForm.PanelMode = 3;

						MainPanel panel2 = new MainPanel("建物の名前変更", GameForm.BillName[GameForm.PointerBill], TYPE_SAVE_MENU);
						panel2.Show(this.canvas_, delegate(string name)
						{
							GameForm.ModeFormZenkai = -1;
							this.formMan_.DrawAllForms();
							GameForm.PanelMode = 0;
							if (name != null)
							{
								data.StreamingData streamingData = data.StreamingData.GetInstance();
								if (streamingData.CheckIfHaveBanWord(name))
								{
									this.Push("不可使用禁用词，请重试");
								}
								else
								{
									GameForm.BillName[GameForm.PointerBill] = name;
								}
							}
						});
						return true;
					}
					// Leaving the building screen also clears the pointed object.
					if (this.canvas_.CheckKeyPulse(4194304))
					{
						GameForm.PointerObjec = -1;
						GameForm.ModeForm = 0;
					}
					return true;
				}
				else
				{
					if (GameForm.ModeForm == TYPE_TEST2)
					{
						// Three tabs (StatusX 0..2) wrap. Switching tabs resets the row and the
						// scroll. Tab 1 has no other handling in this method.
						if (this.canvas_.CheckKeyRepeat(262144))
						{
							GameForm.FormY = 0;
							GameForm.StatusY = 0;
							GameForm.StatusX++;
							if (GameForm.StatusX > 2)
							{
								GameForm.StatusX = 0;
							}
						}
						if (this.canvas_.CheckKeyRepeat(65536))
						{
							GameForm.FormY = 0;
							GameForm.StatusY = 0;
							GameForm.StatusX--;
							if (GameForm.StatusX < 0)
							{
								GameForm.StatusX = 2;
							}
						}
						if (GameForm.StatusX == 0)
						{
							if (this.canvas_.CheckKeyRepeat(131072))
							{
								GameForm.StatusY--;
								if (GameForm.StatusY < 0)
								{
									GameForm.StatusY = 2;
								}
							}
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.StatusY++;
								if (GameForm.StatusY > 2)
								{
									GameForm.StatusY = 0;
								}
							}
							// On tab 0, row 0 saves the form and opens mode 36. Rows 1 and 2 build
							// TikaList from enabled buildings whose BillKouzi is 0 and whose
							// KentikuMode is 2 (row 1) or 1 (row 2).
							if (this.canvas_.CheckKeyPulse(1048576))
							{
								if (GameForm.StatusY == 0)
								{
									GameForm.SaveForm(GameForm.ModeForm);
									GameForm.FormX = 0;
									GameForm.FormY = 0;
									GameForm.StatusX = 0;
									GameForm.StatusY = 0;
									GameForm.ModeForm = 36;
								}
								else if (GameForm.StatusY == 1 || GameForm.StatusY == 2)
								{
									GameForm.TikaListMax = 0;
									for (int i = 0; i < GameForm.BillMax; i++)
									{
										if (GameForm.BillEnabled[i] == 1 && GameForm.BillKouzi[i] == 0 && ((GameForm.StatusY == 1 && GameForm.KentikuMode[(int)GameForm.BillKentiku[i]] == 2) || (GameForm.StatusY == 2 && GameForm.KentikuMode[(int)GameForm.BillKentiku[i]] == 1)))
										{
											GameForm.TikaList[GameForm.TikaListMax++] = i;
										}
									}
									// An exchange sort orders TikaList from the highest MapNedan
									// at each building's point to the lowest. The list is then cut
									// to TYPE_TEST entries, and FormX records which row chose it
									// (0 or 1) before mode 30 opens.
									for (int i = 0; i < GameForm.TikaListMax; i++)
									{
										for (int j = i + 1; j < GameForm.TikaListMax; j++)
										{
											if (GameForm.MapNedan(GameForm.BillPointX[GameForm.TikaList[i]], GameForm.BillPointY[GameForm.TikaList[i]]) < GameForm.MapNedan(GameForm.BillPointX[GameForm.TikaList[j]], GameForm.BillPointY[GameForm.TikaList[j]]))
											{
												int num5 = GameForm.TikaList[j];
												GameForm.TikaList[j] = GameForm.TikaList[i];
												GameForm.TikaList[i] = num5;
											}
										}
									}
									if (GameForm.TikaListMax > TYPE_TEST)
									{
										GameForm.TikaListMax = TYPE_TEST;
									}
									GameForm.FormX = GameForm.StatusY - 1;
									GameForm.StatusY = 0;
									GameForm.FormY = 0;
									GameForm.ModeForm = 30;
								}
							}
						}
						else if (GameForm.StatusX == 2)
						{
							// The news tab shows 6 rows (StatusY 0..5) with FormY as the scroll
							// offset. Moving up from the top jumps to the last window, and moving
							// down past it returns to the start. With NewsMax 10, moving up from
							// the top gives FormY 4 and StatusY 5, which is item 9.
							if (this.canvas_.CheckKeyRepeat(131072))
							{
								GameForm.StatusY--;
								if (GameForm.StatusY < 0)
								{
									GameForm.StatusY = 0;
									GameForm.FormY--;
									if (GameForm.FormY < 0)
									{
										GameForm.StatusY = 5;
										GameForm.FormY = GameForm.NewsMax - 5 - 1;
										if (GameForm.FormY < 0)
										{
											GameForm.FormY = 0;
										}
									}
								}
							}
							if (this.canvas_.CheckKeyRepeat(524288))
							{
								GameForm.StatusY++;
								if (GameForm.StatusY > 5)
								{
									GameForm.StatusY = 5;
									GameForm.FormY++;
									if (GameForm.FormY > GameForm.NewsMax - 5 - 1)
									{
										GameForm.StatusY = 0;
										GameForm.FormY = 0;
									}
								}
							}
							// Confirm on an existing news item opens its text in mode 13 and
							// records the item in KaiwaNextNews.
							if (this.canvas_.CheckKeyPulse(1048576) && GameForm.FormY + GameForm.StatusY < GameForm.NewsMax)
							{
								GameForm.AddKaiwa(GameForm.NewsHonbun[GameForm.FormY + GameForm.StatusY], 0, 0, 13, 6);
								GameForm.KaiwaNextNews = GameForm.FormY + GameForm.StatusY;
								GameForm.ModeForm = 13;
							}
						}
					}
					else if (GameForm.ModeForm == TYPE_SAVE_MENU)
					{
						// The list shows 5 rows (StatusY 0..4) with FormY as the offset, and it
						// wraps at both ends the same way the news list does. Left or right
						// toggles FormX between 0 and 1.
						if (this.canvas_.CheckKeyRepeat(131072))
						{
							GameForm.StatusY--;
							if (GameForm.StatusY < 0)
							{
								GameForm.StatusY = 0;
								GameForm.FormY--;
								if (GameForm.FormY < 0)
								{
									GameForm.StatusY = 4;
									GameForm.FormY = GameForm.ListMax - 4 - 1;
									if (GameForm.FormY < 0)
									{
										GameForm.FormY = 0;
									}
								}
							}
						}
						if (this.canvas_.CheckKeyRepeat(524288))
						{
							GameForm.StatusY++;
							if (GameForm.StatusY > 4)
							{
								GameForm.StatusY = 4;
								GameForm.FormY++;
								if (GameForm.FormY > GameForm.ListMax - 4 - 1)
								{
									GameForm.StatusY = 0;
									GameForm.FormY = 0;
								}
							}
						}
						if (this.canvas_.CheckKeyRepeat(262144) || this.canvas_.CheckKeyRepeat(65536))
						{
							GameForm.FormX++;
							if (GameForm.FormX > 1)
							{
								GameForm.FormX = 0;
							}
						}
						// Leaving returns to the main menu instead of closing it.
						if (this.canvas_.CheckKeyPulse(4194304))
						{
							GameForm.ModeForm = 0;
							GameForm.ModeMenu = 1;
							GameForm.KeyTime = -999;
						}
						// Confirm stores the entry as both KentikuIndex and KenkyuIndex.
						if (this.canvas_.CheckKeyPulse(1048576) && GameForm.FormY + GameForm.StatusY < GameForm.ListMax)
						{
							GameForm.KentikuIndex = GameForm.List[GameForm.FormY + GameForm.StatusY];
							GameForm.KenkyuIndex = GameForm.List[GameForm.FormY + GameForm.StatusY];
							int num6 = -1;
							// num6 ends as the highest index with research in progress. If there
							// is one, a progress message is shown instead of starting new
							// research. For example, time 30 of 120 reports 25%.
							for (int i = 0; i < GameForm.KentikuMax; i++)
							{
								if (GameForm.KentikuTimeKenkyu[i] > 0)
								{
									num6 = i;
								}
							}
							if (num6 >= 0)
							{
								GameForm.AddKaiwa(MyFormBase.LT("現在<0>の研究を <1>%まで進めています。完了まで少々お待ち下さい。", MyFormBase.LT(GameForm.KentikuName[num6]) + "\t" + GameForm.KentikuTimeKenkyu[num6] * 100 / GameForm.KentikuMaxKenkyu), GameForm.ModeForm);
							}
							else
							{
								// num7 is one more than the highest of the four point types that
								// falls short of KenkyuCost. A lack of money (cost slot 4) takes
								// precedence and sets KeikokuMode 0; a point shortfall sets
								// KeikokuMode to num7. Either warning lasts 25 for KeikokuTime.
								int num7 = 0;
								for (int i = 0; i < 4; i++)
								{
									if (GameForm.KenkyuPoint[i] < GameForm.KenkyuCost(GameForm.KentikuIndex, i))
									{
										num7 = i + 1;
									}
								}
								if (GameForm.Shikin < GameForm.KenkyuCost(GameForm.KentikuIndex, 4))
								{
									GameForm.KeikokuMode = 0;
									GameForm.KeikokuTime = 25;
								}
								else if (num7 >= 1)
								{
									GameForm.KeikokuMode = num7;
									GameForm.KeikokuTime = 25;
								}
								else
								{
									// When every cost is covered, the form is saved and research
									// event mode 39 opens with a reset cursor.
									GameForm.SaveForm(GameForm.ModeForm);
									GameForm.EventGraphic = 0;
									GameForm.EventGChange(4, GameForm.EventGraphic);
									GameForm.EventKentiku = GameForm.KentikuIndex;
									GameForm.EventDrawBanzai = 3;
									GameForm.FormTime = 0;
									GameForm.YesNoX = 0;
									GameForm.FormX = 0;
									GameForm.FormY = 0;
									GameForm.StatusX = 0;
									GameForm.StatusY = 0;
									GameForm.ModeForm = 39;
								}
							}
						}
					}
				}
				// Reached by every mode other than TYPE_TEST in this final branch, including modes
				// with no handler.
				return true;
			}
		}
    }
}
