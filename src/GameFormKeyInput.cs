/*
 * Turns one frame of key and touch input into pointer, camera and city-editing actions for
 * GameForm, and does anything only while MainMode is 1 and ModeMenu and ModeForm are both 0.
 * RunKey first picks a step size from how long movement has lasted, then moves PointerX/PointerY
 * from held keys or from a touch drag near the screen edge; with no movement it plays out decaying
 * touch momentum instead and returns early. Otherwise it clamps the camera to the map and handles
 * at most one of three pulse keys, each of which clears KeyPress and returns. The third key
 * dispatches on PointerMode to inspect residents and buildings, lay or remove lines of cells, edit
 * terrain, place buildings or move a building to a new cell. Every map edit that can change land
 * value first takes a MapNedan snapshot of nearby buildings into BillZenkaiKokudaka, then calls
 * CallFuki with each building's signed price change.
 */
namespace form
{
	using System;
	using bririlin.common.cfg;
	using bririlin.unity.util;
	using JMath = java.lang.JMath;

	public partial class GameForm : MyFormBase
	{
		// 移動
		public void RunKey()
		{
			// i is a shared loop counter reused by every while loop below. shortage is set to 1
			// when a per-cell charge in a line build cannot be afforded, and it picks the closing
			// message.
			int    i, shortage;
			string thanks;

			// speed is the step for straight moves and speedD the horizontal step for diagonal
			// ones. Both are overwritten inside the mode check, so the value 1 is never used for
			// movement.
			int speed = 1;
			int speedD = 1;

			if (MainMode == 1 && ModeMenu == 0 && ModeForm == 0)
			{
				// KeyCameraTime counts consecutive frames with movement and is reset to 0 on an
				// idle frame, so holding a direction speeds up in three tiers (straight/diagonal):
				// counts 0 to 3 give 3/4, 4 to 20 give 6/8, and 21 on give 12/10.
				if (KeyCameraTime <= 3)
				{
					speed = 3;
					speedD = 4;
				}
				else if (KeyCameraTime <= 20)
				{
					speed = 6;
					speedD = 8;
				}
				else
				{
					speed = 12;
					speedD = 10;
				}
				// In debug builds the first pulse key toggles a debug form: the current ModeForm
				// is kept in DebugBackForm before switching to 99, and it is restored when
				// ModeForm is already 99.
				if (Config.DEBUG_CMD)
				{
					if (canvas_.CheckKeyPulse(1))
					{
						if (ModeForm == 99)
						{
							ModeForm = DebugBackForm;
						}
						else
						{
							DebugBackForm = ModeForm;
							ModeForm = 99;
						}
					}
				}
				// Held state, not pulse, of the four direction keys, read by bitmask, so a key
				// counts on every frame it stays down.
				bool keyUp = canvas_.CheckKeyState(131072);

				bool keyDown = canvas_.CheckKeyState(524288);

				bool keyLeft = canvas_.CheckKeyState(65536);

				bool keyRight = canvas_.CheckKeyState(262144);

				bool edgeScroll = false;

				// Touch edge scrolling is tried only when no direction key is held, PointerMode is
				// 1 or 3 and a building drag is in progress; a touch in a border band then acts as
				// the matching direction key.
				if (!keyUp && !keyRight && !keyDown && !keyLeft)
				{
					if (PointerMode == 1 || PointerMode == 3)
					{
						if (view_.CheckFirstTouch(17))
						{
							if (touchBuildDrag_)
							{
								int touchX = (int)view_.lastTouchX;
								int touchY = (int)view_.lastTouchY;
								int viewW = VIEW_W;
								int viewH = VIEW_H - 22;

								// The bands are 47 px at the top and 24 px at the left and right.
								// The bottom test subtracts 22 twice plus 24, so with VIEW_H 480 a
								// touch below y 412 scrolls down. A corner touch sets two flags
								// and gives a diagonal move.
								if (touchY < 47)
								{
									keyUp = true;
								}
								if (touchX > viewW - 24)
								{
									keyRight = true;
								}
								if (touchY > viewH - 22 - 24)
								{
									keyDown = true;
								}
								if (touchX < 24)
								{
									keyLeft = true;
								}
								// edgeScroll is just the OR of the four flags; it makes the moves
								// below shift the camera along with the pointer.
								edgeScroll = (keyUp || keyRight || keyDown) ? true : keyLeft;
							}
						}
					}
				}

				// Branch order settles conflicts: diagonals are tested before single directions,
				// and up before down. So up+down with no side key moves up, and up+right+down
				// takes the up-right diagonal. keyflag records that some move happened.
				int keyflag = 0;
				if (keyRight && keyUp != false)
				{
					// With edgeScroll the camera moves by the same delta as the pointer, so the
					// pointer keeps its screen position; with keys, SetCursorCamera runs instead
					// and CameraControl runs after the move.
					if (edgeScroll)
					{
						CameraX = CameraX + speedD;
						CameraY = CameraY - (speedD / 2);
					}
					else
					{
						SetCursorCamera();
					}
					// Diagonals move 2:1 to match the 30-by-15 tile steps used in the bounds math:
					// speedD 8 moves 8 across and 4 vertically, and speedD 10 gives 10 and 5
					// (integer division).
					PointerX = PointerX + speedD;
					PointerY = PointerY - (speedD / 2);
					keyflag = 1;
				}
				else if (keyRight && keyDown != false)
				{
					if (edgeScroll)
					{
						CameraX = CameraX + speedD;
						CameraY = CameraY + (speedD / 2);
					}
					else
					{
						SetCursorCamera();
					}
					PointerX = PointerX + speedD;
					PointerY = PointerY + (speedD / 2);
					keyflag = 1;
				}
				else if (keyLeft && keyDown != false)
				{
					if (edgeScroll)
					{
						CameraX = CameraX - speedD;
						CameraY = CameraY + (speedD / 2);
					}
					else
					{
						SetCursorCamera();
					}
					PointerX = PointerX - speedD;
					PointerY = PointerY + (speedD / 2);
					keyflag = 1;
				}
				else if (keyLeft && keyUp != false)
				{
					if (edgeScroll)
					{
						CameraX = CameraX - speedD;
						CameraY = CameraY - (speedD / 2);
					}
					else
					{
						SetCursorCamera();
					}
					PointerX = PointerX - speedD;
					PointerY = PointerY - (speedD / 2);
					keyflag = 1;
				}
				else if (keyUp)
				{
					// Straight moves use speed, so after 20 frames a straight step is 12 while a
					// diagonal step is 10 across and 5 vertically.
					if (edgeScroll)
					{
						CameraY = CameraY - speed;
					}
					else
					{
						SetCursorCamera();
					}
					PointerY = PointerY - speed;
					keyflag = 1;
				}
				else if (keyDown)
				{
					if (edgeScroll)
					{
						CameraY = CameraY + speed;
					}
					else
					{
						SetCursorCamera();
					}
					PointerY = PointerY + speed;
					keyflag = 1;
				}
				else if (keyRight)
				{
					if (edgeScroll)
					{
						CameraX = CameraX + speed;
					}
					else
					{
						SetCursorCamera();
					}
					PointerX = PointerX + speed;
					keyflag = 1;
				}
				else if (keyLeft)
				{
					if (edgeScroll)
					{
						CameraX = CameraX - speed;
					}
					else
					{
						SetCursorCamera();
					}
					PointerX = PointerX - speed;
					keyflag = 1;
				}
				else
				{
					// No direction this frame: both counters restart, so the next move begins in
					// the slowest tier.
					KeyPointerPower = 0;
					KeyCameraTime = 0;
				}

				// Any movement while PointerMode is 2 drops back to mode 0 and clears MessageTime,
				// which ends the mode 2 set up for object type 7 below.
				if (PointerMode == 2 && keyflag == 1)
				{
					MessageTime = 0;
					PointerMode = 0;
				}

				// A key or edge move cancels touch momentum by zeroing touchCameraSpeed_, so a
				// fling cannot carry on under a held key. CameraControl is skipped for edge scroll
				// because the camera was already moved directly.
				if (keyflag == 1)
				{
					KeyPointerPower = KeyPointerPower + 1;
					KeyCameraTime = KeyCameraTime + 1;
					PointerTime = PINCH_SACLE_PADDING;
					if (!edgeScroll)
					{
						CameraControl();
					}
					touchCameraSpeed_.Set(0, 0, 0);
				}
				else if (touchCameraSpeed_.GetX() != 0 || touchCameraSpeed_.GetZ() != 0)
				{
					// The current speed is added to the touchCameraDecimal_ accumulator, then
					// divided by 1.75 and cut to 0 below 0.5 on X and Z. A start of 10 on X adds
					// 10, 5.71, 3.27, 1.87, 1.07 and 0.61 over six frames (about 22.5 in all) and
					// is zeroed on the sixth division.
					touchCameraDecimal_.Add(touchCameraSpeed_);

					touchCameraSpeed_.Set
					(
						touchCameraSpeed_.GetX() / 1.75f,
						touchCameraSpeed_.GetY() / 1.75f,
						touchCameraSpeed_.GetZ() / 1.75f);

					// Only X and Z are tested for the cutoff, matching the condition that enters
					// this branch; Y is divided but not used for the pointer.
					if (JMath.Abs(touchCameraSpeed_.GetX()) < 0.5f)
					{
						touchCameraSpeed_.SetX(0);
					}
					if (JMath.Abs(touchCameraSpeed_.GetZ()) < 0.5f)
					{
						touchCameraSpeed_.SetZ(0);
					}

					// The accumulator's X feeds PointerX and its Z feeds PointerY; only the
					// truncated integer part is applied.
					PointerX = PointerX + (int)touchCameraDecimal_.GetX();

					PointerY = PointerY + (int)touchCameraDecimal_.GetZ();

					// Pointer bounds come from the map size: x runs from -((MapMaxY-2)*30-30) to
					// (MapMaxX-2)*30+28, and y from 0 to 30*(MapMaxX+MapMaxY-2)/2-3. For a 64 by
					// 64 map that is x in -1830..1888 and y in 0..1887.
					if (PointerX < -((MapMaxY - 2) * 30 - 30))
					{
						PointerX = -((MapMaxY - 2) * 30 - 30);
					}
					if (PointerX > (MapMaxX - 2) * 30 + 30 - 2)
					{
						PointerX = (MapMaxX - 2) * 30 + 30 - 2;
					}

					if (PointerY > 30 * (MapMaxX - 1 + MapMaxY - 1) / 2 - 3)
					{
						PointerY = 30 * (MapMaxX - 1 + MapMaxY - 1) / 2 - 3;
					}
					if (PointerY < 0)
					{
						PointerY = 0;
					}
					CameraControl();
					// Subtracting the truncated integer part leaves only the fraction, so slow
					// drift still adds up: 5.7 applies 5 and keeps 0.7. (int) truncates toward
					// zero, so -5.7 applies -5 and keeps -0.7.
					touchCameraDecimal_.Add((int)(-touchCameraDecimal_.GetX()), 0, (int)(-touchCameraDecimal_.GetZ()));
					// Momentum frames return here, so the camera clamp and the pulse keys below
					// are not handled until the glide stops.
					return ;
				}

				errorFunc_ = 20300;

				// Camera clamps are the pointer bounds shifted by half of GameWidth and
				// GameHeight, so CameraX + GameWidth/2 stays within the pointer's x range. This is
				// reached on key, edge-scroll and idle frames.
				if (CameraX < -((MapMaxY - 2) * 30 - 30) - GameWidth / 2)
				{
					CameraX = -((MapMaxY - 2) * 30 - 30) - GameWidth / 2;
				}

				if (CameraX > (MapMaxX - 2) * 30 + 30 - 2 - GameWidth / 2)
				{
					CameraX = (MapMaxX - 2) * 30 + 30 - 2 - GameWidth / 2;
				}
				if (CameraY > 30 * (MapMaxX - 1 + MapMaxY - 1) / 2 - 3 - GameHeight / 2)
				{
					CameraY = 30 * (MapMaxX - 1 + MapMaxY - 1) / 2 - 3 - GameHeight / 2;
				}

				if (CameraY < 0 - GameHeight / 2)
				{
					CameraY = 0 - GameHeight / 2;
				}

				// Pulse keys are checked in a fixed order and each one handled ends the call, so
				// only one acts per frame. This one saves in PointerMode 0 and rotates the held
				// building in mode 1.
				if (canvas_.CheckKeyPulse(2097152))
				{
					if (PointerMode == 0)
					{
						// If GamePlaySave throws, the form switch is skipped and the error is
						// logged only when Config.PRINT is set. ModeFormBack keeps the form to
						// return to after form 15.
						try
						{
							GamePlaySave(0);
							Log.Info("セーブ完了", (Exception)null);

							ModeFormBack = ModeForm;
							ModeForm = 15;
							ModeCaption = 51;
						}
						catch (Exception e)
						{
							if (Config.PRINT)
							{
								Log.Info(e);
							}
						}
					}
					else if (PointerMode == 1 && KentikuHanten >= 0)
					{
						// KentikuKatati values 1 and 2 are the two-cell footprints (the land-price
						// code adds x+1 or y-1 for them) and cannot rotate. Other values toggle
						// KentikuHanten from 0 to 1 and back; a negative KentikuHanten turns
						// rotation off entirely.
						if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 1 || KentikuKatati[KentikuPointIndex[PointerIndex]] == 2)
						{
							AddMessage(1, -1, "この建物は回転できません");
						}
						else
						{
							SoundPlay(1, 8);
							KentikuHanten = KentikuHanten + 1;
							KeyAnimeT = 0;
							if (KentikuHanten > 1)
							{
								KentikuHanten = 0;
							}
						}
					}
					KeyPress = 0;
					return ;
				}
				else if (canvas_.CheckKeyPulse(4194304))
				{
					// The second pulse key backs out one level. In mode 0 it opens the menu, which
					// also stops this method on later frames because ModeMenu is then no longer 0.
					if (PointerMode == 0)
					{
						MenuTime[0] = 0;
						ModeMenu = 1;
					}
					else if (PointerMode == 1)
					{
						// In line-building mode 10 with an anchor already set, only the anchor is
						// dropped (KentikuStep back to 0) and placement mode stays; otherwise
						// placement mode is left.
						if (KentikuMode[KentikuPointIndex[PointerIndex]] == 10 && KentikuStep == 1)
						{
							KentikuStep = 0;
						}
						else
						{
							PointerMode = 0;
						}
					}
					else if (PointerMode == 2)
					{
						PointerMode = 0;
					}
					else if (PointerMode == 3)
					{
						// Leaving mode 3 adds one to ItemHave[ItemIndex].
						ItemHave[ItemIndex] = ItemHave[ItemIndex] + 1;
						PointerMode = 0;
					}
					else if (PointerMode == 4)
					{
					}
					KeyPress = 0;
					return ;
				}
				else if (canvas_.CheckKeyPulse(1048576))
				{
					// The third pulse key acts on the selection; in mode 0 a pointed object takes
					// priority over a pointed building.
					if (PointerMode == 0)
					{
						if (PointerObjec >= 0)
						{
							if (ObjecSyurui[PointerObjec] == 0)
							{
								// Resets the form's scroll and timing state before opening form 6
								// for this resident.
								HumanIndex = ObjecHuman[PointerObjec];
								KeyAnimeT = 0;
								StatusX = 0;
								StatusY = 0;
								FormTime = 0;
								FormTime2 = 0;
								FormY = 0;
								PointerTime = 0;
								ModeForm = 6;
								// apdat_.save_.ints[6] is a once-only flag kept in save data, so
								// the resident-form help conversation appears only the first time.
								if (apdat_.save_.ints[6] == 0)
								{
									apdat_.save_.ints[6] = 1;
									AddKaiwa(LT("住民の情報を表示します。|スクロールバーを上下させれば|より詳しい情報も見れます。/また、左ソフトキーの「追跡」を押して追跡することもできます。"), ModeForm);
								}
							}
							else if (ObjecSyurui[PointerObjec] == 7)
							{
								// Object type 7 starts mode 2. HosokuS* hold the pointer start and
								// HosokuG* the object's center, X + WX/2 and Y + WY/2 raised by
								// ObjecTakasa. Object types other than 0 and 7 do nothing.
								HosokuTime = 1;
								HosokuSX = PointerX;
								HosokuSY = PointerY;
								HosokuGX = ObjecX[PointerObjec] + (ObjecWX[PointerObjec] / 2);
								HosokuGY = ObjecY[PointerObjec] + (ObjecWY[PointerObjec] / 2) - ObjecTakasa[PointerObjec];
								PointerObjec = PointerObjec;
								PointerMode = 2;
								PointerTime = 0;
								ModeForm = 0;
								AddMessage(0, -1, "美しい野鳥を追跡開始");
							}
						}
						else if (PointerBill >= 0)
						{
							// A disabled building is deselected. KentikuMode 1 buildings open the
							// resident form for BillHuman; all others open form 10.
							if (BillEnabled[PointerBill] == 0)
							{
								PointerBill = -1;
							}
							else if (KentikuMode[BillKentiku[PointerBill]] == 1)
							{
								HumanIndex = BillHuman[PointerBill];
								StatusX = 0;
								StatusY = 0;
								FormTime = 0;
								FormTime2 = 0;
								FormY = 0;
								PointerTime = 0;
								ModeForm = 6;
							}
							else
							{
								FormY = 0;
								StatusY = 0;
								PointerTime = 0;
								ModeForm = 10;
								KeyNext107 = 1;
							}
						}
					}
					else if (PointerMode == 1)
					{
						// Edits need the cell to be at least two cells from every map edge; the
						// neighbor scans below apply the same margin to each looked-up cell.
						if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2)
						{
							// KentikuMode 10 builds a straight line in two presses. The first
							// anchors KentikuX/KentikuY on a cell whose MapTakasa % 20 is at most
							// 4. The second lays cells from the anchor to KentikuX2 or KentikuY2,
							// which this method reads but never sets.
							if (KentikuMode[KentikuPointIndex[PointerIndex]] == 10)
							{
								if (KentikuStep == 0)
								{
									if (MapTakasa[PointX][PointY] % 20 <= 4)
									{
										KentikuX = PointX;
										KentikuY = PointY;
										KentikuStep = KentikuStep + 1;
										SoundPlay(1, 7);
									}
								}
								else
								{
									// nearBills is indexed by building index and sized to
									// BillEnabled, one flag per building.
									int[] nearBills = new int[BillEnabled.Length];
									// Direction is chosen by where the pointer lies relative to
									// the anchor's screen center (X*30 - Y*30 + 30, X*15 + Y*15 +
									// 15). Right and above walks Y down, right and below walks X
									// up, left and below walks Y up, and left and above walks X
									// down. Anchor (10,10) has center (30,315), so a pointer at
									// (100,200) walks Y from 10 down to KentikuY2. Ties match the
									// first case listed.
									if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
									{
										i = 0;
										// The loop is inclusive, so KentikuY 10 and KentikuY2 7
										// visit 4 cells. If the end lies on the other side of the
										// anchor, the difference is negative and no cell is
										// visited.
										while (i <= KentikuY - KentikuY2)
										{
											// Each line cell's 49-entry AroundX/AroundY
											// neighborhood is scanned. MapIndex 3 cells hold a
											// building index in MapData, and that index is flagged
											// in nearBills; duplicates just set 1 again.
											for (int k = 0; k < 49; k++)
											{
												if (KentikuX + AroundX[k] >= 2 && KentikuY - i + AroundY[k] >= 2 && KentikuX + AroundX[k] < MapMaxX - 2 && KentikuY - i + AroundY[k] < MapMaxY - 2 && MapIndex[KentikuX + AroundX[k]][KentikuY - i + AroundY[k]] == 3)
												{
													nearBills[MapData[KentikuX + AroundX[k]][KentikuY - i + AroundY[k]]] = 1;
												}
											}
											i = i + 1;
										}
									}
									else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
									{
										i = 0;
										while (i <= KentikuX2 - KentikuX)
										{
											for (int k = 0; k < 49; k++)
											{
												if (KentikuX + i + AroundX[k] >= 2 && KentikuY + AroundY[k] >= 2 && KentikuX + i + AroundX[k] < MapMaxX - 2 && KentikuY + AroundY[k] < MapMaxY - 2 && MapIndex[KentikuX + i + AroundX[k]][KentikuY + AroundY[k]] == 3)
												{
													nearBills[MapData[KentikuX + i + AroundX[k]][KentikuY + AroundY[k]]] = 1;
												}
											}
											i = i + 1;
										}
									}
									else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
									{
										i = 0;
										while (i <= KentikuY2 - KentikuY)
										{
											for (int k = 0; k < 49; k++)
											{
												if (KentikuX + AroundX[k] >= 2 && KentikuY + i + AroundY[k] >= 2 && KentikuX + AroundX[k] < MapMaxX - 2 && KentikuY + i + AroundY[k] < MapMaxY - 2 && MapIndex[KentikuX + AroundX[k]][KentikuY + i + AroundY[k]] == 3)
												{
													nearBills[MapData[KentikuX + AroundX[k]][KentikuY + i + AroundY[k]]] = 1;
												}
											}
											i = i + 1;
										}
									}
									else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
									{
										i = 0;
										while (i <= KentikuX - KentikuX2)
										{
											for (int k = 0; k < 49; k++)
											{
												if (KentikuX - i + AroundX[k] >= 2 && KentikuY + AroundY[k] >= 2 && KentikuX - i + AroundX[k] < MapMaxX - 2 && KentikuY + AroundY[k] < MapMaxY - 2 && MapIndex[KentikuX - i + AroundX[k]][KentikuY + AroundY[k]] == 3)
												{
													nearBills[MapData[KentikuX - i + AroundX[k]][KentikuY + AroundY[k]]] = 1;
												}
											}
											i = i + 1;
										}
									}
									// Snapshot: a fresh BillZenkaiKokudaka gets MapNedan at each
									// flagged building's position, narrowed to short. Entries for
									// KentikuMode 5 buildings and unflagged ones stay 0.
									BillZenkaiKokudaka = new short[BillEnabled.Length];
									i = 0;
									while (i < BillMax)
									{
										if (BillEnabled[i] > 0 && nearBills[i] == 1)
										{
											int bill = i;
											if (KentikuMode[BillKentiku[bill]] != 5)
											{
												int price = MapNedan((int)BillPointX[i], (int)BillPointY[i]);
												BillZenkaiKokudaka[bill] = (short)price;
											}
										}
										i = i + 1;
									}
									// Charging pass: each cell costs KentikuHiyou and is charged
									// through Calcu only if Shikin covers it and SimMyRoad returns
									// 1 for argument 2 and then for 0. The second call is skipped
									// when the first fails. An unaffordable cell sets shortage,
									// but the loop goes on and later cells are still tried.
									shortage = 0;
									if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
									{
										i = 0;
										while (i <= KentikuY - KentikuY2)
										{
											if (Shikin >= KentikuHiyou[KentikuPointIndex[PointerIndex]])
											{
												if (SimMyRoad(KentikuX, KentikuY - i, PointerIndex - 0x78, 2) == 1 && SimMyRoad(KentikuX, KentikuY - i, PointerIndex - 0x78, 0) == 1)
												{
													Calcu(-KentikuHiyou[KentikuPointIndex[PointerIndex]], 5);
												}
											}
											else
											{
												shortage = 1;
											}
											i = i + 1;
										}
										i = 0;
										while (i <= KentikuY - KentikuY2)
										{
											// A second pass calls SimFence on every cell of the
											// line, paid or not, after all the SimMyRoad calls are
											// done.
											SimFence(KentikuX, KentikuY - i, PointerIndex - 0x78, 0);
											i = i + 1;
										}
									}
									else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
									{
										i = 0;
										while (i <= KentikuX2 - KentikuX)
										{
											if (Shikin >= KentikuHiyou[KentikuPointIndex[PointerIndex]])
											{
												if (SimMyRoad(KentikuX + i, KentikuY, PointerIndex - 0x78, 2) == 1 && SimMyRoad(KentikuX + i, KentikuY, PointerIndex - 0x78, 0) == 1)
												{
													Calcu(-KentikuHiyou[KentikuPointIndex[PointerIndex]], 5);
												}
											}
											else
											{
												shortage = 1;
											}
											i = i + 1;
										}
										i = 0;
										while (i <= KentikuX2 - KentikuX)
										{
											SimFence(KentikuX + i, KentikuY, PointerIndex - 0x78, 0);
											i = i + 1;
										}
									}
									else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
									{
										i = 0;
										while (i <= KentikuY2 - KentikuY)
										{
											if (Shikin >= KentikuHiyou[KentikuPointIndex[PointerIndex]])
											{
												if (SimMyRoad(KentikuX, KentikuY + i, PointerIndex - 0x78, 2) == 1 && SimMyRoad(KentikuX, KentikuY + i, PointerIndex - 0x78, 0) == 1)
												{
													Calcu(-KentikuHiyou[KentikuPointIndex[PointerIndex]], 5);
												}
											}
											else
											{
												shortage = 1;
											}
											i = i + 1;
										}
										i = 0;
										while (i <= KentikuY2 - KentikuY)
										{
											SimFence(KentikuX, KentikuY + i, PointerIndex - 0x78, 0);
											i = i + 1;
										}
									}
									else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
									{
										i = 0;
										while (i <= KentikuX - KentikuX2)
										{
											if (Shikin >= KentikuHiyou[KentikuPointIndex[PointerIndex]])
											{
												if (SimMyRoad(KentikuX - i, KentikuY, PointerIndex - 0x78, 2) == 1 && SimMyRoad(KentikuX - i, KentikuY, PointerIndex - 0x78, 0) == 1)
												{
													Calcu(-KentikuHiyou[KentikuPointIndex[PointerIndex]], 5);
												}
											}
											else
											{
												shortage = 1;
											}
											i = i + 1;
										}
										i = 0;
										while (i <= KentikuX - KentikuX2)
										{
											SimFence(KentikuX - i, KentikuY, PointerIndex - 0x78, 0);
											i = i + 1;
										}
									}
									if (shortage == 1)
									{
										AddMessage(1, -1, "資金が足りません");
									}
									else
									{
										SoundPlay(1, 6);
									}
									// The anchor is cleared so the next press starts a new line.
									KentikuStep = 0;

									// After the edit, each building whose MapNedan changed gets
									// CallFuki with the signed change. A snapshot of 120 and a new
									// price of 135 passes 15; 135 to 120 passes -15; equal prices
									// pass nothing.
									i = 0;
									while (i < BillMax)
									{
										if (BillEnabled[i] > 0 && nearBills[i] == 1)
										{
											int bill = i;
											if (KentikuMode[BillKentiku[bill]] != 5)
											{
												int price = MapNedan((int)BillPointX[i], (int)BillPointY[i]);
												if (price > BillZenkaiKokudaka[bill])
												{
													CallFuki(3, 0, price - BillZenkaiKokudaka[bill], 36, BillObjec[bill]);

												}
												else if (price < BillZenkaiKokudaka[bill])
												{
													CallFuki(3, 0, price - BillZenkaiKokudaka[bill], 36, BillObjec[bill]);
												}
											}
										}
										i = i + 1;
									}
								}
							}
							else if (PointerIndex == 2)
							{
								// PointerIndex 2 removes. A first press on a MapIndex 1 cell whose
								// MapData is below 20 or at least PINCH_SACLE_PADDING, with
								// MapTakasa % 20 of 4 or less, sets an anchor. Any other cell, or
								// a press with an anchor already set, is handled as removal. A
								// qualifying cell that is too high does neither.
								int invalid = 0;

								if (KentikuStep == 0)
								{
									if (MapIndex[PointX][PointY] == 1)
									{
										if ((MapData[PointX][PointY] < 20 || MapData[PointX][PointY] >= PINCH_SACLE_PADDING))
										{
											if (MapTakasa[PointX][PointY] % 20 <= 4)
											{
												KentikuX = PointX;
												KentikuY = PointY;
												KentikuStep = KentikuStep + 1;
												SoundPlay(1, 7);
											}
										}
										else
										{
											invalid = 1;
										}
									}
									else
									{
										invalid = 1;
									}
								}
								else
								{
									invalid = 1;
								}
								if (invalid == 1)
								{
									shortage = 0;
									if (KentikuStep == 1)
									{
										// Line removal reuses the quadrant rule and the neighbor
										// snapshot of the build path.
										int roadData = 0;
										int cost = 0;
										int[] nearBills = new int[BillEnabled.Length];
										if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
										{
											i = 0;
											while (i <= KentikuY - KentikuY2)
											{
												for (int k = 0; k < 49; k++)
												{
													if (KentikuX + AroundX[k] >= 2 && KentikuY - i + AroundY[k] >= 2 && KentikuX + AroundX[k] < MapMaxX - 2 && KentikuY - i + AroundY[k] < MapMaxY - 2 && MapIndex[KentikuX + AroundX[k]][KentikuY - i + AroundY[k]] == 3)
													{
														nearBills[MapData[KentikuX + AroundX[k]][KentikuY - i + AroundY[k]]] = 1;
													}
												}
												i = i + 1;
											}
										}
										else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
										{
											i = 0;
											while (i <= KentikuX2 - KentikuX)
											{
												for (int k = 0; k < 49; k++)
												{
													if (KentikuX + i + AroundX[k] >= 2 && KentikuY + AroundY[k] >= 2 && KentikuX + i + AroundX[k] < MapMaxX - 2 && KentikuY + AroundY[k] < MapMaxY - 2 && MapIndex[KentikuX + i + AroundX[k]][KentikuY + AroundY[k]] == 3)
													{
														nearBills[MapData[KentikuX + i + AroundX[k]][KentikuY + AroundY[k]]] = 1;
													}
												}
												i = i + 1;
											}
										}
										else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
										{
											i = 0;
											while (i <= KentikuY2 - KentikuY)
											{
												for (int k = 0; k < 49; k++)
												{
													if (KentikuX + AroundX[k] >= 2 && KentikuY + i + AroundY[k] >= 2 && KentikuX + AroundX[k] < MapMaxX - 2 && KentikuY + i + AroundY[k] < MapMaxY - 2 && MapIndex[KentikuX + AroundX[k]][KentikuY + i + AroundY[k]] == 3)
													{
														nearBills[MapData[KentikuX + AroundX[k]][KentikuY + i + AroundY[k]]] = 1;
													}
												}
												i = i + 1;
											}
										}
										else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
										{
											i = 0;
											while (i <= KentikuX - KentikuX2)
											{
												for (int k = 0; k < 49; k++)
												{
													if (KentikuX - i + AroundX[k] >= 2 && KentikuY + AroundY[k] >= 2 && KentikuX - i + AroundX[k] < MapMaxX - 2 && KentikuY + AroundY[k] < MapMaxY - 2 && MapIndex[KentikuX - i + AroundX[k]][KentikuY + AroundY[k]] == 3)
													{
														nearBills[MapData[KentikuX - i + AroundX[k]][KentikuY + AroundY[k]]] = 1;
													}
												}
												i = i + 1;
											}
										}
										BillZenkaiKokudaka = new short[BillEnabled.Length];
										i = 0;
										while (i < BillMax)
										{
											if (BillEnabled[i] > 0 && nearBills[i] == 1)
											{
												int bill = i;
												if (KentikuMode[BillKentiku[bill]] != 5)
												{
													int price = MapNedan((int)BillPointX[i], (int)BillPointY[i]);
													BillZenkaiKokudaka[bill] = (short)price;
												}
											}
											i = i + 1;
										}
										shortage = 0;
										if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
										{
											// Only cells in the same MapData group as the anchor
											// (MapData / 20 equal, so 43 matches 47 but not 61)
											// for which SimMyRoad with arguments 0, 1 returns 2
											// are charged. HakaiCost is read before that call. No
											// funds check is made, and shortage stays 0.
											roadData = MapData[KentikuX][KentikuY];
											i = 0;
											while (i <= KentikuY - KentikuY2)
											{
												cost = HakaiCost(KentikuX, KentikuY - i);
												if (roadData / 20 == MapData[KentikuX][KentikuY - i] / 20 && SimMyRoad(KentikuX, KentikuY - i, 0, 1) == 2)
												{
													Calcu(-cost, 5);
												}
												i = i + 1;
											}
											i = 0;
											while (i <= KentikuY - KentikuY2)
											{
												SimFence(KentikuX, KentikuY - i, 0, 0);
												i = i + 1;
											}
										}
										else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
										{
											roadData = MapData[KentikuX][KentikuY];
											i = 0;
											while (i <= KentikuX2 - KentikuX)
											{
												cost = HakaiCost(KentikuX + i, KentikuY);
												if (roadData / 20 == MapData[KentikuX + i][KentikuY] / 20 && SimMyRoad(KentikuX + i, KentikuY, 0, 1) == 2)
												{
													Calcu(-cost, 5);
												}
												i = i + 1;
											}
											i = 0;
											while (i <= KentikuX2 - KentikuX)
											{
												SimFence(KentikuX + i, KentikuY, 0, 0);
												i = i + 1;
											}
										}
										else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
										{
											roadData = MapData[KentikuX][KentikuY];
											i = 0;
											while (i <= KentikuY2 - KentikuY)
											{
												cost = HakaiCost(KentikuX, KentikuY + i);
												if (roadData / 20 == MapData[KentikuX][KentikuY + i] / 20 && SimMyRoad(KentikuX, KentikuY + i, 0, 1) == 2)
												{
													Calcu(-cost, 5);
												}
												i = i + 1;
											}
											i = 0;
											while (i <= KentikuY2 - KentikuY)
											{
												SimFence(KentikuX, KentikuY + i, 0, 0);
												i = i + 1;
											}
										}
										else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
										{
											roadData = MapData[KentikuX][KentikuY];
											i = 0;
											while (i <= KentikuX - KentikuX2)
											{
												cost = HakaiCost(KentikuX - i, KentikuY);
												if (roadData / 20 == MapData[KentikuX - i][KentikuY] / 20 && SimMyRoad(KentikuX - i, KentikuY, 0, 1) == 2)
												{
													Calcu(-cost, 5);
												}
												i = i + 1;
											}
											i = 0;
											while (i <= KentikuX - KentikuX2)
											{
												SimFence(KentikuX - i, KentikuY, 0, 0);
												i = i + 1;
											}
										}
										// HelpTalk[9] makes the removal help conversation show
										// only once.
										SenmonMode = 1;
										if (HelpTalk[9] == 0)
										{
											HelpTalk[9] = 1;
											AddKaiwa("道を破壊します。/道は人が歩くのに必要で、破壊する場所によってはお店や働きに出かけられない危険もあります。/途切れてる場合は改めて敷きなおしましょう!!", ModeForm);
										}
										AddMessage(1, -1, "道を破壊しました");

										i = 0;
										while (i < BillMax)
										{
											if (BillEnabled[i] > 0 && nearBills[i] == 1)
											{
												int bill = i;
												if (KentikuMode[BillKentiku[bill]] != 5)
												{
													int price = MapNedan((int)BillPointX[i], (int)BillPointY[i]);
													if (price > BillZenkaiKokudaka[bill])
													{
														CallFuki(3, 0, price - BillZenkaiKokudaka[bill], 36, BillObjec[bill]);
													}
													else if (price < BillZenkaiKokudaka[bill])
													{
														CallFuki(3, 0, price - BillZenkaiKokudaka[bill], 36, BillObjec[bill]);
													}
												}
											}
											i = i + 1;
										}
									}
									else
									{
										// Single-cell removal charges HakaiCost up front with no
										// funds check, then acts by MapIndex. For 1 it does
										// nothing more; for 2 it calls SimMizu and SimFence with
										// argument 1; for 3 it demolishes the building; for any
										// other value it resets the cell to MapIndex 0 with
										// MapData 1.
										int cost = HakaiCost(PointX, PointY);
										Calcu(-cost, 5);
										PointerBill = -1;
										if (MapIndex[PointX][PointY] == 1)
										{
										}
										else if (MapIndex[PointX][PointY] == 2)
										{
											SimMizu(PointX, PointY, 1);
											SimFence(PointX, PointY, KentikuPointIndex[12], 1);
											SoundPlay(1, 6);
										}
										else if (MapIndex[PointX][PointY] == 3)
										{
											// The demolished building's index, KentikuKatati and
											// position are read into PointerBill and the Bomb
											// fields before SimKentiku is called with mode 1.
											// Neighbor prices around PointX/PointY are snapshotted
											// before that call and compared after it.
											PointerBill = MapData[PointX][PointY];

											BillZenkaiKokudaka = new short[BillEnabled.Length];
											for (int iloop = 0; iloop < 49; iloop++)
											{
												if (PointX + AroundX[iloop] >= 2 && PointY + AroundY[iloop] >= 2 && PointX + AroundX[iloop] < MapMaxX - 2 && PointY + AroundY[iloop] < MapMaxY - 2 && MapIndex[PointX + AroundX[iloop]][PointY + AroundY[iloop]] == 3)
												{
													int bill = MapData[PointX + AroundX[iloop]][PointY + AroundY[iloop]];
													if (KentikuMode[BillKentiku[bill]] != 5)
													{
														BillZenkaiKokudaka[bill] = (short)MapNedan(PointX + AroundX[iloop], PointY + AroundY[iloop]);
													}
												}
											}
											BombTime = 1;
											BombKatati = KentikuKatati[BillKentiku[PointerBill]];
											BombX = (int)BillPointX[PointerBill];
											BombY = (int)BillPointY[PointerBill];
											SimKentiku(0, PointX, PointY, 1, 0, 0);
											SoundPlay(1, 6);
											for (int iloop = 0; iloop < 49; iloop++)
											{
												if (PointX + AroundX[iloop] >= 2 && PointY + AroundY[iloop] >= 2 && PointX + AroundX[iloop] < MapMaxX - 2 && PointY + AroundY[iloop] < MapMaxY - 2 && MapIndex[PointX + AroundX[iloop]][PointY + AroundY[iloop]] == 3)
												{
													int bill = MapData[PointX + AroundX[iloop]][PointY + AroundY[iloop]];
													int price = MapNedan(PointX + AroundX[iloop], PointY + AroundY[iloop]);
													if (KentikuMode[BillKentiku[bill]] != 5)
													{
														if (price > BillZenkaiKokudaka[bill])
														{
															CallFuki(3, 0, price - BillZenkaiKokudaka[bill], 36, BillObjec[bill]);
														}
														else if (price < BillZenkaiKokudaka[bill])
														{
															CallFuki(3, 0, price - BillZenkaiKokudaka[bill], 36, BillObjec[bill]);
														}
													}
												}
											}
										}
										else
										{
											MapIndex[PointX][PointY] = 0;
											MapData[PointX][PointY] = 1;
										}
										SenmonMode = 1;
									}
									// shortage is never set to 1 in this branch, so this always
									// plays the sound (a MapIndex 2 clear plays it a second time)
									// and resets the anchor.
									if (shortage == 1)
									{
										AddMessage(1, -1, "資金が足りません");
									}
									else
									{
										SoundPlay(1, 6);
									}
									KentikuStep = 0;
								}
							}
							else if (PointerIndex == 12)
							{
								// PointerIndex 12 calls SimMizu and SimFence with a final 0, the
								// counterpart of the calls with 1 made when a MapIndex 2 cell is
								// cleared.
								SimMizu(PointX, PointY, 0);
								SimFence(PointX, PointY, KentikuPointIndex[12], 0);
								SoundPlay(1, 6);
							}
							else if (PointerIndex == 0x000E)
							{
								// PointerIndex 14 and 119 call SimTakasa on the pointed cell with
								// argument 0 or 1 and post a message; no charge is made.
								SimTakasa(PointX, PointY, 0, 0);
								AddMessage(0, 0, "土地上昇実行");
							}
							else if (PointerIndex == 119)
							{
								SimTakasa(PointX, PointY, 1, 0);
								AddMessage(0, 0, "土地下降実行");
							}
							else
							{
								// Land price sums MapNedan over the footprint: KentikuKatati 1
								// adds (x+1,y), 2 adds (x,y-1), and 3 adds three cells for a 2x2
								// block. With every cell at 10, KentikuKatati 3 costs 40 plus
								// KentikuHiyou.
								int landPrice = MapNedan(PointX, PointY);
								if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 1)
								{
									landPrice = landPrice + MapNedan(PointX + 1, PointY);
								}
								else if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 2)
								{
									landPrice = landPrice + MapNedan(PointX, PointY - 1);
								}
								else if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 3)
								{
									landPrice = landPrice + MapNedan(PointX, PointY - 1);
									landPrice = landPrice + MapNedan(PointX + 1, PointY);
									landPrice = landPrice + MapNedan(PointX + 1, PointY - 1);
								}
								int result = 0;
								result = CheckBuild();
								// Funds are checked after CheckBuild and override its code with 1,
								// so a lack of funds is reported even when CheckBuild found
								// another problem. Only a result outside 1..5 builds.
								if (KentikuHiyou[KentikuPointIndex[PointerIndex]] + landPrice > Shikin)
								{
									result = 1;
								}
								if (result == 1)
								{
									AddMessage(1, -1, "資金が足りません");
								}
								else if (result == 2)
								{
									AddMessage(1, -1, "地形が適していません");
								}
								else if (result == 3)
								{
									AddMessage(1, -1, "下に障害物があります");
								}
								else if (result == 4)
								{
									AddMessage(1, -1, "そこには建てられません");
								}
								else if (result == 5)
								{
									AddMessage(1, -1, "この建物の最大数に達しています");
								}
								else
								{
									int buildIndex = PointerIndex;
									DebugCode = 11500;

									// Neighbor prices around the target cell are snapshotted
									// before SimKentiku changes the map.
									BillZenkaiKokudaka = new short[BillEnabled.Length];
									DebugCode = 11501;
									int around;
									for (around = 0;around < 49; around++)
									{
										DebugCode = 115020;
										if (PointX + AroundX[around] >= 2 && PointY + AroundY[around] >= 2 && PointX + AroundX[around] < MapMaxX - 2 && PointY + AroundY[around] < MapMaxY - 2 && MapIndex[PointX + AroundX[around]][PointY + AroundY[around]] == 3)
										{
											DebugCode = 11502;
											int bill = MapData[PointX + AroundX[around]][PointY + AroundY[around]];
											DebugCode = 11504;
											if (KentikuMode[BillKentiku[bill]] != 5)
											{
												DebugCode = 11505;
												BillZenkaiKokudaka[bill] = (short)MapNedan(PointX + AroundX[around], PointY + AroundY[around]);
												DebugCode = 11506;
											}
										}
									}
									if (buildIndex == 10 && Rndm(100) < 50)
									{
									}
									if (buildIndex == 0x003D && Rndm(100) < 50)
									{
									}
									// SimKentiku returns the new building index or a negative
									// value. A negative value shows the object-limit message, and
									// nothing is charged.
									int billNo = SimKentiku(buildIndex, PointX, PointY, 0, 0, KentikuHanten);
									if (billNo >= 0)
									{
										// The effect is placed at the cell's isometric screen
										// point minus the camera: x = PointX*30 - PointY*30 and y
										// = PointX*15 + PointY*15 - MapTakasa/20*15. Cell (10,4)
										// at height 40 with the camera at (0,0) gives (180,180).
										surface.TouchEffect effect = view_.AddEffect(3,
																					-CameraX + PointX * 30 - PointY * 30,
																					-CameraY + PointX * 15 + PointY * 15 - MapTakasa[PointX][PointY] / 20 * 15,
																					-1, null);
										// The third arg_ entry carries the built building's
										// BillKentiku value for the effect.
										effect.arg_ = new int[]{0, 0, (int)BillKentiku[billNo]};
										for (int idx = 0; idx < 49; idx++)
										{
											if (PointX + AroundX[idx] >= 2 && PointY + AroundY[idx] >= 2 && PointX + AroundX[idx] < MapMaxX - 2 && PointY + AroundY[idx] < MapMaxY - 2 && MapIndex[PointX + AroundX[idx]][PointY + AroundY[idx]] == 3)
											{
												int nearBill = MapData[PointX + AroundX[idx]][PointY + AroundY[idx]];
												// The new building is skipped because it had no
												// snapshot before it existed.
												if (nearBill != billNo && KentikuMode[BillKentiku[nearBill]] != 5)
												{
													int price = MapNedan(PointX + AroundX[idx], PointY + AroundY[idx]);
													if (price > BillZenkaiKokudaka[nearBill])
													{
														CallFuki(3, 0, (price - BillZenkaiKokudaka[nearBill]), 36, BillObjec[nearBill]);
													}
													else if (price < BillZenkaiKokudaka[nearBill])
													{
														CallFuki(3, 0, (price - BillZenkaiKokudaka[nearBill]), 36, BillObjec[nearBill]);
													}
												}
											}
										}
										// KentikuIndex is set here because the limit check below
										// reads it.
										KentikuIndex = KentikuPointIndex[PointerIndex];
										// The charge covers building and land together and is
										// booked under the type's KentikuKoumoku value.
										Calcu(-(KentikuHiyou[KentikuPointIndex[PointerIndex]] + landPrice), KentikuKoumoku[KentikuPointIndex[PointerIndex]]);

										SoundPlay(1, 6);
										// When the type has a limit (KentikuBillMax >= 0) and
										// KaishaPListMax for it has reached that limit, placement
										// mode ends.
										if (KentikuBillMax[KentikuIndex] >= 0)
										{
											if (KaishaPListMax[KentikuPoint[KentikuIndex]] >= KentikuBillMax[KentikuIndex])
											{
												PointerMode = 0;
												MapDrawFlag = 0;
												ResetOffscreen();
											}
										}
									}
									else
									{
										AddMessage(1, -1, "ｵﾌﾞｼﾞｪｸﾄ数の限界です");
									}

								}
							}
						}
						// Every pass through mode 1, including presses outside the map margin,
						// forces a map redraw.
						MapDrawFlag = 0;
						ResetOffscreen();
					}
					else if (PointerMode == 2)
					{
						// In mode 2 the press opens the resident form for the selected object when
						// that object is type 0.
						if (PointerObjec >= 0)
						{
							if (ObjecSyurui[PointerObjec] == 0)
							{
								HumanIndex = ObjecHuman[PointerObjec];
								StatusX = 0;
								StatusY = 0;
								FormTime = 0;
								FormTime2 = 0;
								FormY = 0;
								ModeForm = 6;
							}
						}
					}
					else if (PointerMode == 3)
					{
						// Mode 3 moves building BillIndex to the pointed cell. It is checked by
						// the same land-price, CheckBuild and funds rules as a new build.
						int landPrice = MapNedan(PointX, PointY);
						if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 1)
						{
							landPrice = landPrice + MapNedan(PointX + 1, PointY);
						}
						else if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 2)
						{
							landPrice = landPrice + MapNedan(PointX, PointY - 1);
						}
						else if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 3)
						{
							landPrice = landPrice + MapNedan(PointX, PointY - 1);
							landPrice = landPrice + MapNedan(PointX + 1, PointY);
							landPrice = landPrice + MapNedan(PointX + 1, PointY - 1);
						}
						int result = 0;
						result = CheckBuild();
						if (KentikuHiyou[KentikuPointIndex[PointerIndex]] + landPrice > Shikin)
						{
							result = 1;
						}
						if (result == 1)
						{
							AddMessage(1, -1, "資金が足りません");
						}
						else if (result == 2)
						{
							AddMessage(1, -1, "地形が適していません");
						}
						else if (result == 3)
						{
							AddMessage(1, -1, "下に障害物があります");
						}
						else if (result == 4)
						{
							AddMessage(1, -1, "そこには建てられません");
						}
						else if (result == 5)
						{
							AddMessage(1, -1, "この施設の最大数に達しています");
						}
						else
						{
							// On success the old cell is cleared and given a Bomb effect. The
							// building record is rewritten with the chosen type, BillKouzi 4, time
							// 0 and the new position. The new cell is set to MapIndex 3 with
							// MapData BillIndex only after SetBillKouzi and CallFuki.
							BackToHome(HumanIndex);
							BombTime = 1;
							BombKatati = KentikuKatati[BillKentiku[BillIndex]];
							BombX = (int)BillPointX[BillIndex];
							BombY = (int)BillPointY[BillIndex];
							MapIndex[BillPointX[BillIndex]][BillPointY[BillIndex]] = 0;
							MapData[BillPointX[BillIndex]][BillPointY[BillIndex]] = 1;

							BillKentiku[BillIndex] = KentikuPointIndex[PointerIndex];
							BillKouzi[BillIndex] = 4;
							BillTime[BillIndex] = 0;
							BillGraph[BillIndex] = (short)KentikuGraph[BillKentiku[BillIndex]];
							BillPointX[BillIndex] = (short)PointX;
							BillPointY[BillIndex] = (short)PointY;

							SetBillKouzi(BillIndex);

							ObjecRefresh = 1;
							MapDrawFlag = 0;
							ResetOffscreen();
							CallFuki(0, 46, 0, 50, BillObjec[BillIndex]);

							MapIndex[BillPointX[BillIndex]][BillPointY[BillIndex]] = 3;
							MapData[BillPointX[BillIndex]][BillPointY[BillIndex]] = (short)BillIndex;

							// The resident found through HumanZyumin[HumanIndex] is announced and
							// speaks the thanks conversation with their job, face and body.
							// Afterwards all pointer selection is cleared and PointerMode returns
							// to 0.
							AddMessage(0, -1, LT("<0>さんが引越しました", ZyuminName[HumanZyumin[HumanIndex]]));

							thanks = LT("ありがとうございました。|新しい土地での暮らしが今から楽しみです!!");
							AddKaiwa(thanks, 0, 1, 14, 4, LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + " " + LT("<0>さん", ZyuminName[HumanZyumin[HumanIndex]]), HumanFace(HumanIndex), HumanBody(HumanIndex));
							PointerObjec = -1;
							PointerBill = -1;
							PointerTime = -1;
							PointerMode = 0;
						}
					}
					// KeyPress is cleared only when this third key was handled; frames with no
					// pulse key leave it as it is.
					KeyPress = 0;
				}
				return ;
			}
		}
	}
}
