/*
 * Handles touch input on the game map and draws money amounts. OnTouchCamera turns each event's
 * screen position into map coordinates from CameraX/CameraY and the percentage scale_, then
 * branches on the event type. A type 0 event records the start point and may move the pointer and
 * pick a human, bird or building under it. Type 8 events pan the camera or drag a build cursor and
 * keep a short history in touchCameraPoint_, which type 5 and type 1 events read to tell a tap
 * from a fling. Type 12 events change the zoom. The DrawMoney overloads choose a renderer for the
 * language and money unit and place a unit icon beside the digits.
 */
using java.lang;
using main;
using Graphics = bririlin.unity.ui.Graphics;
using TouchComponent = bririlin.unity.surface.TouchComponent;
using TouchEvent = bririlin.unity.surface.TouchEvent;

namespace form {
    public partial class GameForm : MyFormBase {

        /// <summary>
        /// Reads and writes many shared map, pointer and camera fields, so one event's handling
        /// depends on flags left by earlier events in the same gesture: buildLock_,
        /// touchDragCamera_, touchBuildDrag_, TDragStart and TRoadSkip are all set on type 0 and
        /// checked later.
        /// </summary>
        public void OnTouchCamera(int type, int v, TouchEvent e) {
            TouchComponent touch_component = e.component;
            int[] tmp_touch_point = null;
            // scale_ is a percentage, so with scale_ 200 and e.x 50 the map point is CameraX + 25;
            // the integer division truncates.
            int click_x = CameraX + (e.x * 100) / scale_;
            int click_y = CameraY + (e.y * 100) / scale_;
            // dx/dy are this event's movement, converted to map units the same way as the click
            // position.
            float dx = (e.dx * 100) / scale_;
            float dy = (e.dy * 100) / scale_;
            switch (type) {
                case 0: // TOUCH_DOWN
                    // The down position is kept in screen pixels, and the build dead zone in case
                    // 8 is measured in those pixels.
                    this.TDownX = e.x;
                    this.TDownY = e.y;
                    this.TDragOn = 0;
                    this.TDragStart = 0;
                    this.TDown = 1;
                    // Clearing the movement history and the fling speed stops momentum from an
                    // earlier gesture from carrying into this one.
                    touchCameraPoint_.RemoveAllElements();
                    touchCameraSpeed_.Set(0f, 0f, 0f);
                    // Camera dragging is assumed until a hit on the build cursor cell turns it
                    // off, and buildLock_ holds back moves until the finger leaves the dead zone.
                    touchDragCamera_ = true;
                    touchBuildDrag_ = false;
                    buildDownX_ = e.x;
                    buildDownY_ = e.y;
                    isBuildTrack_ = false;
                    buildLock_ = true;
                    touchBuildDragFrame_ = 0;
                    // Selection and build handling happen only when ModeForm is 0; otherwise only
                    // the reset above applies and the switch breaks.
                    if (ModeForm == 0) {
                        // Mode 2 is set when bird tracking starts below, so the next down returns
                        // the pointer to normal selection.
                        if (PointerMode == 2) {
                            PointerMode = 0;
                        }
                        if (PointerMode == 0) {
                            // The old pointer position is kept as the start point of the Hosoku
                            // movement if a bird is hit.
                            int tmp_pointer_x = PointerX;
                            int tmp_pointer_y = PointerY;
                            PointerX = click_x;
                            PointerY = click_y;
                            // The clamp keeps X from -((MapMaxY-2)*30-30) to (MapMaxX-2)*30+28 and
                            // Y from 0 to 30*(MapMaxX+MapMaxY-2)/2-3; with both sizes 10, X stays
                            // in [-210, 268] and Y in [0, 267].
                            if (PointerX < -((MapMaxY - 2) * 30 - 30)) {
                                PointerX = -((MapMaxY - 2) * 30 - 30);
                            }
                            if (PointerX > (MapMaxX - 2) * 30 + 30 - 2) {
                                PointerX = (MapMaxX - 2) * 30 + 30 - 2;
                            }
                            if (PointerY > (30 * (MapMaxX - 1 + MapMaxY - 1)) / 2 - 3) {
                                PointerY = (30 * (MapMaxX - 1 + MapMaxY - 1)) / 2 - 3;
                            }
                            if (PointerY < 0) {
                                PointerY = 0;
                            }
                            PointerTime = 40;
                            int tmp_flag_human = 0;
                            int index = -1;
                            int road_bill_index = -1;
                            // Only cells at least two cells in from every edge with MapIndex 3
                            // give a building index, and only when HosokuTime is 0.
                            if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2) {
                                if (HosokuTime == 0 && MapIndex[PointX][PointY] == 3) {
                                    road_bill_index = MapData[PointX][PointY];
                                }
                            }
                            int tmp = 0;
                            int loop_o;
                            // A human is hit inside a 16 by 28 box whose top-left is the object's
                            // X and its Y minus ObjecTakasa. A later index that matches replaces
                            // an earlier one, so the highest matching index wins.
                            for (loop_o = 0; loop_o < HumanMax; loop_o++) {
                                if (HumanEnabled[loop_o] > 0 && ObjecVisible[HumanObjec[loop_o]] == 1 && PointerX >= ObjecX[HumanObjec[loop_o]] && PointerX <= ObjecX[HumanObjec[loop_o]] + 15 && PointerY >= ObjecY[HumanObjec[loop_o]] - ObjecTakasa[HumanObjec[loop_o]] && PointerY <= ObjecY[HumanObjec[loop_o]] - ObjecTakasa[HumanObjec[loop_o]] + 27) {
                                    tmp = loop_o;
                                    tmp_flag_human = 1;
                                }
                            }
                            index = -1;
                            // Birds use their own ObjecWX/ObjecWY box, and again the last match
                            // wins.
                            for (loop_o = 0; loop_o < BirdMax; loop_o++) {
                                if (BirdEnabled[loop_o] == 1 && ObjecVisible[BirdObjec[loop_o]] == 1 && PointerX >= ObjecX[BirdObjec[loop_o]] && PointerX <= ObjecX[BirdObjec[loop_o]] + ObjecWX[BirdObjec[loop_o]] && PointerY >= ObjecY[BirdObjec[loop_o]] - ObjecTakasa[BirdObjec[loop_o]] && PointerY <= ObjecY[BirdObjec[loop_o]] - ObjecTakasa[BirdObjec[loop_o]] + ObjecWY[BirdObjec[loop_o]]) {
                                    index = loop_o;
                                }
                            }
                            // A human hit takes priority over a bird hit, and both need HosokuTime
                            // to be 0.
                            if (tmp_flag_human == 1 && HosokuTime == 0) {
                                PointerTimeHuman = 0;
                                PointerObjec = HumanObjec[tmp];
                                PointerBill = -1;
                                // The effect is placed at the object's screen position (map
                                // position minus camera), and arg_ carries the object index in its
                                // third slot.
                                surface.TouchEffect effect = view_.AddEffect(2, -CameraX + ObjecX[PointerObjec], ((-CameraY) + ObjecY[PointerObjec]) - ObjecTakasa[PointerObjec], -1, null);
                                effect.arg_ = new int[]{0, 0, PointerObjec};
                            } else if (index >= 0 && HosokuTime == 0) {
                                PointerObjec = BirdObjec[index];
                                PointerBill = -1;
                                surface.TouchEffect bird = view_.AddEffect(2, -CameraX + ObjecX[PointerObjec], ((-CameraY) + ObjecY[PointerObjec]) - ObjecTakasa[PointerObjec], -1, null);
                                bird.arg_ = new int[]{0, 0, PointerObjec};
                                // Starts a Hosoku movement from the old pointer to the bird's
                                // center, X + WX/2 and Y + WY/2 - Takasa, and sets PointerMode 2
                                // so the next down resets it.
                                HosokuTime = 1;
                                HosokuSX = tmp_pointer_x;
                                HosokuSY = tmp_pointer_y;
                                HosokuGX = (ObjecX[PointerObjec] * 1) + (ObjecWX[PointerObjec] / 2);
                                HosokuGY = ((ObjecY[PointerObjec] * 1) + (ObjecWY[PointerObjec] / 2)) - ObjecTakasa[PointerObjec];
                                PointerMode = 2;
                                PointerTime = 0;
                                ModeForm = 0;
                                AddMessage(0, -1, "美しい野鳥を追跡開始");
                            } else {
                                // With no hit, the selection is cleared only when the pointer has
                                // moved from PointerZenkaiX/Y and either the counter, just
                                // incremented, is at least 1 or a building cell lies under the
                                // pointer.
                                PointerTimeHuman++;
                                if (!(PointerZenkaiX == PointerX && PointerZenkaiY == PointerY) && (PointerTimeHuman >= 1 || road_bill_index >= 0)) {
                                    PointerObjec = -1;
                                }
                            }
                            // When no object stays selected, the building under a qualifying cell
                            // becomes the selection.
                            if (PointerObjec == -1) {
                                PointerBill = -1;
                                if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2 && HosokuTime == 0 && MapIndex[PointX][PointY] == 3) {
                                    PointerBill = MapData[PointX][PointY];
                                }
                            }
                            // A kind 0 object stays selected only while it links through
                            // ObjecHuman to a human that is still enabled; a negative link also
                            // clears it.
                            if (PointerObjec >= 0 && ObjecSyurui[PointerObjec] == 0) {
                                if (ObjecHuman[PointerObjec] >= 0) {
                                    if (HumanEnabled[ObjecHuman[PointerObjec]] == 0) {
                                        PointerObjec = -1;
                                    }
                                } else {
                                    PointerObjec = -1;
                                }
                            }
                            return;
                        }
                        // Build modes 1 and 3 behave the same way. A down must hit the cursor cell
                        // to start a build drag, which turns off camera panning; a miss returns
                        // and leaves camera dragging on.
                        if (PointerMode == 1) {
                            touchBuildDrag_ = false;
                            if (CheckTouchCell(PointX, PointY, click_x, click_y)) {
                                touchBuildDrag_ = true;
                                touchDragCamera_ = false;
                            } else {
                                return;
                            }
                            // For KentikuMode 10 at step 0, key 1048576 is sent here, and
                            // TRoadSkip stops the type 5 handler from sending it a second time.
                            if (KentikuMode[KentikuPointIndex[PointerIndex]] == 10 && KentikuStep == 0) {
                                TRoadSkip = 1;
                                canvas_.KeyClick(1048576);
                                return;
                            }
                        } else if (PointerMode == 3) {
                            touchBuildDrag_ = false;
                            if (CheckTouchCell(PointX, PointY, click_x, click_y)) {
                                touchBuildDrag_ = true;
                                touchDragCamera_ = false;
                            } else {
                                return;
                            }
                            if (KentikuMode[KentikuPointIndex[PointerIndex]] == 10 && KentikuStep == 0) {
                                TRoadSkip = 1;
                                canvas_.KeyClick(1048576);
                                return;
                            }
                        }
                        return;
                    }
                    // Reached only when ModeForm is not 0.
                    break;
                case 8:
                    // Dead zone: while buildLock_ is set, moves under 4 px from the down point on
                    // both axes are ignored. With a down at (100,100), a move to (103,98) is
                    // dropped, and a move to (104,100) clears the lock for the rest of the
                    // gesture.
                    if (buildLock_ && JMath.Abs(buildDownX_ - e.x) < 4 && JMath.Abs(buildDownY_ - e.y) < 4) {
                        return;
                    }
                    buildLock_ = false;
                    if (touchDragCamera_) {
                        // 625 is 25 squared, so touchSkip_ is set when a single move covers more
                        // than 25 map units.
                        if ((dx * dx) + (dy * dy) > 625.0f) {
                            touchSkip_ = true;
                        }
                        // Any move past the dead zone while camera dragging marks a drag started,
                        // which turns off the tap handling in case 5.
                        this.TDragStart = 1;
                        if (this.TDragStart == 1 && ModeMenu == 0 && ModeForm == 0 && !(dx == 0.0f && dy == 0.0f)) {
                            this.TDragOn = 1;
                            // Each axis of the pointer is first moved to the camera center if it
                            // is not there, then shifted against the finger, so dragging right
                            // moves the view left; CameraControl then runs with the new pointer.
                            if (CameraX != PointerX - GameWidth / 2) {
                                PointerX = CameraX + GameWidth / 2;
                            }
                            if (CameraY != PointerY - GameHeight / 2) {
                                PointerY = CameraY + GameHeight / 2;
                            }
                            PointerX -= (int) dx;
                            PointerY -= (int) dy;
                            if (PointerX < -((MapMaxY - 2) * 30 - 30)) {
                                PointerX = -((MapMaxY - 2) * 30 - 30);
                            }
                            if (PointerX > (MapMaxX - 2) * 30 + 30 - 2) {
                                PointerX = (MapMaxX - 2) * 30 + 30 - 2;
                            }
                            if (PointerY > (30 * (MapMaxX - 1 + MapMaxY - 1)) / 2 - 3) {
                                PointerY = (30 * (MapMaxX - 1 + MapMaxY - 1)) / 2 - 3;
                            }
                            if (PointerY < 0) {
                                PointerY = 0;
                            }
                            CameraControl();
                            PointerTime = 0;
                        }
                    }
                    // During a build drag the pointer follows the finger in map coordinates, with
                    // no clamp.
                    if (touchBuildDrag_) {
                        PointerX = click_x;
                        PointerY = click_y;
                    }

