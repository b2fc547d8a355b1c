/*
 * Runs the game screen's lifecycle: set-up, the per-tick update, drawing, and a static map layer
 * rendered into an offscreen image. Init sets scale and state and registers GameScreenLayout,
 * StaticRender and RenderGameScreen as the offscreen's callbacks. Update runs _update one or more
 * times per tick, and each pass either turns a finished dialog into a message subform or runs
 * MainProcess and refreshes the soft labels. Draw keeps scale_ in range before drawing, and
 * StaticRender draws isometric ground tiles, floor edges and slopes from the Map* arrays, clearing
 * the shared resetOffscreen_ flag when it finishes.
 */
namespace form
{
    using bririlin.common.cfg;
    using bririlin.unity.graphics;
    using bririlin.unity.ui;
    using bririlin.unity.util;
    using main;
    using System;

    public partial class GameForm : MyFormBase
    {
        public override string ToString()
        {
            // The text is "GameForm:" followed by the current state_ value.
            return ("GameForm:" + this.state_);
        }

        public override bool Init()
        {
            base.Init();
            // Key state is decided before anything else reads input, so later CheckKeyState calls
            // in Update see a prepared canvas.
            this.canvas_.DecideKeyState();
            scale_ = 100;
            this.pinchScaleValue_ = 120;
            Log.Info("GameForm_init _ 03" , null);
            int gameWidth = this.view_.GetGameWidth() * 100 / 60 + 1;
            int gameHeight = this.view_.GetGameHeight() * 100 / 60 + 1;
            // The three methods are handed over as delegates, so the offscreen's size always
            // follows GameScreenLayout's formula rather than the locals computed just above.
            offGameScreen_ = Offscreen.CreateOffscreen(RenderGameScreen, StaticRender, GameScreenLayout, 0);
            this.ChangeState(0);
            // The orientation comes from saved system setting slot 12, the same slot that Update
            // forces to 1 in trial builds.
            this.app_.SetOrientation(apdat_.sysSave_.ints[12]);
            // Linear filtering is turned on only when save slot 3 holds exactly 1; any other value
            // leaves it off.
            this.canvas_.SetLinearFilterEnable(apdat_.save_.ints[3] == 1);
            return true;
        }

        public override bool Update()
        {
            base.Update();
            // In trial builds this runs on every tick, so any other value written to slot 12 is
            // put back to 1 on the next update.
            if (Config.TRIAL_VERSION && (apdat_.sysSave_.ints[12] != 1))
            {
                apdat_.sysSave_.ints[12] = 1;
            }
            // This is the number of logic passes for this tick: 1 by default, 2 when no form or
            // menu mode is active and save slot 1 is 1, and 60 or 400 with the debug keys held.
            int frameCount = 1;
            if (((ModeForm == 0) && (ModeMenu == 0)) && (apdat_.save_.ints[1] == 1))
            {
                frameCount = 2;
            }
            if (Config.DEBUG && this.canvas_.CheckKeyState(0x10))
            {
                // Setting ModeFormZenkai to -1 here happens before the passes run, while the debug
                // fast-forward is held.
                ModeFormZenkai = -1;
                frameCount = 60;
                if (this.canvas_.CheckKeyState(0x20))
                {
                    frameCount = 400;
                }
            }
            // The flag is read and cleared in one step, so a touch skip lasts for exactly one tick
            // and forces a single pass even when fast-forward keys are held.
            bool touchSkip_ = this.touchSkip_;
            this.touchSkip_ = false;
            if (touchSkip_)
            {
                frameCount = 1;
            }
            for (int i = 0; i < frameCount; i++)
            {
                // Each pass gets its index i as the frameCount argument, so MainProcess can tell
                // the first pass of a tick (0) from the extra ones.
                this._update(i);
            }
            // Saving happens once after all passes rather than inside the loop, so a 400-pass tick
            // still writes the save at most once.
            if (this.autoSave_)
            {
                apdat_.SaveGame(true);
                this.autoSave_ = false;
            }
            return true;
        }

