/*
 * Draws one frame of a sub-form and registers a touch region for each control it paints, so input
 * hit-testing matches what is on screen. `type_` picks the layout: a message box with choice
 * buttons, a plain menu, the save menu, a scrolling test list, or (type 9) the main menu bar plus
 * the panel chosen by `GameForm.ModeForm`. That panel is the status HUD, the building grid, the
 * system submenu, the settings screen or the overview map. State is shared through static
 * `GameForm` fields such as `List`, `ListMax`, `StatusX`/`StatusY`, `FormPageNow`, `MenuTime` and
 * `KeyAnimeT`, and drawing writes several of them back, along with the form's own `select_` and
 * `scrollValue_`. A type-9 frame ends by calling `_draw2` through `_draw9` in that order.
 */
using System.Collections.Generic;
using bririlin.common.cfg;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Called once per frame with the target `Graphics`. It returns early without drawing or
		/// registering touches when the form is hidden or covered, and otherwise dispatches on
		/// `type_`.
		/// </summary>
		private void _draw(Graphics g)
		{
			// While `untilActiveHide_` is set or `wait_` is still positive, nothing is drawn and
			// no touch regions are added, so the form cannot be tapped during that time.
			if (untilActiveHide_ || wait_ > 0)
			{
				return;
			}
			// Menus and the top form always draw. Any other form draws only while the top form has
			// id 4 and is either a menu or a sub-form of the same `type_`, so stacked dialogs of
			// one kind stay visible beneath each other.
			if (!IsMenu() && !apdat_.IsTopForm(this))
			{
				FormBase topForm = formMan_.GetTopForm();
				if (topForm.GetId() != 4)
				{
					return;
				}
				// The cast assumes any form reporting id 4 is a `SubForm`; if it is not, the cast
				// throws `InvalidCastException`.
				SubForm topSubForm = (SubForm)topForm;
				if (!topSubForm.IsMenu() && topSubForm.type_ != type_)
				{
					return;
				}
			}
			Font font = g.GetFont();
			// Types 1, 7 and 2 share the message window: frame, text box and wrapped `text_`,
			// followed by a row of choice buttons.
			if (type_ == 1 || type_ == 7 || type_ == 2)
			{
				GameForm.DrawWindow(g, 200, 110, 0, "メッセージ");
				GameForm.DrawBox(g, 26, 90, 213, 148);
				TextLayout.Draw(g, text_, 26f, 105f, 187f, 32f, Graphics.GetColorOfRGB(6, 6, 6), 6, 34);
				// Type 7 shows its buttons only once `saveState_` reaches 2; the other two message
				// types show them at once.
				if (type_ != 7 || saveState_ == 2)
				{
					// Every button's highlight is sized from the widest label plus 2, so all
					// highlights in the row have the same width.
					float maxButtonWidth = 0f;
					for (int i = 0; i < selectButtons_.Length; i++)
					{
						float width = font.StringWidthF(selectButtons_[i]);
						if (maxButtonWidth < width)
						{
							maxButtonWidth = width;
						}
					}
					maxButtonWidth += 2f;
					int buttonSpacing = 65;
					for (int j = 0; j < selectButtons_.Length; j++)
					{
						// Buttons are spaced 65 px apart and centered on x=120. With 3 buttons the
						// first is at 120 - 2*65/2 = 55, giving 55, 120, 185. With 2 buttons the
						// integer division gives 120 - 32 = 88, then 153.
						int buttonX = 120 - (selectButtons_.Length - 1) * buttonSpacing / 2 + j * buttonSpacing;
						if (j == select_)
						{
							g.SetColor(Graphics.GetColorOfRGB(254, 255, 71));
							// The highlight is `maxButtonWidth`+18 wide and centered on `buttonX`.
							// It starts 9 px left of half the label width and sits 2 px above the
							// text baseline row at 155.
							g.FillRect((float)buttonX - maxButtonWidth / 2f - 5f - 4f, 153f, maxButtonWidth + 10f + 8f, 16f);
						}
						g.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
						g.DrawString(selectButtons_[j], buttonX, 155f, 2);
						// A lone button registers with the overload that takes no rectangle. With
						// several buttons, each gets a rectangle 10 px wider than the widest
						// label, tagged `131072 | j` so the low bits carry the button index.
						if (selectButtons_.Length == 1)
						{
							surface.GameView.AddTouch(2);
						}
						else
						{
							surface.GameView.AddTouch(g, 2, (int)((float)buttonX - maxButtonWidth / 2f - 5f), 154, (int)(maxButtonWidth + 10f), 14, 131072 | j);
						}
					}
				}
			}
			else if (type_ == 3)
			{
				// Types 3 and 4 hand off to `DrawMenu` with variant 0 or 1.
				DrawMenu(g, 0);
			}
			else if (type_ == 4)
			{
				DrawMenu(g, 1);
			}
			else if (type_ == TYPE_SAVE_MENU)
			{
				// The save menu first adds a 2000x2000 region starting at (-1000,-1000), covering
				// the whole screen with value 22. It then draws the three fixed labels at
				// (150,160), with the cursor on `GameForm.StatusY`.
				surface.GameView.AddTouch(g, 4, -1000, -1000, 2000, 2000, 22);
				string[] saveMenuItems = new string[3] { "続きから", "最初から", "削除する" };
				DrawMenu(g, saveMenuItems, 150, 160, GameForm.StatusY);
			}
			else
			{
				// Types 0, 5, 6 and 8 paint nothing here, and skip `_draw2`..`_draw9` as well.
				if (type_ == 0 || type_ == 5 || type_ == 6 || type_ == 8)
				{
					return;
				}
				// Test list: every frame it advances `KeyAnimeT` and refills the shared `List`
				// with 0..7, so `ListMax` ends at 8 and overwrites whatever another screen left
				// there.
				if (type_ == TYPE_TEST)
				{
					GameForm.KeyAnimeT++;
					GameForm.ListMax = 0;
					for (int i = 0; i < 8; i++)
					{
						GameForm.List[GameForm.ListMax++] = i;
					}
					GameForm.DrawWindow(g, 220, 170, TYPE_TEST2, "ダイアログ " + (GameForm.FormX + 1));
					if (Active())
					{
						// `frame_ % 20 / 5` cycles 0,1,2,3, so the left arrow drifts up to 3 px
						// left and the right arrow up to 3 px right, in step. Arrows are touchable
						// only while the form is active.
						surface.GameView.AddTouch(g, 1, 34 - frame_ % 20 / 5, 54, apdat_.resCom_.seb[0], 3, TITLE_HEIGHT);
						surface.GameView.AddTouch(g, 1, 203 + frame_ % 20 / 5, 54, apdat_.resCom_.seb[0], 1, 18);
					}
					GameForm.DrawBox(g, 17, 85, 219, 195);
					g.SetColor(159, 189, 255);
					// The blue bar marks the visible row `GameForm.StatusY`; its y is the row's
					// text baseline minus 13.
					g.FillRect(24f, 106 + TITLE_HEIGHT * GameForm.StatusY - 13, 189f, 14f);
					// When the shared cursor (`FormY` as scroll offset, `StatusY` as visible row)
					// differs from this form's copy, the copy is resynced. For example, `FormY`=2
					// and `StatusY`=1 give `scrollValue_`=2 and `select_`=3.
					if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_)
					{
						scrollValue_ = GameForm.FormY;
						select_ = GameForm.StatusY + scrollValue_;
					}
					g.SetColor(30, 30, 30);
					// Six rows are visible starting at `FormY`, and rows past `ListMax` are
					// skipped. Each row's touch value is `131072 | (scrollValue_ + i)`, the
					// absolute list index rather than the visible row.
					for (int i = 0; i < 6; i++)
					{
						if (GameForm.FormY + i < GameForm.ListMax)
						{
							g.DrawString("リスト " + GameForm.List[GameForm.FormY + i], 28f, 106 + TITLE_HEIGHT * i - TYPE_SAVE_MENU);
							surface.GameView.AddTouch(g, TYPE_TEST2, 24, 106 + TITLE_HEIGHT * i - 13 - 2, 189, TITLE_HEIGHT, 131072 | (scrollValue_ + i), bririlin.unity.surface.TouchOption.Create(TITLE_HEIGHT).Margin(20, 20, 0, 0));
						}
					}
					// The scrollbar region is told the list length and the 6 visible rows, so its
					// drag range matches the list.
					surface.GameView.AddTouch(g, TYPE_SAVE_MENU, 219, 86, 3, 107, 262144, bririlin.unity.surface.TouchOption.Create(GameForm.ListMax, 6, 131072));
				}
				else if (type_ == 9)
				{
					// The current origin is saved and zeroed so the menu bar and HUD are placed in
					// screen coordinates; it is put back before the `ModeForm` 1 grid.
					int originX = g.GetOriginX();
					int originY = g.GetOriginY();
					g.SetOrigin(0, 0);
					// `TSubMenuX`/`TSubMenuY` restart at 0 each frame and are filled in only when
					// the menu bar is drawn. The `ModeForm` 2 submenu reads them later in this
					// same frame.
					TSubMenuX = 0;
					TSubMenuY = 0;
					if (GameForm.ModeMenu != 0)
					{
						// `MenuTime[0]` counts up to 3 and stays there, and many widths are
						// multiplied by `MenuTime[0]/3`, so the bar unfolds over three frames.
						// With `scalePercent` 130 the full row width is 78 px, and at step 1 it is
						// 26.
						GameForm.MenuTime[0]++;
						if (GameForm.MenuTime[0] > 3)
						{
							GameForm.MenuTime[0] = 3;
						}
						int baseX = 8;
						int baseY = 30;
						int scalePercent = 130;
						// Linear filtering is switched off while the scaled menu images are drawn
						// and is set again from `save_.ints[3]` after the rows.
						canvas_.SetLinearFilterEnable(bEnable: false);
						surface.GameView.AddTouch(4, 22, bririlin.unity.surface.TouchOption.Create(2));
						// The side strip is scaled by 130% in integer math: 19 and 180 become 24
						// and 234.
						g.DrawImage(GameForm.imgInterface[2], 0f, 25f, 0, 0, 19 * scalePercent / 100, 180 * scalePercent / 100);
						Image upperButtonImage = apdat_.resCom_.img[101];
						int buttonX = view_.GetGameWidth() - 50;
						Image lowerButtonImage = apdat_.resCom_.img[99];
						// When `isshowbutton` is set, two 43x43 buttons are drawn 50 px from the
						// right edge, scaled down from 215x215 source images, each with its own
						// touch value.
						if (GameDefines.isshowbutton)
						{
							g.DrawScaledImage(upperButtonImage, buttonX, 70f, 43f, 43f, 0, 0, 215, 215);
							surface.GameView.AddTouch(g, 4, buttonX, 70, 43, 43, 1245184);
							g.DrawScaledImage(lowerButtonImage, buttonX, 120f, 43f, 43f, 0, 0, 215, 215);
							surface.GameView.AddTouch(g, 4, buttonX, 120, 43, 43, 1114112);
						}
						// Rows are 27 px apart. The first row uses the source slice at y=65 (24
						// tall). The last uses y=67 (22 tall) plus a 3-px cap from y=116 one row
						// lower. Middle rows use y=67 at 21 tall. Source width also scales with
						// `MenuTime[0]`.
						for (int i = 0; i < GameForm.MenuListMax; i++)
						{
							if (i == 0)
							{
								g.DrawScaledImage(GameForm.imgInterface[0], baseX, baseY + 27 * i, 60 * scalePercent / 100 * GameForm.MenuTime[0] / 3, 24 * scalePercent / 100, 174, 65, 66 * GameForm.MenuTime[0] / 3, 24);
							}
							else if (i == GameForm.MenuListMax - 1)
							{
								g.DrawScaledImage(GameForm.imgInterface[0], baseX, baseY + 27 * i + 2, 60 * scalePercent / 100 * GameForm.MenuTime[0] / 3, 22 * scalePercent / 100, 174, 67, 66 * GameForm.MenuTime[0] / 3, 22);
								g.DrawScaledImage(GameForm.imgInterface[0], baseX, baseY + 27 * i + 27 + 2, 60 * scalePercent / 100 * GameForm.MenuTime[0] / 3, 3 * scalePercent / 100, 174, 116, 66 * GameForm.MenuTime[0] / 3, 3);
							}
							else
							{
								g.DrawScaledImage(GameForm.imgInterface[0], baseX, baseY + 27 * i + 2, 60 * scalePercent / 100 * GameForm.MenuTime[0] / 3, 21 * scalePercent / 100, 174, 67, 66 * GameForm.MenuTime[0] / 3, 21);
							}
						}
						// Records where the submenu should open: just right of the bar (8+78+2 =
						// 90) and level with the selected row (30 + 27*`MenuSubY`).
						TSubMenuX = baseX + 60 * scalePercent / 100 + 2;
						TSubMenuY = baseY + 27 * GameForm.MenuSubY;
						// Overlay slice at source y=92, drawn at full width over the selected row
						// as its highlight.
						g.DrawScaledImage(GameForm.imgInterface[0], baseX, baseY + 27 * GameForm.MenuSubY + 2, 60 * scalePercent / 100, 21 * scalePercent / 100, 174, 92, 66, 21);
						for (int i = 0; i < GameForm.MenuListMax; i++)
						{
							// Each row's touch value is `786432 | i`, the row position in the bar,
							// not the `MenuList` entry it shows.
							surface.GameView.AddTouch(g, 8, baseX, baseY + 27 * i + 2, 60 * scalePercent / 100, 21 * scalePercent / 100, 786432 | i);
							// The row icon is taken from `imgMain` at column
							// `TITLE_HEIGHT*MenuList[i]`, so the icon follows the entry id rather
							// than the row.
							g.DrawScaledImage(GameForm.imgMain, baseX + 4, baseY + 5 + 27 * i + 1, TITLE_HEIGHT * scalePercent / 100, TITLE_HEIGHT * scalePercent / 100, TITLE_HEIGHT * GameForm.MenuList[i], 31, TITLE_HEIGHT, TITLE_HEIGHT);
							// Each label is drawn twice, first 1 px lower in one color and then on
							// top in another, and the selected row swaps to a different color
							// pair. The x offset sums to `baseX`+37.
							if (GameForm.MenuSubY == i)
							{
								g.SetColor(251, 179, 36);
							}
							else
							{
								g.SetColor(254, 233, 191);
							}
							g.DrawString(LF("11,+14,,2"), GameForm.MenuName[GameForm.MenuList[i]], baseX + 5 + 23 - 18 + 6 + 13 + 8, baseY - 25 + 42 + 1 + 27 * i + 1 - TYPE_SAVE_MENU + 4);
							if (GameForm.MenuSubY == i)
							{
								g.SetColor(242, 241, 239);
							}
							else
							{
								g.SetColor(60, 40, TYPE_TEST);
							}
							g.DrawString(LF("11,+14,,2"), GameForm.MenuName[GameForm.MenuList[i]], baseX + 5 + 23 - 18 + 6 + 13 + 8, baseY - 25 + 42 + 1 + 27 * i - TYPE_SAVE_MENU + 4);
							// While `ModeForm` is 0, entries with ids 0-3 get a blinking badge if
							// any of their related `...New` arrays holds 1 or 2. `KeyAnimeT/15 %
							// 2` flips the badge's source x between 0 and 23 every 15 ticks.
							if (GameForm.MenuList[i] == 0 && GameForm.ModeForm == 0)
							{
								int newCount = 0;
								for (int j = 0; j < GameForm.KentikuMax; j++)
								{
									if (GameForm.KentikuHakkenNew[j] > 0 && GameForm.KentikuHakkenNew[j] <= 2)
									{
										newCount++;
									}
								}
								if (newCount > 0)
								{
									g.DrawImage(GameForm.imgMain, 0f, baseY + TYPE_TEST + 27 * i - 8, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, TYPE_SAVE_MENU);
								}
							}
							// Entry 1 sums two arrays, `KentikuHakkutuNew` and `TaikaiHakkenNew`;
							// one qualifying value in either is enough.
							if (GameForm.MenuList[i] == 1 && GameForm.ModeForm == 0)
							{
								int newCount = 0;
								for (int j = 0; j < GameForm.KentikuMax; j++)
								{
									if (GameForm.KentikuHakkutuNew[j] > 0 && GameForm.KentikuHakkutuNew[j] <= 2)
									{
										newCount++;
									}
								}
								for (int j = 0; j < GameForm.TaikaiMax; j++)
								{
									if (GameForm.TaikaiHakkenNew[j] > 0 && GameForm.TaikaiHakkenNew[j] <= 2)
									{
										newCount++;
									}
								}
								if (newCount > 0)
								{
									g.DrawImage(GameForm.imgMain, 0f, baseY + TYPE_TEST + 27 * i - 8, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, TYPE_SAVE_MENU);
								}
							}
							// Entry 2 checks `ItemHakkenNew` over `ItemMax` items, using the same
							// 1-or-2 test.
							if (GameForm.MenuList[i] == 2 && GameForm.ModeForm == 0)
							{
								int newCount = 0;
								for (int j = 0; j < GameForm.ItemMax; j++)
								{
									if (GameForm.ItemHakkenNew[j] > 0 && GameForm.ItemHakkenNew[j] <= 2)
									{
										newCount++;
									}
								}
								if (newCount > 0)
								{
									g.DrawImage(GameForm.imgMain, 0f, baseY + TYPE_TEST + 27 * i - 8, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, TYPE_SAVE_MENU);
								}
							}
							// Entry 3 sums `JobHakkenNew` and `SenmonHakkenNew`.
							if (GameForm.MenuList[i] == 3 && GameForm.ModeForm == 0)
							{
								int newCount = 0;
								for (int j = 0; j < GameForm.JobMax; j++)
								{
									if (GameForm.JobHakkenNew[j] > 0 && GameForm.JobHakkenNew[j] <= 2)
									{
										newCount++;
									}
								}
								for (int j = 0; j < GameForm.SenmonMax; j++)
								{
									if (GameForm.SenmonHakkenNew[j] > 0 && GameForm.SenmonHakkenNew[j] <= 2)
									{
										newCount++;
									}
								}
								if (newCount > 0)
								{
									g.DrawImage(GameForm.imgMain, 0f, baseY + TYPE_TEST + 27 * i - 8, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, TYPE_SAVE_MENU);
								}
							}
						}
						// Filtering is set back on only when `save_.ints[3]` equals 1.
						canvas_.SetLinearFilterEnable(apdat_.save_.ints[3] == 1);
						// The HUD panels appear only while no sub-screen is open (`ModeForm` 0).
						// They are anchored to the right edge inside the side margin.
						if (GameForm.ModeForm == 0)
						{
							int barWidth = 0;
							// The scan keeps the last index whose research time is positive, and
							// the panel is shown only when that index is above zero.
							int researchIndex = -1;
							for (int i = 0; i < GameForm.KentikuMax; i++)
							{
								if (GameForm.KentikuTimeKenkyu[i] > 0)
								{
									researchIndex = i;
								}
							}
							if (researchIndex > 0)
							{
								baseX = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78;
								baseY = 65;
								g.DrawScaledImage(GameForm.imgInterface[0], baseX + 9, baseY, 151f, 20f, 0, 199, 160, 20);
								g.DrawImage(GameForm.imgDataIcon, baseX - 78 + 84 + 9, baseY + 3, 54, 59, 13, 14);
								g.SetColor(30, 30, 30);
								g.DrawString(LF("11,,+1"), LT(GameForm.KentikuName[researchIndex]), baseX - 78 + 105 + 9, baseY + 4);
								// Progress is the integer percent of `KentikuMaxKenkyu`: 30 of 120
								// shows 25%. Alignment flag 4 is used for the right column.
								g.DrawString(LF("11,,+1"), GameForm.KentikuTimeKenkyu[researchIndex] * 100 / GameForm.KentikuMaxKenkyu + "%", baseX + 160 - 8, baseY + 4, 4);
							}
							// The item-development panel sits 27 px below the research panel and
							// shows `ItemDevNow*100/ItemDevMax`, for example 45 of 60 giving 75%.
							if (GameForm.ItemDevNow > 0)
							{
								baseX = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78;
								baseY = 65;
								g.DrawScaledImage(GameForm.imgInterface[0], baseX + 9, baseY - 51 + 51 + 27, 151f, 20f, 0, 199, 160, 20);
								g.DrawImage(GameForm.imgItem, baseX - 78 + 84 + 9, baseY - 51 + 54 + 1 + 27, 0 + 13 * GameForm.ItemGraph[GameForm.ItemDevIndex], 0, 13, 13);
								g.SetColor(30, 30, 30);
								g.DrawString(LF("11,,+1"), GameForm.ItemName[GameForm.ItemDevIndex], baseX - 78 + 105 + 9, baseY - 51 + 52 + 15 + 27 - TYPE_SAVE_MENU);
								g.DrawString(LF("11,,+1"), GameForm.ItemDevNow * 100 / GameForm.ItemDevMax + "%", baseX + 160 - 8, baseY - 51 + 52 + 15 + 27 - TYPE_SAVE_MENU, 4);
							}
							// A 2x2 grid of four points sits near the bottom: column `i%2` steps
							// 76 px and row `i/2` steps 24 px. Each bar is
							// `KenkyuPoint*67/KenkyuPointMax` pixels over a 67-px track, so 50 of
							// 200 fills 16 px.
							baseX = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78;
							baseY = view_.GetGameHeight() - 240 + 173 + 21 - 6;
							g.DrawImage(GameForm.imgInterface[0], baseX, baseY, 0, 120, 159, 49);
							for (int i = 0; i < 4; i++)
							{
								g.DrawImage(GameForm.imgDataIcon, baseX + 6 + 76 * (i % 2), baseY + 4 + 24 * (i / 2), TITLE_HEIGHT * i, 17, TITLE_HEIGHT, 15);
								barWidth = GameForm.KenkyuPoint[i] * 67 / GameForm.KenkyuPointMax[i];
								g.DrawImage(GameForm.imgInterface[0], baseX + 7 + 76 * (i % 2), baseY + 4 + 24 * (i / 2) + 15, 37, 91, 67, 3);
								g.DrawImage(GameForm.imgInterface[0], baseX + 7 + 76 * (i % 2), baseY + 4 + 24 * (i / 2) + 15, 37, 95, barWidth, 3);
								g.SetColor(30, 30, 30);
								g.DrawString(LF("11,-1,+1"), GameForm.KenkyuName[i], baseX + 25 + 76 * (i % 2), baseY + 17 + 24 * (i / 2) - TYPE_SAVE_MENU);
								GameForm.DrawYen(g, baseX + 74 + 76 * (i % 2), baseY + 17 + 24 * (i / 2) - TYPE_TEST, GameForm.KenkyuPoint[i], 0, 1, 1);
							}
							// When an event is running (`TaikaiZikkoIndex` >= 0), a figure, its
							// name and a countdown of `TaikaiZikkoTimeDay - TimeDay + 1` are
							// shown; day 10 against day 8 reads 3.
							if (GameForm.TaikaiZikkoIndex >= 0)
							{
								baseX = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78;
								baseY = view_.GetGameHeight() - 240 + 164;
								GameForm.DrawHuman(g, baseX + 136, baseY - 26, GameForm.TaikaiFace[GameForm.TaikaiZikkoIndex], GameForm.TaikaiBody[GameForm.TaikaiZikkoIndex], 6);
								g.DrawImage(GameForm.imgInterface[0], baseX, baseY, 0, 199, 160, 20);
								g.SetColor(30, 30, 30);
								g.DrawString(LF("11,,+1"), LT(GameForm.TaikaiName[GameForm.TaikaiZikkoIndex]), baseX + 8, baseY + TITLE_HEIGHT - TYPE_SAVE_MENU);
								g.DrawString(LF("11,,+1"), LT("あと<0>週", (long)(GameForm.TaikaiZikkoTimeDay - GameForm.TimeDay + 1)), baseX + 160 - 8, baseY + TITLE_HEIGHT - TYPE_SAVE_MENU, 4);
							}
							baseX = 8;
							baseY = 27;
							// The pointer beside the selected bar row shifts 1 px every 6 ticks
							// (`KeyAnimeT/6 % 2`).
							g.DrawImage(GameForm.imgMain, baseX + 3 + 40 + GameForm.KeyAnimeT / 6 % 2 + 13 + TITLE_HEIGHT, baseY + TYPE_TEST + 27 * GameForm.MenuSubY, 66, 0, TITLE_HEIGHT, TYPE_TEST);
						}
					}
					// The origin is restored here, so the `ModeForm` 1 grid below is drawn
					// relative to the form's own origin.
					g.SetOrigin(originX, originY);
					if (GameForm.ModeForm == 1)
					{
						// The building grid has two columns by three rows of 64x48 cells, with
						// 5-px horizontal and 4-px vertical gaps. `MenuTime[1]` animates its cell
						// sizes the same way `MenuTime[0]` does for the bar.
						int baseX = 48;
						int baseY = 29;
						int cellWidth = 64;
						int cellHeight = 48;
						GameForm.MenuTime[1]++;
						if (GameForm.MenuTime[1] > 3)
						{
							GameForm.MenuTime[1] = 3;
						}
						// The shared `List` is rebuilt every frame from buildings whose
						// `KentikuEnabled` is at least 3 and whose tab (`KentikuFormX`) equals the
						// open tab `FormX`.
						GameForm.ListMax = 0;
						for (int i = 0; i < GameForm.KentikuMax; i++)
						{
							if (GameForm.KentikuEnabled[i] >= 3 && GameForm.KentikuFormX[i] == GameForm.FormX)
							{
								GameForm.List[GameForm.ListMax++] = i;
							}
						}
						GameForm.FormPageMax = 0;
						if (GameForm.ListMax > 6)
						{
							// `FormPageMax` counts the two-cell rows beyond the first six items: 7
							// or 8 items give 1, 9 or 10 give 2, and 6 or fewer give 0.
							GameForm.FormPageMax = (GameForm.ListMax - 6) / 2 + GameForm.ListMax % 2;
						}
						// Cell `c` sits at column `c%2` and row `c/2` and shows list entry
						// `FormPageNow*2 + c`, so each page step scrolls one row of two.
						for (int cell = 0; cell < 6; cell++)
						{
							int alpha = 180;
							Graphics cellGraphics = g;
							// The selected cell gets its image. The others get a translucent fill
							// drawn with render mode 1 at alpha 180, after which mode 0 is
							// restored so later drawing is opaque. `cellGraphics` is the same
							// object as `g`.
							if (cell == GameForm.StatusY * 2 + GameForm.StatusX)
							{
								g.DrawImage(GameForm.imgInterface[5], baseX + 3 + (cellWidth + 5) * (cell % 2) + 2, baseY - 24 + 46 + 1 + (cellHeight + 4) * (cell / 2) + 2, 0, 0, 64, 48);
							}
							else
							{
								cellGraphics.SetColor(Graphics.GetColorOfRGB(247, 247, 247));
								cellGraphics.SetRenderMode(1, alpha, 255 - alpha);
								cellGraphics.FillRect(baseX + 3 + (cellWidth + 5) * (cell % 2), baseY - 24 + 46 + 1 + (cellHeight + 4) * (cell / 2), (cellWidth + 4) * GameForm.MenuTime[1] / 3, (cellHeight + 3) * GameForm.MenuTime[1] / 3);
								cellGraphics.SetRenderMode(0, 255, 0);
							}
							g.SetColor(215, 222, 234);
							g.DrawRect(baseX + 2 + (cellWidth + 5) * (cell % 2), baseY - 24 + 46 + (cellHeight + 4) * (cell / 2), (cellWidth + 5) * GameForm.MenuTime[1] / 3, (cellHeight + 4) * GameForm.MenuTime[1] / 3);
							g.SetColor(248, 249, 251);
							if (cell / 2 < 2)
							{
								g.DrawRect(baseX + 3 + (cellWidth + 5) * (cell % 2), baseY - 24 + 47 + (cellHeight + 4) * (cell / 2), (cellWidth + 3) * GameForm.MenuTime[1] / 3, (cellHeight + 2) * GameForm.MenuTime[1] / 3);
							}
							else
							{
								g.DrawRect(baseX + 3 + (cellWidth + 5) * (cell % 2), baseY - 24 + 47 + (cellHeight + 4) * (cell / 2), (cellWidth + 3) * GameForm.MenuTime[1] / 3, (cellHeight + 3) * GameForm.MenuTime[1] / 3);
							}
							g.SetColor(248, 249, 251);
							g.DrawRect(baseX + 4 + (cellWidth + 5) * (cell % 2), baseY - 24 + 48 + (cellHeight + 4) * (cell / 2), (cellWidth + 1) * GameForm.MenuTime[1] / 3, (cellHeight + 1) * GameForm.MenuTime[1] / 3);
							// Occupied cells get a touch region, a clip and artwork. Empty cells
							// get only a touch region, in the else branch, so tapping an empty
							// slot still reports its index.
							if (GameForm.ListMax > GameForm.FormPageNow * 2 + cell)
							{
								// The touch value `131072 | (scrollValue_*2 + cell)` uses
								// `scrollValue_`, which is brought in line with `FormPageNow` only
								// further down this frame.
								surface.GameView.AddTouch(g, TYPE_TEST2, baseX + 5 + (cellWidth + 5) * (cell % 2) - 1, baseY - 24 + 49 + (cellHeight + 4) * (cell / 2) - 1, cellWidth + 2, cellHeight + 2, 131072 | (scrollValue_ * 2 + cell), bririlin.unity.surface.TouchOption.Create(TITLE_HEIGHT).Margin(0, 0, 0, 0));
								// The clip matches the cell's current animated size, keeping
								// artwork inside it while the grid unfolds; `ClearClip` at the end
								// of the branch removes it.
								g.SetClip(baseX + 5 + (cellWidth + 5) * (cell % 2), baseY - 24 + 49 + (cellHeight + 4) * (cell / 2), cellWidth * GameForm.MenuTime[1] / 3, cellHeight * GameForm.MenuTime[1] / 3);
								// `KentikuGraph` picks the artwork. A value of 0 or more with
								// `KentikuPoint` 28 draws an `imgBill` image plus an overlay.
								// Other such values, and -1, -2, -3, -5, -6, -7 and -14, use
								// `DrawBillSample`. -12 copies a sub-rectangle of `imgSeason`
								// whose origin is in `KentikuShort`. Any other value shows the
								// name as text.
								if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + cell]] >= 0)
								{
									if (GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + cell]] == 28)
									{
										g.DrawImage(GameForm.imgBill[GameForm.KentikuGraph[(int)GameForm.KentikuPointIndex[3]]], baseX + 7 + (cellWidth + 5) * (cell % 2), baseY - 24 + 49 + (cellHeight + 4) * (cell / 2) + 48 - 2 - GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + cell]], 0, 0, GameForm.KentikuHX[GameForm.List[GameForm.FormPageNow * 2 + cell]], GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + cell]]);
										g.DrawImage(GameForm.imgMain, baseX + 5 + (cellWidth + 5) * (cell % 2) + 8, baseY - 24 + 49 + (cellHeight + 4) * (cell / 2) + TYPE_SAVE_MENU + 15 + 3, 1, 62, 43, 21);
									}
									else
									{
										GameForm.DrawBillSample(g, baseX + 5 + (cellWidth + 5) * (cell % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + cell]], baseY - 24 + 49 + (cellHeight + 4) * (cell / 2) + TYPE_SAVE_MENU + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + cell]] - 4, GameForm.List[GameForm.FormPageNow * 2 + cell]);
									}
								}
								else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + cell]] == -1)
								{
									GameForm.DrawBillSample(g, baseX + 5 + (cellWidth + 5) * (cell % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + cell]], baseY - 24 + 49 + (cellHeight + 4) * (cell / 2) + TYPE_SAVE_MENU + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + cell]] - 4, GameForm.List[GameForm.FormPageNow * 2 + cell]);
								}
								else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + cell]] == -2)
								{
									GameForm.DrawBillSample(g, baseX + 5 + (cellWidth + 5) * (cell % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + cell]], baseY - 24 + 49 + (cellHeight + 4) * (cell / 2) + TYPE_SAVE_MENU + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + cell]] - 4, GameForm.List[GameForm.FormPageNow * 2 + cell]);
								}
								else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + cell]] == -3)
								{
									GameForm.DrawBillSample(g, baseX + 5 + (cellWidth + 5) * (cell % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + cell]], baseY - 24 + 49 + (cellHeight + 4) * (cell / 2) + TYPE_SAVE_MENU + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + cell]] - 4, GameForm.List[GameForm.FormPageNow * 2 + cell]);
								}
								else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + cell]] == -5)
								{
									GameForm.DrawBillSample(g, baseX + 5 + (cellWidth + 5) * (cell % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + cell]], baseY - 24 + 49 + (cellHeight + 4) * (cell / 2) + TYPE_SAVE_MENU + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + cell]] - 4, GameForm.List[GameForm.FormPageNow * 2 + cell]);
								}
								else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + cell]] == -6)
								{
									GameForm.DrawBillSample(g, baseX + 5 + (cellWidth + 5) * (cell % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + cell]], baseY - 24 + 49 + (cellHeight + 4) * (cell / 2) + TYPE_SAVE_MENU + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + cell]] - 4, GameForm.List[GameForm.FormPageNow * 2 + cell]);
								}
								else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + cell]] == -7)
								{
									GameForm.DrawBillSample(g, baseX + 5 + (cellWidth + 5) * (cell % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + cell]], baseY - 24 + 49 + (cellHeight + 4) * (cell / 2) + TYPE_SAVE_MENU + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + cell]] - 4, GameForm.List[GameForm.FormPageNow * 2 + cell]);
								}
								else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + cell]] == -12)
								{
									g.DrawImage(GameForm.imgSeason, baseX + 7 + (cellWidth + 5) * (cell % 2), baseY - 24 + 49 + (cellHeight + 4) * (cell / 2) + 48 - 2 - GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + cell]], GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + cell]][0], GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + cell]][1], GameForm.KentikuHX[GameForm.List[GameForm.FormPageNow * 2 + cell]], GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + cell]]);
								}
								else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + cell]] == -14)
								{
									GameForm.DrawBillSample(g, baseX + 5 + (cellWidth + 5) * (cell % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + cell]], baseY - 24 + 49 + (cellHeight + 4) * (cell / 2) + TYPE_SAVE_MENU + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + cell]] - 4, GameForm.List[GameForm.FormPageNow * 2 + cell]);
								}
								else
								{
									g.SetColor(21, 26, 59);
									g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + cell]], baseX + 7 + (cellWidth + 5) * (cell % 2) + 30, 48 + (cellHeight + 4) * (cell / 2) + 36 - TYPE_SAVE_MENU, 2);
								}
								// A nonnegative `KentikuBillMax` shows the count left, `BillMax -
								// KaishaPListMax[KentikuPoint]`: 5 allowed with 2 used shows 3.
								if (GameForm.KentikuBillMax[GameForm.List[GameForm.FormPageNow * 2 + cell]] >= 0)
								{
									int remaining = GameForm.KentikuBillMax[GameForm.List[GameForm.FormPageNow * 2 + cell]] - GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + cell]]];
									g.DrawImage(GameForm.imgNum, baseX + 7 + (cellWidth + 5) * (cell % 2) + 59 - 4 - 20, baseY - 24 + 49 + (cellHeight + 4) * (cell / 2) + 5 + 34 - 2, 108, 0, 9, TYPE_TEST);
									GameForm.DrawYen(g, baseX + 7 + (cellWidth + 5) * (cell % 2) + 59, baseY - 24 + 49 + (cellHeight + 4) * (cell / 2) + 5 + 34 - 2, remaining, 0, 1, 0);
								}
								// A blinking badge marks buildings whose `KentikuMode` is 2 to 5
								// and whose `KaishaPListMax` entry is still 0.
								if (GameForm.KentikuMode[GameForm.List[GameForm.FormPageNow * 2 + cell]] >= 2 && GameForm.KentikuMode[GameForm.List[GameForm.FormPageNow * 2 + cell]] <= 5 && GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + cell]]] == 0)
								{
									g.DrawImage(GameForm.imgMain, baseX + 6 + (cellWidth + 5) * (cell % 2) + 2, baseY + (cellHeight + 4) * (cell / 2) + 26, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, TYPE_SAVE_MENU);
								}
								// Drawing a cell promotes its new-flag from 1 to 2. Both values
								// still show the badge here and still count in the tab and menu
								// badges, so seeing the cell does not clear those.
								if (GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + cell]] > 0 && GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + cell]] <= 2)
								{
									if (GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + cell]] == 1)
									{
										GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + cell]] = 2;
									}
									g.DrawImage(GameForm.imgMain, baseX + 6 + (cellWidth + 5) * (cell % 2) + 2, baseY + (cellHeight + 4) * (cell / 2) + 26, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, TYPE_SAVE_MENU);
								}
								g.ClearClip();
							}
							else
							{
								surface.GameView.AddTouch(g, TYPE_TEST2, baseX + 5 + (cellWidth + 5) * (cell % 2), baseY - 24 + 49 + (cellHeight + 4) * (cell / 2), cellWidth, cellHeight, 131072 | (scrollValue_ * 2 + cell), bririlin.unity.surface.TouchOption.Create().Margin(0, 0, 0, 0));
							}
						}
						g.SetColor(193, 208, 236);
						// The outer frame, the inner borders and the scrollbar track scale their
						// size with `MenuTime[0]`, while the cells use `MenuTime[1]`; both count
						// to 3.
						g.DrawRect(baseX - 2, baseY - 1, 153f, 183f);
						g.SetColor(89, 97, 116);
						g.DrawRect(baseX - 1, baseY + 22, (cellWidth * 2 + 19 + 1 + 3) * GameForm.MenuTime[0] / 3, ((cellHeight + 4) * 3 + 24 - 22 + 1) * GameForm.MenuTime[0] / 3);
						g.SetColor(215, 222, 234);
						g.DrawRect(baseX + 1, baseY + 1 + 1, (cellWidth * 2 + 18 - 2 + 3) * GameForm.MenuTime[0] / 3, ((cellHeight + 4) * 3 + 24 - 2) * GameForm.MenuTime[0] / 3 - 1);
						g.SetColor(215, 222, 234);
						g.DrawRect(baseX, baseY + 1, (cellWidth * 2 + 18 + 3) * GameForm.MenuTime[0] / 3, ((cellHeight + 4) * 3 + 24) * GameForm.MenuTime[0] / 3 - 1);
						g.SetColor(215, 222, 234);
						g.FillRect(baseX + (cellWidth * 2 + 13), baseY - 24 + 46 + 1, 7f, cellHeight * 3 + 13 - 1);
						g.SetColor(66, 75, 95);
						g.FillRect(baseX - 2, baseY + 181, 154f, 3f);
						g.DrawImage(GameForm.imgInterface[0], baseX - 1, baseY, 0, 65, 51, 23);
						g.DrawImage(GameForm.imgInterface[0], baseX - 1 + 50, baseY, 51, 65, 53, 23);
						g.DrawImage(GameForm.imgInterface[0], baseX - 1 + 99, baseY, 51, 65, 53, 23);
						g.DrawImage(GameForm.imgInterface[0], baseX - 1 + 2, baseY + 1, 51, 66, 49, 20);
						// The active tab is drawn over the tab strip at a 49-px stride from
						// `FormX`.
						g.DrawImage(GameForm.imgInterface[0], baseX + 1 + 49 * GameForm.FormX, baseY + 1, 2, 66, 49, 20);
						// Each of the three tabs registers the value `327680 | tab`, with extra
						// margin below it.
						for (int tab = 0; tab < 3; tab++)
						{
							surface.GameView.AddTouch(g, 3, baseX + 1 + 49 * tab, baseY + 1, 49, 20, 327680 | tab, bririlin.unity.surface.TouchOption.Create().Margin(2, 2, 30, 0));
						}
						// Each tab label is dark unless it is the open tab (`FormX`), which is
						// drawn light. A tab shows a badge when any building on it has a new-flag
						// of 1 or 2.
						g.SetColor(61, 40, TYPE_TEST);
						if (GameForm.FormX == 0)
						{
							g.SetColor(242, 241, 239);
						}
						g.DrawString(LF("11,,+1"), "環境", baseX + 13, baseY - 24 + 41 - TYPE_SAVE_MENU);
						g.SetColor(61, 40, TYPE_TEST);
						int newCount = 0;
						for (int i = 0; i < GameForm.KentikuMax; i++)
						{
							if (GameForm.KentikuHakkenNew[i] > 0 && GameForm.KentikuHakkenNew[i] <= 2 && GameForm.KentikuFormX[i] == 0)
							{
								newCount++;
							}
						}
						if (newCount > 0)
						{
							g.DrawImage(GameForm.imgMain, baseX + 13 - 14, baseY - 24 + 41 - 25, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, TYPE_SAVE_MENU);
						}
						if (GameForm.FormX == 1)
						{
							g.SetColor(242, 241, 239);
						}
						g.DrawString(LF("11,-2,+1"), "産業A", baseX + 13 + 48, baseY - 24 + 41 - TYPE_SAVE_MENU);
						newCount = 0;
						for (int i = 0; i < GameForm.KentikuMax; i++)
						{
							if (GameForm.KentikuHakkenNew[i] > 0 && GameForm.KentikuHakkenNew[i] <= 2 && GameForm.KentikuFormX[i] == 1)
							{
								newCount++;
							}
						}
						if (newCount > 0)
						{
							g.DrawImage(GameForm.imgMain, baseX + 13 + 48 - 14, baseY - 24 + 41 - 25, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, TYPE_SAVE_MENU);
						}
						g.SetColor(61, 40, TYPE_TEST);
						if (GameForm.FormX == 2)
						{
							g.SetColor(242, 241, 239);
						}
						g.DrawString(LF("11,-2,+1"), "産業B", baseX + 13 + 96, baseY - 24 + 41 - TYPE_SAVE_MENU);
						newCount = 0;
						for (int i = 0; i < GameForm.KentikuMax; i++)
						{
							if (GameForm.KentikuHakkenNew[i] > 0 && GameForm.KentikuHakkenNew[i] <= 2 && GameForm.KentikuFormX[i] == 2)
							{
								newCount++;
							}
						}
						if (newCount > 0)
						{
							g.DrawImage(GameForm.imgMain, baseX + 13 + 96 - 14, baseY - 24 + 41 - 25, 0 + 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, TYPE_SAVE_MENU);
						}
						// The page arrows use touch id 18 and bob up to 3 px apart with
						// `loopCounter_`, using margins that reach outward from the grid.
						surface.GameView.AddTouch(g, 18, baseX - 1 - loopCounter_ % 20 / 5, baseY + TYPE_TEST, apdat_.resCom_.seb[0], 3, TITLE_HEIGHT, bririlin.unity.surface.TouchOption.Create().Margin(20, 5, 20, 5));
						surface.GameView.AddTouch(g, 18, baseX - 1 + 147 + loopCounter_ % 20 / 5, baseY + TYPE_TEST, apdat_.resCom_.seb[0], 1, 18, bririlin.unity.surface.TouchOption.Create().Margin(5, 20, 20, 5));
						// The footer is drawn in screen coordinates. Its width is
						// `ClampMin(gameWidth, 240 + 2*side)` minus both side widths, and its
						// height scales with `MenuTime[1]`.
						originX = g.GetOriginX();
						originY = g.GetOriginY();
						g.SetOrigin(0, 0);
						g.DrawScaledImage(GameForm.imgInterface[0], view_.GetSideSoftWidth(), view_.GetGameHeight() - 21, main.AppData.ClampMin(view_.GetGameWidth(), 240 + view_.GetSideSoftWidth() * 2) - view_.GetSideSoftWidth() * 2, 21 * GameForm.MenuTime[1] / 3, 0, 25, 240, 21 * GameForm.MenuTime[1] / 3);
						g.SetColor(30, 30, 30);
						// The footer describes the selected cell only when that cell is occupied.
						// An `Aisyo` of 5 or less adds an icon (source x = 1 + 15*`Aisyo`) and
						// shifts the name right.
						if (GameForm.ListMax > GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX)
						{
							if (GameForm.KentikuAisyo[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]] <= 5)
							{
								g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]], view_.GetSideSoftWidth() + 6 + 21, view_.GetGameHeight() - 17 + 13 - TYPE_SAVE_MENU);
								g.DrawImage(GameForm.imgMain, view_.GetSideSoftWidth() + 8, view_.GetGameHeight() - 4 - 14 + 1, 1 + 15 * GameForm.KentikuAisyo[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]], 84, 15, 15);
							}
							else
							{
								g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]], view_.GetSideSoftWidth() + 8 + 4, view_.GetGameHeight() - 17 + 13 - TYPE_SAVE_MENU);
							}
							// The cost text appears only for a positive `KentikuHiyou` and is
							// right-aligned against the side margin.
							if (GameForm.KentikuHiyou[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]] > 0)
							{
								g.DrawString(YEN("万", GameForm.KentikuHiyou[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]]), view_.GetGameWidth() - view_.GetSideSoftWidth() - 8 - 4, view_.GetGameHeight() - 17 + 13 - TYPE_SAVE_MENU, 4);
							}
						}
						g.SetOrigin(originX, originY);
						g.SetColor(83, 69, 26);
						g.FillRect(baseX + (cellWidth * 2 + 13) + 2, baseY - 24 + 46 + 1, 5f, cellHeight * 3 + 13 - 1);
						// When either part of the shared cursor changed, the stored position is
						// resynced. Page 1, row 2, column 1 gives `select_` = 4 + 2 + 1 = 7.
						if (GameForm.StatusY == (select_ - scrollValue_ * 2) / 2 || GameForm.FormPageNow != scrollValue_)
						{
							scrollValue_ = GameForm.FormPageNow;
							select_ = GameForm.StatusY * 2 + scrollValue_ * 2 + GameForm.StatusX;
						}
						// The scrollbar is told there are `FormPageMax+3` rows with 3 visible, so
						// dragging maps to page rows.
						surface.GameView.AddTouch(g, 14, baseX + (cellWidth * 2 + 13) + 2, baseY - 24 + 46 + 1, 5, cellHeight * 3 + 13, 262144, bririlin.unity.surface.TouchOption.Create(GameForm.FormPageMax + 3, 3, 131072).Flag(2));
						// The pointer sits beside the selected cell and wobbles 0-2 px with
						// `KeyAnimeT/5 % 3`.
						g.DrawImage(GameForm.imgMain, baseX - 64 + 122 + (cellWidth + 5) * GameForm.StatusX + GameForm.KeyAnimeT / 5 % 3, baseY - 24 + 80 + (cellHeight + 4) * GameForm.StatusY, 66, 0, TITLE_HEIGHT, TYPE_TEST);
					}
					// The five-item submenu opens at the spot recorded by the menu bar. If its 3 +
					// 5*27 = 138 px would run past the bottom, it is raised: on a 240-px screen,
					// y=138 becomes 102.
					if (GameForm.ModeForm == 2)
					{
						string[] menuItems = new string[5] { "セーブ", "設定変更", "遊び方", "ハイスコア", "ｹﾞｰﾑ終了" };
						if (TSubMenuY + (3 + menuItems.Length * 27) > view_.GetGameHeight())
						{
							TSubMenuY = view_.GetGameHeight() - (3 + menuItems.Length * 27);
						}
						DrawMenu(g, menuItems, TSubMenuX, TSubMenuY, GameForm.StatusY);
					}
					// The settings screen lists up to six rows, 24 px apart. Each row has a label,
					// a highlight when `select_` matches, and either a volume slider or a choice
					// of options.
					if (GameForm.ModeForm == 3)
					{
						GameForm.DrawWindow(g, 210, 217, 0, "設定変更");
						GameForm.DrawBox(g, 21, 38, 219, 188);
						// The fixed box descriptor is read only through the `WNDRET_BOX_*`
						// indices, which set the row start and the right and bottom edges.
						int[] box = new int[10] { 43, 225, 213, 15, 200, 200, 39, 221, 188, 19 };
						int left = box[WNDRET_BOX_LEFT] + TYPE_TEST;
						int rowY = box[WNDRET_BOX_TOP] + TYPE_TEST;
						int rowHeight = 24;
						int valueLeft = left + 65;
						int valueRight = box[WNDRET_BOX_RIGHT] - 15;
						for (int item = 0; item < 6; item++)
						{
							// Row 4 is hidden unless the language code is en-US or ja-JP. Because
							// `continue` skips the `rowY` step, the rows after it move up one
							// slot.
							if (bririlin.unity.util.Language.GetLanguageCode() != "en-US" && bririlin.unity.util.Language.GetLanguageCode() != "ja-JP" && item == 4)
							{
								continue;
							}
							// The highlight width depends on the row: 54 for the two volume rows,
							// 48 for currency and orientation, 36 otherwise. When `Jp()` is false
							// a fixed 56 is used.
							int highlightWidth = 36;
							if (item == CONFIG_BGM || item == CONFIG_SE)
							{
								highlightWidth = 54;
							}
							else if (item == CONFIG_CURRENCY || item == CONFIG_ORIENTATION)
							{
								highlightWidth = 48;
							}
							if (select_ == item)
							{
								g.SetColor(159, 189, 255);
								if (Jp())
								{
									g.FillRect(left - 1, rowY - 1, highlightWidth + 2, 14f);
								}
								else
								{
									g.FillRect(left - 1, rowY - 1, 56f, 14f);
								}
							}
							int labelRight = left + 30;
							// The label's touch reaches from x=-120 to `labelRight`, so tapping
							// anywhere left of the label selects the row through `131072 | item`.
							surface.GameView.AddTouch(g, 6, -120, rowY - 6, 120 + labelRight, rowHeight, 131072 | item);
							g.SetColor(30, 30, 30);
							g.DrawString(CONFIG_NAMES[item], left, rowY);
							// Reversed rows flip the stored value with `(v+1)%2`: 0 shows as 1 and
							// 1 as 0.
							int value = GetTouchValue(CONFIG_VALUES[item], 0);
							if (CONFIG_VALUE_REVERSE[item])
							{
								value = (value + 1) % 2;
							}
							// Volume rows show the number and add three regions: a left area and a
							// right area whose extended values differ, and a drag strip. The strip
							// starts at `valueLeft+25` and is 50 px narrower than the value span.
							if (item == CONFIG_BGM || item == CONFIG_SE)
							{
								g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
								g.DrawString(value, valueLeft - TYPE_SAVE_MENU, rowY, 4);
								surface.GameView.AddTouch(g, 21, labelRight, rowY - 6, valueLeft + 20 - labelRight, rowHeight, 131072 | item, bririlin.unity.surface.TouchOption.Create().ExtendValues(65552));
								surface.GameView.AddTouch(g, 20, valueRight - 20, rowY - 6, 240, rowHeight, 131072 | item, bririlin.unity.surface.TouchOption.Create().ExtendValues(65554));
								surface.GameView.AddTouch(g, 19, valueLeft + 25, rowY - 6, valueRight - valueLeft - 50, rowHeight, CONFIG_VALUES[item], bririlin.unity.surface.TouchOption.Drag(g.GetOriginX() + valueLeft + 25, g.GetOriginY(), valueRight - valueLeft - 50, 0, 6, 0).Flag(4).ExtendValues(131072 | item));
							}
							else
							{
								for (int option = 0; option < CONFIG_VALUE_NAMES[item].Length; option++)
								{
									// `GetEvenlyDivisionArea` gives the bounds of an option's slot
									// between `valueLeft` and `valueRight`. Element 0 is the left
									// bound and element 1 the right, and the label and highlight
									// are centered between them.
									int[] evenlyDivisionArea = apdat_.GetEvenlyDivisionArea(valueLeft, valueRight, 2, option, 2);
									bool selected = false;
									// For orientation, the first option counts as chosen when the
									// value is -1 and the second for any other value.
									if (item == CONFIG_ORIENTATION)
									{
										if (option == 0 && value == -1)
										{
											selected = true;
										}
										if (option == 1 && value != -1)
										{
											selected = true;
										}
									}
									else if (value == option)
									{
										selected = true;
									}
									if (selected)
									{
										g.SetColor(159, 189, 255);
										g.FillRect(evenlyDivisionArea[0] + (evenlyDivisionArea[1] - evenlyDivisionArea[0]) / 2 - 26 - 1, rowY - 1, 54f, 14f);
									}
									g.SetColor(30, 30, 30);
									// The first speed option is greyed while
									// `sysSave_.ints[TYPE_TEST2]` is 0, and the first orientation
									// option is greyed in the trial build.
									if (item == CONFIG_SPEED && option == 0 && apdat_.sysSave_.ints[TYPE_TEST2] == 0)
									{
										g.SetColor(128, 128, 128);
									}
									if (item == CONFIG_ORIENTATION && bririlin.common.cfg.Config.TRIAL_VERSION && option == 0)
									{
										g.SetColor(128, 128, 128);
									}
									g.DrawString(CONFIG_VALUE_NAMES[item][option], evenlyDivisionArea[0] + (evenlyDivisionArea[1] - evenlyDivisionArea[0]) / 2, rowY, 2);
									int touchValue;
									// Orientation options send -1 for the first choice and the
									// current `GetOrientation()` for the second. In the trial
									// build both send `GetOrientation()`, so the first choice
									// cannot select -1.
									if (item == CONFIG_ORIENTATION)
									{
										if (option == 0)
										{
											touchValue = -1;
										}
										else
										{
											touchValue = app_.GetOrientation();
										}
										if (item == CONFIG_ORIENTATION && option == 0 && bririlin.common.cfg.Config.TRIAL_VERSION)
										{
											touchValue = app_.GetOrientation();
										}
									}
									else
									{
										touchValue = option;
										if (CONFIG_VALUE_REVERSE[item])
										{
											touchValue = (touchValue + 1) % 2;
										}
										// The first speed option sends 0 while that save flag is
										// 0, after any reversal has been applied.
										if (item == CONFIG_SPEED && option == 0 && apdat_.sysSave_.ints[TYPE_TEST2] == 0)
										{
											touchValue = 0;
										}
									}
									// The first option's region spans from the label's right edge
									// to its slot; later options start 2 px left of their slot and
									// extend 240 px.
									if (option == 0)
									{
										surface.GameView.AddTouch(g, 6, labelRight, rowY - 6, evenlyDivisionArea[1] + 2 - labelRight, rowHeight, Tv(CONFIG_VALUES[item], touchValue), bririlin.unity.surface.TouchOption.Create().ExtendValues(131072 | item));
									}
									else
									{
										surface.GameView.AddTouch(g, 6, evenlyDivisionArea[0] - 2, rowY - 6, 240, rowHeight, Tv(CONFIG_VALUES[item], touchValue), bririlin.unity.surface.TouchOption.Create().ExtendValues(131072 | item));
									}
								}
								// Arrows flank choice rows only, bobbing up to 3 px with
								// `loopCounter_`.
								apdat_.resCom_.DrawSeb(g, valueLeft - 7 - loopCounter_ % 20 / 5, rowY + 4, 0, 3);
								apdat_.resCom_.DrawSeb(g, valueRight + loopCounter_ % 20 / 5, rowY + 4, 0, 1);
							}
							rowY += rowHeight;
						}
						// The help text below the box follows the selected row. The speed row adds
						// a second line in red, and the orientation row shows different text in
						// the trial build.
						rowY = GetBoxFooterY(box[WNDRET_BOX_BOTTOM]);
						if (select_ == CONFIG_QUALITY)
						{
							g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
							g.DrawString("速度優先にすると一部の演出や", box[WNDRET_BOX_LEFT] + 15, rowY, 17);
							g.DrawString("表示が削除されます", box[WNDRET_BOX_LEFT] + 15, rowY + 18, 17);
						}
						else if (select_ == CONFIG_SPEED)
						{
							g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
							g.DrawString("ゲームの動作速度を変更します", box[WNDRET_BOX_LEFT] + 15, rowY, 17);
							g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
							g.DrawString("ｹﾞｰﾑをｸﾘｱすると変更できます", box[WNDRET_BOX_LEFT] + 15, rowY + 18);
						}
						else if (select_ == CONFIG_BGM || select_ == CONFIG_SE)
						{
							g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
							g.DrawString("ゲーム中のボリュームを", box[WNDRET_BOX_LEFT] + 15, rowY, 17);
							g.DrawString("設定します", box[WNDRET_BOX_LEFT] + 15, rowY + 18, 17);
						}
						else if (select_ == CONFIG_CURRENCY)
						{
							g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
							g.DrawString("お金の表記を変更できます", box[WNDRET_BOX_LEFT] + 15, rowY, 17);
							g.DrawString("\\100 = $1というレートです", box[WNDRET_BOX_LEFT] + 15, rowY + 18, 17);
						}
						else if (select_ == CONFIG_ORIENTATION)
						{
							if (bririlin.common.cfg.Config.TRIAL_VERSION)
							{
								g.SetColor(Graphics.GetColorOfRGB(255, 30, 30));
								g.DrawString("横画面モードは", box[WNDRET_BOX_LEFT] + 15, rowY, 17);
								g.DrawString("正式版でご利用頂けます!!", box[WNDRET_BOX_LEFT] + 15, rowY + 18, 17);
							}
							else
							{
								g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
								g.DrawString("本体の向きに合わせて", box[WNDRET_BOX_LEFT] + 15, rowY, 17);
								g.DrawString("画面を回転するか設定します", box[WNDRET_BOX_LEFT] + 15, rowY + 18, 17);
							}
						}
					}
					int sideWidth = view_.GetSideSoftWidth();
					int gameWidth = view_.GetGameWidth();
					// `scaleX` stretches 240-wide legend coordinates across the area between side
					// margins: 320 wide with 40-px sides gives 1.0, and 400 wide gives about 1.33.
					float scaleX = (float)(gameWidth - sideWidth * 2) / 240f;
					if (GameForm.ModeForm == 4)
					{
						originX = g.GetOriginX();
						originY = g.GetOriginY();
						g.SetOrigin(0, 0);
						// Before the first touch on id 17, the map takes a 2000x2000 drag region;
						// after that the region is limited to `VIEW_W` by `VIEW_H`+23.
						if (view_.CheckFirstTouch(17))
						{
							surface.GameView.AddTouch(g, 17, -1000, -1000, 2000, 2000, 0, bririlin.unity.surface.TouchOption.Drag(1, 1).Flag(40));
						}
						else
						{
							surface.GameView.AddTouch(g, 17, 0, 0, GameForm.VIEW_W, GameForm.VIEW_H + 23, 0, bririlin.unity.surface.TouchOption.Drag(1, 1));
						}
						Graphics graphics = g;
						// `RefreshMode` is set to 0 just before it is tested, so the map body is
						// redrawn every frame and left at 1 afterward.
						GameForm.RefreshMode = 0;
						int mapX = 0;
						// `mapX` centers the diamond, whose width is `(MapMaxX+MapMaxY)*4`: at
						// width 240 with a 60x60 map, 120 + 240 - 240 - 2 = 118.
						mapX = gameWidth / 2 + GameForm.MapMaxY * 4 - (GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2 - 2;
						int mapY = view_.GetGameHeight() / 2 - 60;
						if (GameForm.RefreshMode == 0)
						{
							graphics.SetColor(6, 150, 255);
							graphics.FillRect(0f, 22f, gameWidth, view_.GetGameHeight() - 40 - 22);
							graphics.SetColor(161, 211, 238);
							graphics.FillRect(8f, 30f, gameWidth - TITLE_HEIGHT, view_.GetGameHeight() - 30 - 48);
							graphics.SetClip(10f, 32f, gameWidth - 20, view_.GetGameHeight() - 50);
							// Sky bands are 2 px tall, and each channel moves from the first array
							// toward the second in proportion to `row`. On a screen under 84 px
							// tall the loop runs zero times, so its divisor is never used as zero.
							for (int row = 0; row < (view_.GetGameHeight() - 82) / 2; row++)
							{
								int[] topColor = new int[3] { 48, 162, 224 };
								int[] bottomColor = new int[3] { 197, 231, 250 };
								graphics.SetColor(topColor[0] + (topColor[1] - topColor[0]) * row / ((view_.GetGameHeight() - 82) / 2), topColor[1] + (bottomColor[1] - topColor[1]) * row / ((view_.GetGameHeight() - 82) / 2), topColor[2] + (bottomColor[2] - topColor[2]) * row / ((view_.GetGameHeight() - 82) / 2));
								graphics.FillRect(10f, 32 + row * 2, gameWidth - 20, 2f);
							}
							graphics.ClearClip();
							for (int tileY = 0; tileY < GameForm.MapMaxY; tileY++)
							{
								for (int tileX = 0; tileX < GameForm.MapMaxX; tileX++)
								{
									// Tiles within two cells of any edge are skipped. A tile lands
									// at x = `mapX` - 4 + 4*(tileX-tileY) and y = `mapY` +
									// 2*(tileX+tileY), raised by `MapTakasa/20*2`, so a height of
									// 45 lifts it 4 px.
									if (tileX < 2 || tileY < 2 || tileX >= GameForm.MapMaxX - 2 || tileY >= GameForm.MapMaxY - 2)
									{
										continue;
									}
									int height = GameForm.MapTakasa[tileX][tileY] / 20 * 2;
									if (GameForm.MapIndex[tileX][tileY] == 0)
									{
										graphics.DrawImage(GameForm.imgDataIcon, mapX - 4 + tileX * 4 - tileY * 4, mapY + tileX * 2 + tileY * 2 - height - 1, 1, 32, TYPE_TEST2, 9);
									}
									else if (GameForm.MapIndex[tileX][tileY] == 1)
									{
										graphics.DrawImage(GameForm.imgDataIcon, mapX - 4 + tileX * 4 - tileY * 4, mapY + tileX * 2 + tileY * 2 - height - 1, 34, 32, TYPE_TEST2, 9);
									}
									else if (GameForm.MapIndex[tileX][tileY] == 2)
									{
										graphics.DrawImage(GameForm.imgDataIcon, mapX - 4 + tileX * 4 - tileY * 4, mapY + tileX * 2 + tileY * 2 - height - 1, 23, 32, TYPE_TEST2, 9);
									}
									else if (GameForm.MapIndex[tileX][tileY] == 3)
									{
										// Building tiles pick their sprite from the `KentikuMode`
										// of the building that `BillKentiku` maps the tile's
										// `MapData` to. Modes 5, 1 and 3 each have a sprite, and
										// every other mode shares one.
										if (GameForm.KentikuMode[(int)GameForm.BillKentiku[(int)GameForm.MapData[tileX][tileY]]] == 5)
										{
											graphics.DrawImage(GameForm.imgDataIcon, mapX - 4 + tileX * 4 - tileY * 4, mapY + tileX * 2 + tileY * 2 - height - 1, TYPE_SAVE_MENU, 32, TYPE_TEST2, 9);
										}
										else if (GameForm.KentikuMode[(int)GameForm.BillKentiku[(int)GameForm.MapData[tileX][tileY]]] == 1)
										{
											graphics.DrawImage(GameForm.imgDataIcon, mapX - 4 + tileX * 4 - tileY * 4, mapY + tileX * 2 + tileY * 2 - height - 1, 67, 32, TYPE_TEST2, 9);
										}
										else if (GameForm.KentikuMode[(int)GameForm.BillKentiku[(int)GameForm.MapData[tileX][tileY]]] == 3)
										{
											graphics.DrawImage(GameForm.imgDataIcon, mapX - 4 + tileX * 4 - tileY * 4, mapY + tileX * 2 + tileY * 2 - height - 1, 45, 32, TYPE_TEST2, 9);
										}
										else
										{
											graphics.DrawImage(GameForm.imgDataIcon, mapX - 4 + tileX * 4 - tileY * 4, mapY + tileX * 2 + tileY * 2 - height - 1, 56, 32, TYPE_TEST2, 9);
										}
									}
								}
							}
							GameForm.RefreshMode = 1;
						}
						// The bottom band is 20 stripes of 2 px forming a 40-px gradient, topped
						// by a 1-px line and three nested panels inset by the side width.
						for (int row = 0; row < 20; row++)
						{
							int[] topColor = new int[3] { 170, 226, 240 };
							int[] bottomColor = new int[3] { 244, 253, 255 };
							g.SetColor(topColor[0] + (topColor[1] - topColor[0]) * row / 20, topColor[1] + (bottomColor[1] - topColor[1]) * row / 20, topColor[2] + (bottomColor[2] - topColor[2]) * row / 20);
							g.FillRect(0f, view_.GetGameHeight() - 40 + row * 2, gameWidth, 2f);
						}
						g.SetColor(204, 238, 246);
						g.FillRect(0f, view_.GetGameHeight() - 40, gameWidth, 1f);
						g.SetColor(159, 231, 230);
						g.FillRect(38f, view_.GetGameHeight() - 38, gameWidth - sideWidth * 2, 35f);
						g.SetColor(207, 240, 218);
						g.FillRect(sideWidth + 1, view_.GetGameHeight() - 37, gameWidth - sideWidth * 2 - 2, 33f);
						g.SetColor(238, 252, 189);
						g.FillRect(sideWidth + 2, view_.GetGameHeight() - 36, gameWidth - sideWidth * 2 - 4, 31f);
						for (int legend = 0; legend < 6; legend++)
						{
							g.SetColor(0, 0, 0);
							// Six legend swatches are laid out three per row at
							// `(47+52*column)*scaleX` past the side margin, shifted 4 px left when
							// `Jp()` is false. Each is a black 9x9 square with a 7x7 color inset.
							g.FillRect((float)(47 + 52 * (legend % 3)) * scaleX + (float)sideWidth + (float)(Jp() ? 0 : (-4)), view_.GetGameHeight() - 240 + 180 + 27 + TITLE_HEIGHT * (legend / 3), 9f, 9f);
							if (legend == 0)
							{
								g.SetColor(191, 191, 191);
							}
							if (legend == 1)
							{
								g.SetColor(255, 255, 0);
							}
							if (legend == 2)
							{
								g.SetColor(255, 0, 255);
							}
							if (legend == 3)
							{
								g.SetColor(36, 219, 0);
							}
							if (legend == 4)
							{
								g.SetColor(108, 175, 255);
							}
							if (legend == 5)
							{
								g.SetColor(240, 98, 20);
							}
							g.FillRect((float)(47 + 52 * (legend % 3) + 1) * scaleX + (float)sideWidth + (float)(Jp() ? 0 : (-4)), view_.GetGameHeight() - 240 + 180 + 27 + TITLE_HEIGHT * (legend / 3) + 1, 7f, 7f);
						}
						// The title is drawn twice, first 1 px lower in brown as a shadow and then
						// in near-white.
						string title = LT(GameForm.MapName[GameForm.TownIndex]) + " " + LT("全体マップ");
						g.SetColor(157, 128, 95);
						g.DrawString(title, gameWidth / 2, mapY - 24 + 1, 2);
						g.SetColor(240, 240, 240);
						g.DrawString(title, gameWidth / 2, mapY - 24, 2);
						g.SetColor(5, 103, 255);
						g.DrawString(LF("11,,+1"), "道路", 60f * scaleX + (float)sideWidth + (float)(Jp() ? 0 : (-5)), view_.GetGameHeight() - 7 - TITLE_HEIGHT - TYPE_SAVE_MENU);
						g.DrawString(LF("11,,+1"), "森林", 60f * scaleX + (float)sideWidth + (float)(Jp() ? 0 : (-5)), view_.GetGameHeight() - 7 - TYPE_SAVE_MENU);
						g.DrawString(LF("11,,+1"), "住宅 ", 112f * scaleX + (float)sideWidth + (float)(Jp() ? 0 : (-5)), view_.GetGameHeight() - 7 - TITLE_HEIGHT - TYPE_SAVE_MENU);
						g.DrawString(LF("11,,+1"), "湖 ", 112f * scaleX + (float)sideWidth + (float)(Jp() ? 0 : (-5)), view_.GetGameHeight() - 7 - TYPE_SAVE_MENU);
						g.DrawString(LF("11,,+1"), "ｵﾌｨｽ", 164f * scaleX + (float)sideWidth + (float)(Jp() ? 0 : (-5)), view_.GetGameHeight() - 7 - TITLE_HEIGHT - TYPE_SAVE_MENU);
						g.DrawString(LF("11,,+1"), "会社", 164f * scaleX + (float)sideWidth + (float)(Jp() ? 0 : (-5)), view_.GetGameHeight() - 7 - TYPE_SAVE_MENU);
						g.SetColor(113, 124, 255);
						if (touchBuildDrag_)
						{
							g.SetColor(255, 124, 113);
						}
						// The camera frame is the screen scaled by `100/scale_` and then by 1/7,
						// the map's scale: a 240-px-wide view at `scale_` 100 is 34 px. It turns
						// reddish while `touchBuildDrag_` is set.
						g.DrawRect(mapX + GameForm.CameraX / 7, mapY + GameForm.CameraY / 7, view_.GetGameWidth() * 100 / GameForm.scale_ / 7, view_.GetGameHeight() * 100 / GameForm.scale_ / 7);
						// The pointer mark is two zero-thickness rectangles, a 4-px vertical and a
						// 4-px horizontal line crossing at the pointer.
						g.DrawRect(mapX + GameForm.PointerX / 7, mapY + GameForm.PointerY / 7 - 2, 0f, 4f);
						g.DrawRect(mapX + GameForm.PointerX / 7 - 2, mapY + GameForm.PointerY / 7, 4f, 0f);
						// Two walking figures sit at the legend's ends; `WalkAnime` picks their
						// frame from `KeyAnimeT/6 % 4`.
						GameForm.DrawHuman(g, (int)(9f * scaleX + (float)sideWidth), view_.GetGameHeight() - 34, 0, 0, 3 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);
						GameForm.DrawHuman(g, (int)(216f * scaleX + (float)sideWidth), view_.GetGameHeight() - 34, 30, 22, 6 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);
						g.SetOrigin(originX, originY);
					}
					// Every type-9 frame runs these eight further passes in this order after the
					// panels above, whatever `ModeForm` is.
					_draw2(g);
					_draw3(g);
					_draw4(g);
					_draw5(g);
					_draw6(g);
					_draw7(g);
					_draw8(g);
					_draw9(g);
				}
			}
		}
	}
}