                    // The history holds at most 5 movement samples, newest at index 0. When it is
                    // full, the oldest array is reused, so after 7 moves it holds samples 7 to 3.
                    if (touchCameraPoint_.Size() < 5) {
                        tmp_touch_point = new int[2];
                        tmp_touch_point[0] = (int) dx;
                        tmp_touch_point[1] = (int) dy;
                    } else {
                        tmp_touch_point = (int[]) touchCameraPoint_.LastElement();
                        tmp_touch_point[0] = (int) dx;
                        tmp_touch_point[1] = (int) dy;
                        touchCameraPoint_.RemoveElementAt(touchCameraPoint_.Size() - 1);
                    }
                    touchCameraPoint_.InsertElementAt(tmp_touch_point, 0);
                    return;
                // Counts as a tap only when fewer than 5 samples were recorded and no drag
                // started.
                case 5:
                    if (touchCameraPoint_.Size() < 5) {
                        if (this.TDragStart == 0) {
                            // In a build drag or in mode 0, a tap sends key 1048576 unless the
                            // down already sent it through TRoadSkip.
                            if (touchBuildDrag_ || PointerMode == 0) {
                                if (this.TRoadSkip == 0) {
                                    canvas_.KeyClick(1048576);
                                    return;
                                }
                                return;
                            } else if (PointerMode == 1) {
                                SetCursorCamera();
                                HosokuTime = 1;
                                HosokuSX = PointerX;
                                HosokuSY = PointerY;
                                HosokuGX = click_x;
                                HosokuGY = click_y;
                                return;
                            } else if (PointerMode == 3) {
                                SetCursorCamera();
                                HosokuTime = 1;
                                HosokuSX = PointerX;
                                HosokuSY = PointerY;
                                HosokuGX = click_x;
                                HosokuGY = click_y;
                                return;
                            } else {
                                PointerX = click_x;
                                PointerY = click_y;
                                if (PointerX < -((MapMaxY - 2) * 30 - 30)) {
                                    PointerX = -((MapMaxY - 2) * 30 - 30);
                                }
                                if (PointerX > (MapMaxX - 2) * 30 + 30 - 2) {
                                    PointerX = (MapMaxX - 2) * 30 + 30 - 2;
                                }
                                if (PointerY > (30 * (MapMaxX - 1 + MapMaxY - 1)) / 2 - 3) {
                                    PointerY = (30 * (MapMaxX - 1 + MapMaxY - 1)) / 2 - 3;
                                }
                                if (PointerY < 0) {
                                    PointerY = 0;
                                }
                                PointerTime = 40;
                                return;
                            }
                        }
                        return;
                    }
                    return;
                case 1:
                    this.TDragOn = 0;
                    this.TDown = 0;
                    this.TRoadSkip = 0;
                    // The fling speed is this event's movement minus the newest stored sample,
                    // with x in the first component and y in the third. With a newest sample of
                    // (12,-4), dx 20 and dy -6, the speed is (8, 0, -2).
                    if (touchCameraPoint_.Size() > 0 && touchDragCamera_ && this.TDragStart == 1) {
                        int[] first = (int[]) touchCameraPoint_.FirstElement();
                        if (this.TDragStart == 1) {
                            touchCameraSpeed_.Set((float) ((int) dx - first[0]), 0.0f, (float) ((int) dy - first[1]));
                            touchCameraDecimal_.Set(0.0f, 0.0f, 0.0f);
                        }
                    }
                    this.TDragStart = 0;
                    return;
                // Clearing MapDrawFlag and the offscreen image makes the map redraw at the new
                // scale.
                case 12:
                    // TOUCH_SCALE
                    MapDrawFlag = 0;
                    ResetOffscreen();
                    touchBuildDrag_ = false;
                    // pinchScaleValue_ adds up the pinch within [GetScaleMin, GetScaleMax +
                    // padding]. Above 100 the padding is subtracted but the result never drops
                    // below 100, so every value from 100 to 100 + padding gives scale 100 and
                    // forms a resting band at normal size.
                    pinchScaleValue_ = AppData.Clamp(pinchScaleValue_ + e.pinch, GetScaleMin(), GetScaleMax() + PINCH_SACLE_PADDING);
                    int scaleValue = pinchScaleValue_;
                    if (scaleValue > 100) {
                        scaleValue = AppData.ClampMin(scaleValue - PINCH_SACLE_PADDING, 100);
                    }
                    SetScale(scaleValue);
                    // Stays off until the next down, so later moves in the same gesture do not
                    // pan.
                    touchDragCamera_ = false;
                    break;
            }
        }

        /// <summary>
        /// The upper 16 bits choose the value and the lower 16 bits carry an argument (see Tv);
        /// code 131072 reads select_ here and every other code goes to MyFormBase.
        /// </summary>
        public override int GetTouchValue(int type, int index) {
            switch (type & -65536) {
                case 131072:
                    return this.select_;
                default:
                    return base.GetTouchValue(type, index);
            }
        }

        public override void SetTouchValue(int type, int value) {
            switch (type & -65536) {
                case 131072:
                    this.select_ = value;
                    return;
                default:
                    base.SetTouchValue(type, value);
                    return;
            }
        }

        /// <summary>
        /// Defaults yen to false and usOffset to 0.
        /// </summary>
        public static int DrawMoney(Graphics g, int x, int y, int TYen, int TMode, int TColor, bool dollar) {
            return DrawMoney(g, x, y, TYen, TMode, TColor, dollar, false, 0);
        }

        public static int DrawMoney(Graphics g, int x, int y, int TYen, int TMode, int TColor, bool dollar, bool yen) {
            return DrawMoney(g, x, y, TYen, TMode, TColor, dollar, yen, 0);
        }

        /// <summary>
        /// TMode sets the renderer's TYPE and alignment: PLUS gives TYPE 2 and LEFT_RIGHT 0, CENTER
        /// gives TYPE 0 and -1, and any other value gives TYPE 0 and 1. Each branch returns the
        /// digit width the renderer reports.
        /// </summary>
        public static int DrawMoney(Graphics g, int x, int y, int TYen, int TMode, int TColor, bool dollar, bool yen, int usOffset) {
            int TYPE = 0;
            int LEFT_RIGHT = 1;
            if (TMode == DRAWMONEY_MODE_PLUS) {
                TYPE = 2;
                LEFT_RIGHT = 0;
            } else if (TMode == DRAWMONEY_MODE_CENTER) {
                TYPE = 0;
                LEFT_RIGHT = -1;
            }
            int wPx;
            // For the third language the gold icon is drawn at x plus the full width for PLUS,
            // half the width for CENTER, and at x otherwise.
            if (AppData.IsLanguageThird()) {
                wPx = DrawYen(g, x, y, TYen, TYPE, LEFT_RIGHT, TColor);
                int adjPx = 0;
                if (TMode == DRAWMONEY_MODE_PLUS) {
                    adjPx = wPx;
                } else if (TMode == DRAWMONEY_MODE_CENTER) {
                    adjPx = wPx / 2;
                }
                g.DrawImage(imgGold_, (float) (x + adjPx), (float) y, 37, 54, 9, 10);
                return wPx;
            } else if (dollar) {
                // The dollar renderer gets the amount times 100, shifted right by 10 plus
                // usOffset.
                wPx = DrawDollar(g, x + 10 + usOffset, y, TYen * 100, TYPE + 1, LEFT_RIGHT, TColor);
                return wPx;
            } else if (MyFormBase.Jp()) {
                wPx = DrawYen(g, x, y, TYen, TYPE, LEFT_RIGHT, TColor);
                int adjPx = 0;
                if (TMode == DRAWMONEY_MODE_PLUS) {
                    adjPx = wPx;
                } else if (TMode == DRAWMONEY_MODE_CENTER) {
                    adjPx = wPx / 2;
                }
                // The Japanese unit glyph comes from column 127 of imgNum, in row 10*TColor for
                // the color, and is 14 px wide instead of 7 when yen is set.
                g.DrawImage(imgNum, x + adjPx, y, 127, 10 * TColor, !yen ? 7 : 14, 10);
                return wPx;
            } else {
                // Other languages pass the amount times 10 to DrawUSYen.
                wPx = DrawUSYen(g, x + 10 + usOffset, y, TYen * 10, TYPE + 1, LEFT_RIGHT, TColor);
                return wPx;
            }
        }

        /// <summary>
        /// center moves the label 8 px left; the SC branch uses a larger sprite region shifted a
        /// further 3 px left and 2 px up.
        /// </summary>
        public static void DrawGET(Graphics g, int tx, int ty, bool center) {
            int adjX = 0;
            if (center) {
                adjX = 8;
            }
            if (AppData.IsSC()) {
                g.DrawImage(imgDataIcon, (float) ((tx - adjX) - 3), (float) (ty - 2), 126, 20, 29, 13);
                return;
            }
            g.DrawImage(imgDataIcon, (float) (tx - adjX), (float) ty, 0, 42, 23, 9);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