        private bool _update(int frameCount)
        {
            VIEW_W = this.view_.GetGameWidth();
            VIEW_H = this.view_.GetGameHeight();
            // A dialog that has been set here is consumed by one pass: its result is read and the
            // field cleared, then a message subform is pushed and the pass ends early. That early
            // return skips BGM, the frame counter, MainProcess and the soft-label update, and any
            // later passes in the same tick run normally.
            if (this.dialog_ != null)
            {
                int result = this.dialog_.result_;
                this.dialog_ = null;
                if (result == 0)
                {
                    // Result 0 gets this message, and every other result gets the one below.
                    return base.Push(SubForm.MakeDialog("『はい』が選ばれました"));
                }
                return base.Push(SubForm.MakeDialog("『いいえ』が選ばれました"));
            }
            apdat_.PlayBgm(SoundBGM);
            // The modulo wraps the counter back to 0 instead of overflowing: at int.MaxValue - 1,
            // adding 1 gives int.MaxValue, and % int.MaxValue gives 0.
            this.frame_ = (this.frame_ + 1) % int.MaxValue;

            // Any exception from MainProcess is caught here, so the soft-key and label steps below
            // still run for this pass.
            try
            {
                this.MainProcess(frameCount);
            }
            catch (Exception)
            {
            }

            SoftKeyChange();
            // The two temporary labels are set before the mode check below, so the labels shown
            // are the ones from before they are blanked.
            base.SetSoftLabel(SoftLabelTemp1, SoftLabelTemp2, null, null);
            this.canvas_.UpdateSoftLabel();

            // When either mode becomes non-zero, the labels are blanked and subform 9 is pushed,
            // and the result of Push becomes this pass's return value.
            if ((ModeForm != 0) || (ModeMenu != 0))
            {
                SoftLabelTemp1 = " ";
                SoftLabelTemp2 = " ";
                return base.Push(new SubForm(9));
            }

            return true;
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            VIEW_W = this.view_.GetGameWidth();
            VIEW_H = this.view_.GetGameHeight();
            // The upper bound allows 40 above GetScaleMax. For example, with a minimum of 50 and a
            // maximum of 200, a scale_ of 300 clamps to 240 and is applied through SetScale, while
            // 120 is left alone.
            int num = AppData.Clamp(scale_, this.GetScaleMin(), this.GetScaleMax() + 40);
            if (num != scale_)
            {
                this.SetScale(num);
            }
            this._draw(g);
            if (Config.DEBUG)
            {
                this._drawOrigin(g);
            }
            int width = VIEW_W;
            int height = VIEW_H;
            if (Config.DEBUG_CMD)
            {
                if (DM_On[0] == 1)
                {
                    g.SetColor(30, 30, 0xff);
                    g.DrawString((long)FormManager.GetInstance().GetFps(), 5f, 25f);
                }
                if (DM_On[1] == 1)
                {
                    g.SetColor(30, 30, 0xff);
                    // Both figures are shown in kilobytes using integer division, for example
                    // 2,048,000 free bytes shows as 2000.
                    g.DrawString(java.lang.JRuntime.GetRuntime().FreeMemory()/1024L + "/" + java.lang.JRuntime.GetRuntime().TotalMemory()/1024L, 5f, 39f);
                }
            }
        }

        public void GameScreenLayout(out int width, out int height, out Image.Format format, out Image.Filter filterMode)
        {
            // Integer math sizes the offscreen larger than the game view. A view 240 wide gives
            // 240 * 100 / 60 + 1 = 401.
            width = this.view_.GetGameWidth() * 100 / 60 + 1;
            height = this.view_.GetGameHeight() * 100 / 60 + 1;
            format = Image.Format.ARGB32;
            // Point filtering keeps the tile pixels sharp when the offscreen is scaled.
            filterMode = Image.Filter.Point;
        }

        public static void ResetOffscreen()
        {
            // The flag stays set until StaticRender finishes a pass, and that pass clears it
            // whether or not drawing threw.
            resetOffscreen_ = true;
        }

        public bool StaticRender(Graphics g, Offscreen offscreen)
        {
            Log.Info("StaticRender");
            MeshManager meshManager = g.GetMeshManager();
            // Depth settings are fixed before any tile is drawn, so the whole static layer goes to
            // depth layer 1.
            meshManager.SetDepth(0, false);
            meshManager.SetDepthLayer(1);
            try
            {
                int num4;
                int num = 0;
                int num2 = 0;
                Graphics g2 = g;
                int num5 = 0;
                int index = 0;
                for (num4 = 0; num4 < MapIndex.Length; num4++)
                {
                    for (num5 = 0; num5 < MapIndex[num4].Length; num5++)
                    {
                        num = num5;
                        num2 = num4;
                        // Cells within two of any map edge are skipped and never drawn into the
                        // static layer.
                        if (((num < 2) || (num2 < 2)) || ((num >= (MapMaxX - 2)) || (num2 >= (MapMaxY - 2))))
                        {
                            continue;
                        }
                        // Grid cells are projected to isometric screen positions. Cell (5,3) lands
                        // at x = (5 - 3) * 30 = 60 and y = (5 + 3) * 15 = 120.
                        int x = (num * 30) - (num2 * 30);
                        int y = (num * 15) + (num2 * 15);
                        // Only cells whose MapIndex is 0 or 1 are drawn; higher values are left
                        // out of this layer.
                        if (MapIndex[num][num2] > 1)
                        {
                            continue;
                        }
                        // A height that is a multiple of 20 means a flat cell drawn (height / 20)
                        // * 15 pixels higher. A height of 40 lifts it 30 pixels, and other heights
                        // fall to the slope branches further down.
                        if (MapTakasa[num][num2] % 20 == 0)
                        {
                            if (MapData[num][num2] < 20)
                            {
                                if (MapData[num][num2] <= 1)
                                {
                                    g2.DrawImage(imgSeason, (float)x, (float)(y - ((MapTakasa[num][num2] / 20) * 15)), 0, 0, 60, 0x1d);
                                }
                                else
                                {
                                    // Values 2 to 19 pick a 60x29 cell from a 4-column atlas, with
                                    // column = value % 4 and row = value / 4. A value of 6 reads
                                    // from source (120, 58).
                                    g2.DrawImage(imgRoad[0], (float)x, (float)(y - ((MapTakasa[num][num2] / 20) * 15)), 60 * (MapData[num][num2] % 4), 0x1d * (MapData[num][num2] / 4), 60, 0x1d);
                                }
                            }
                            else if (MapData[num][num2] < 40)
                            {
                                // In the 20 to 39 band only 20 and 21 draw a tile; 22 to 39 get no
                                // base tile but still reach the edge logic below.
                                if (MapData[num][num2] == 20)
                                {
                                    g2.DrawImage(imgSeason, (float)x, (float)(y - ((MapTakasa[num][num2] / 20) * 15)), 60, 0, 60, 0x1d);
                                }
                                else if (MapData[num][num2] == 21)
                                {
                                    g2.DrawImage(imgSeason, (float)x, (float)(y - ((MapTakasa[num][num2] / 20) * 15)), 120, 0, 60, 0x1d);
                                }
                            }
                            else if (MapData[num][num2] < 60)
                            {
                                g2.DrawImage(imgSeasonB, (float)x, (float)(y - ((MapTakasa[num][num2] / 20) * 15)), 0, 0, 60, 0x1d);
                            }
                            else if (MapData[num][num2] < 80)
                            {
                                g2.DrawImage(imgRoad[2], (float)x, (float)(y - ((MapTakasa[num][num2] / 20) * 15)), 0, 0x1d, 60, 0x1d);
                            }
                            else if (MapData[num][num2] < 100)
                            {
                                g2.DrawImage(imgRoad[2], (float)x, (float)(y - ((MapTakasa[num][num2] / 20) * 15)), 60, 0x1d, 60, 0x1d);
                            }
                            // Edge art is chosen by the band of 20: the 40s use strip row 0, the
                            // 60s row 2 and the 80s row 3, each 36 pixels tall in imgFloorEdge.
                            // Any other band, including values of 100 and above, gets no edges.
                            index = -1;
                            if ((MapData[num][num2] / 20) == 2)
                            {
                                index = 0;
                            }
                            else if ((MapData[num][num2] / 20) == 3)
                            {
                                index = 2;
                            }
                            else if ((MapData[num][num2] / 20) == 4)
                            {
                                index = 3;
                            }
                            if (index >= 0)
                            {
                                // Each of the four sides gets an edge strip when MapSame does not
                                // report 1 for that neighbour. The strip's length (30, 34 or 38)
                                // depends on whether the two sides next to it match, so strips
                                // meet at the corners.
                                if (MapSame(num - 1, num2, 1, MapData[num][num2]) != 1)
                                {
                                    if (MapSame(num, num2 - 1, 1, MapData[num][num2]) == 1)
                                    {
                                        if (MapSame(num - 1, num2 - 1, 1, MapData[num][num2]) == 1)
                                        {
                                            g2.DrawImage(imgFloorEdge, (float)x, (float)(y - ((MapTakasa[num][num2] / 20) * 15)), 0, 0x24 * index, 0x22, 0x12);
                                        }
                                        else
                                        {
                                            g2.DrawImage(imgFloorEdge, (float)x, (float)(y - ((MapTakasa[num][num2] / 20) * 15)), 0, 0x24 * index, 0x26, 0x12);
                                        }
                                    }
                                    else
                                    {
                                        g2.DrawImage(imgFloorEdge, (float)x, (float)(y - ((MapTakasa[num][num2] / 20) * 15)), 0, 0x24 * index, 30, 0x12);
                                    }
                                }
                                if (MapSame(num, num2 - 1, 1, MapData[num][num2]) != 1)
                                {
                                    if (MapSame(num - 1, num2, 1, MapData[num][num2]) == 1)
                                    {
                                        if (MapSame(num - 1, num2 - 1, 1, MapData[num][num2]) == 1)
                                        {
                                            g2.DrawImage(imgFloorEdge, (float)(x + 0x1a), (float)(y - ((MapTakasa[num][num2] / 20) * 15)), 0x2a, 0x24 * index, 0x22, 0x12);
                                        }
                                        else
                                        {
                                            g2.DrawImage(imgFloorEdge, (float)(x + 0x16), (float)(y - ((MapTakasa[num][num2] / 20) * 15)), 0x26, 0x24 * index, 0x26, 0x12);
                                        }
                                    }
                                    else
                                    {
                                        g2.DrawImage(imgFloorEdge, (float)(x + 0x1e), (float)(y - ((MapTakasa[num][num2] / 20) * 15)), 0x2e, 0x24 * index, 30, 0x12);
                                    }
                                }
                                // The lower two sides are drawn 13 pixels down from row offset
                                // +20. Their length depends on MapIndex and band equality read
                                // directly from the array rather than through MapSame.
                                if (MapSame(num + 1, num2, 1, MapData[num][num2]) != 1)
                                {
                                    if ((MapIndex[num][num2 + 1] == 1) && ((MapData[num][num2 + 1] / 20) == (MapData[num][num2] / 20)))
                                    {
                                        g2.DrawImage(imgFloorEdge, (float)(x + 0x1a), (float)((y - ((MapTakasa[num][num2] / 20) * 15)) + 13), 0x2a, (0x24 * index) + 20, 0x22, 0x10);
                                    }
                                    else
                                    {
                                        g2.DrawImage(imgFloorEdge, (float)(x + 0x1c), (float)((y - ((MapTakasa[num][num2] / 20) * 15)) + 13), 0x2c, (0x24 * index) + 20, 0x20, 0x10);
                                    }
                                }
                                if (MapSame(num, num2 + 1, 1, MapData[num][num2]) != 1)
                                {
                                    if ((MapIndex[num + 1][num2] == 1) && ((MapData[num + 1][num2] / 20) == (MapData[num][num2] / 20)))
                                    {
                                        g2.DrawImage(imgFloorEdge, (float)x, (float)((y - ((MapTakasa[num][num2] / 20) * 15)) + 13), 0, (0x24 * index) + 20, 0x22, 0x10);
                                    }
                                    else
                                    {
                                        g2.DrawImage(imgFloorEdge, (float)x, (float)((y - ((MapTakasa[num][num2] / 20) * 15)) + 13), 0, (0x24 * index) + 20, 0x20, 0x10);
                                    }
                                }
                                // These four checks add small corner pieces where both sides along
                                // a corner match but the diagonal cell gives MapSame 0.
                                if (((MapSame(num - 1, num2, 1, MapData[num][num2]) == 1) && (MapSame(num, num2 - 1, 1, MapData[num][num2]) == 1)) && (MapSame(num - 1, num2 - 1, 1, MapData[num][num2]) == 0))
                                {
                                    g2.DrawImage(imgFloorEdge, (float)(x + 0x16), (float)(y - ((MapTakasa[num][num2] / 20) * 15)), 0x4c, 0x24 * index, 0x10, 7);
                                }
                                if (((MapSame(num + 1, num2, 1, MapData[num][num2]) == 1) && (MapSame(num, num2 + 1, 1, MapData[num][num2]) == 1)) && (MapSame(num + 1, num2 + 1, 1, MapData[num][num2]) == 0))
                                {
                                    g2.DrawImage(imgFloorEdge, (float)(x + 0x1c), (float)((y - ((MapTakasa[num][num2] / 20) * 15)) + 27), 0x52, (0x24 * index) + 20, 4, 2);
                                }
                                if (((MapSame(num - 1, num2, 1, MapData[num][num2]) == 1) && (MapSame(num, num2 + 1, 1, MapData[num][num2]) == 1)) && (MapSame(num - 1, num2 + 1, 1, MapData[num][num2]) == 0))
                                {
                                    g2.DrawImage(imgFloorEdge, (float)x, (float)((y - ((MapTakasa[num][num2] / 20) * 15)) + 13), 0x4f, (0x24 * index) + 8, 4, 5);
                                }
                                if (((MapSame(num + 1, num2, 1, MapData[num][num2]) == 1) && (MapSame(num, num2 - 1, 1, MapData[num][num2]) == 1)) && (MapSame(num + 1, num2 - 1, 1, MapData[num][num2]) == 0))
                                {
                                    g2.DrawImage(imgFloorEdge, (float)((x + 0x32) + 6), (float)((y - ((MapTakasa[num][num2] / 20) * 15)) + 13), 0x55, (0x24 * index) + 14, 4, 5);
                                }
                            }
                        }
                        else if (MapIndex[num][num2] == 1)
                        {
                            // A non-flat cell with MapIndex 1 uses imgRoad[4], with source
                            // rectangle and vertical offset taken from the TakasaMy3 tables
                            // indexed by height % 20. A positive MountRoad result moves the source
                            // 60 pixels right per step beyond 1, and a negative result draws
                            // nothing.
                            if (this.MountRoad(num, num2) == 0)
                            {
                                g2.DrawImage(imgRoad[4], (float)x, (float)((y - ((MapTakasa[num][num2] / 20) * 15)) + TakasaMy3ZY[MapTakasa[num][num2] % 20]), TakasaMy3CX[MapTakasa[num][num2] % 20], TakasaMy3CY[MapTakasa[num][num2] % 20], 60, TakasaMy3WY[MapTakasa[num][num2] % 20]);
                            }
                            else if (this.MountRoad(num, num2) > 0)
                            {
                                g2.DrawImage(imgRoad[4], (float)x, (float)((y - ((MapTakasa[num][num2] / 20) * 15)) + TakasaMy3ZY[MapTakasa[num][num2] % 20]), ((this.MountRoad(num, num2) - 1) * 60) + TakasaMy3CX[MapTakasa[num][num2] % 20], TakasaMy3CY[MapTakasa[num][num2] % 20], 60, TakasaMy3WY[MapTakasa[num][num2] % 20]);
                            }
                        }
                        else if (MapData[num][num2] > 0)
                        {
                            // Other sloped cells draw only when MapData is positive. For example,
                            // a height of 23 uses table index 3 and source x = 60 * ((22 % 20) %
                            // 4) = 120.
                            g2.DrawImage(imgRoad[5], (float)x, (float)((y - ((MapTakasa[num][num2] / 20) * 15)) + TakasaZY[MapTakasa[num][num2] % 20]), 60 * (((MapTakasa[num][num2] - 1) % 20) % 4), TakasaCY[MapTakasa[num][num2] % 20], 60, TakasaWY[MapTakasa[num][num2] % 20]);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // An exception stops the rest of the grid for this pass and is logged only when
                // Config.PRINT is set.
                if (Config.PRINT)
                {
                    Log.Info(exception);
                }
            }
            // The flag is cleared and true is returned even when drawing stopped partway through.
            resetOffscreen_ = false;
            return true;
        }
    }
}
