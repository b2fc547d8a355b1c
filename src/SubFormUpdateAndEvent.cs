/*
 * Draws an animated 180×80 event panel and runs the per-frame update for every kind of SubForm.
 * DrawEvent reads its scene from GameForm's static fields and also advances them: EventTime,
 * EventGraphAnime and the jump values go up on each call, so the number of draw calls is the
 * animation clock. Update branches on type_. Menu, settings, manual, save and status forms handle
 * keys and either Push a child form or dialog or Pop themselves. Dialogs are stored in dialog_
 * when pushed, and their result_ is read and cleared on the next Update after they close. Type 9
 * is the main loop: it runs Update1–3 and then MainProcess, which advances the GameForm animation
 * counters.
 */
using form;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.common.cfg;
using main;
using System;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        private void _draw8(Graphics g)
        {
            Font font = g.GetFont(null);
        }
        private void _draw9(Graphics g)
        {
            Font font = g.GetFont(null);
        }
        /// <summary>
        /// Paints the event panel with its top-left corner at (x, y). The layers are background,
        /// scene, building, resident, cheering figures, tournament card and fireworks, drawn in
        /// that order, so later layers cover earlier ones. The DrawYorokobi figures and the
        /// building and resident frames use fixed horizontal positions rather than x. TGraph is not
        /// read.
        /// </summary>
        public void DrawEvent(Graphics g, int x, int y, int TGraph)
        {
            g.SetColor(197, 208, 211);
            // The fill is two pixels wider and taller than the panel and starts one pixel up and
            // left, which leaves a one-pixel border around the 180×80 image.
            g.FillRect(x - 1, y - 1, 180 + 2, 80 + 2);
            g.DrawImage(GameForm.imgEvent[0], (float)x, (float)y, 0, 0, 180, 80);
            if (GameForm.EventGraphic == 0 && GameForm.EventDrawHuman != 0)
            {
                // When the scene is graphic 0 and a figure is shown, a 25-pixel strip from source
                // row 80 covers the bottom of the panel.
                g.DrawImage(GameForm.imgEvent[0], (float)x, (float)(y + 80 - 25), 0, 80, 180, 25);
            }
            // Clipping keeps the scene sprites, which fall and rise past the edges, inside the
            // 180×80 panel until ClearClip below.
            g.SetClip(x, y, 180f, 80f);
            int i;
            int j;
            if (GameForm.EventGraphic == 0)
            {
                if (GameForm.EventDrawHuman == 1)
                {
                    // Jump cycle. Starting from Y=0 and power=-40, Y drops by 40, 37, 34 … 1 to
                    // -287 over 14 calls. Power then turns positive and Y climbs by 2, 5 … 41. On
                    // the 28th call Y reaches 14, which is ≥0, so Y snaps to 0 and power to -40,
                    // and the loop repeats every 28 calls.
                    GameForm.EventJumpY += GameForm.EventJumpPower;
                    GameForm.EventJumpPower += 3;
                    if (GameForm.EventJumpY >= 0)
                    {
                        GameForm.EventJumpPower = -40;
                        GameForm.EventJumpY = 0;
                    }
                    // Two figures on each side. The left ones sit at x 45 and 29 and the right
                    // ones at 178 and 194, with direction argument 0 or 1 and style 1.
                    for (i = 0; i < 2; i++)
                    {
                        GameForm.DrawYorokobi(g, (int)(46 - (int)(i) * 16 - 1), (int)(y + 80 - 28), 0, 1, GameForm.KeyAnimeT);
                        GameForm.DrawYorokobi(g, (int)(179 + (int)(i) * 16 - 1), (int)(y + 80 - 28), 1, 1, GameForm.KeyAnimeT);
                    }
                    // After 13 calls, three 80×25 sprites fall one pixel per call. Their source
                    // column switches between 0 and 80 every 4 calls. For example, at EventTime
                    // 14, (14-10)/4%2 is 1, so the outer two use column 80. The middle one is
                    // shifted 3 calls behind, giving (14-13)/4%2 = 0, so it uses column 0. The
                    // outer sprites are drawn 15 pixels lower than the middle one.
                    if (GameForm.EventTime > 13)
                    {
                        g.DrawImage(GameForm.imgEvent[0], (float)(x + 90 - 40 - 80), (float)(y + GameForm.EventTime * 1 + 15), 0 + 80 * ((GameForm.EventTime - 10) / 4 % 2), 160, 80, 25);
                        g.DrawImage(GameForm.imgEvent[0], (float)(x + 90 - 40), (float)(y + GameForm.EventTime * 1), 0 + 80 * ((GameForm.EventTime - 10 - 3) / 4 % 2), 160, 80, 25);
                        g.DrawImage(GameForm.imgEvent[0], (float)(x + 90 - 40 + 80), (float)(y + GameForm.EventTime * 1 + 15), 0 + 80 * ((GameForm.EventTime - 10) / 4 % 2), 160, 80, 25);
                    }
                    // The piece at the top centre changes at the same time as the falling sprites
                    // begin: a 31×19 image up to call 13, then a 36×14 one.
                    if (GameForm.EventTime <= 13)
                    {
                        g.DrawImage(GameForm.imgEvent[0], (float)(x + 90 - 15), (float)(y), 127, 105, 31, 19);
                    }
                    else
                    {
                        g.DrawImage(GameForm.imgEvent[0], (float)(x + 90 - 18), (float)(y), 127, 125, 36, 14);
                    }
                    // Vertical bob offsets. The index EventTime/18 % 4 holds each offset for 18
                    // calls, so one full bob takes 72 calls.
                    int[] yobiY = new int[]
					{
						0,
						1,
						0,
						-1
					};
                    // Besides bobbing, this sprite moves one pixel left for every 20 calls of
                    // EventTime.
                    g.DrawImage(GameForm.imgEvent[0], (float)(x + 32 - GameForm.EventTime / 20), (float)(y + 5 + yobiY[GameForm.EventTime / 18 % yobiY.Length]), 148, 142, 27, 12);
                    // Three column slices rise one after another. Each slice's counter, scaled by
                    // 30/100, indexes the offset table TEv[0]. For example, counter 10 gives index
                    // 3. An index past the end is held at the last entry, and a negative counter
                    // uses entry 0, so a slice waits while its counter is below zero.
                    for (j = 0; j < 3; j++)
                    {
                        int yy = 0;
                        if (GameForm.EventGraphAnime[j] >= 0)
                        {
                            // yy trims the top of the slice. It is drawn yy pixels lower with a
                            // height of 55-yy, so the bottom edge stays fixed at y+80 while a
                            // larger yy shows less of it.
                            if (GameForm.TEv[0].Length > GameForm.EventGraphAnime[j] * 30 / 100)
                            {
                                yy = GameForm.TEv[0][GameForm.EventGraphAnime[j] * 30 / 100];
                            }
                            else
                            {
                                yy = GameForm.TEv[0][GameForm.TEv[0].Length - 1];
                            }
                        }
                        else
                        {
                            yy = GameForm.TEv[0][0];
                        }
                        // The slices are 42, 42 and 43 pixels wide, taken from adjacent source
                        // columns 0, 42 and 84 and placed side by side starting at x+28, so
                        // together they form one 127-pixel image.
                        if (j == 0)
                        {
                            g.DrawImage(GameForm.imgEvent[0], (float)(x + 28), (float)(y + 80 - 55 + yy), 0, 105, 42, 55 - yy);
                        }
                        if (j == 1)
                        {
                            g.DrawImage(GameForm.imgEvent[0], (float)(x + 28 + 42), (float)(y + 80 - 55 + yy), 42, 105, 42, 55 - yy);
                        }
                        if (j == 2)
                        {
                            g.DrawImage(GameForm.imgEvent[0], (float)(x + 28 + 42 + 42), (float)(y + 80 - 55 + yy), 84, 105, 43, 55 - yy);
                        }
                        // The counter goes up on every draw call, so the rise speed is tied to how
                        // often DrawEvent runs.
                        GameForm.EventGraphAnime[j] += 1;
                    }
                }
            }
            else
            {
                // Graphic 1 uses the same rise logic as graphic 0, but with 51-pixel-tall slices
                // 32, 42 and 33 wide taken from source row 80, and cheering figures in style 2.
                if (GameForm.EventGraphic == 1 && GameForm.EventDrawHuman == 1)
                {
                    for (i = 0; i < 2; i++)
                    {
                        GameForm.DrawYorokobi(g, (int)(46 - (int)(i) * 16 - 1), (int)(y + 80 - 28), 0, 2, GameForm.KeyAnimeT);
                        GameForm.DrawYorokobi(g, (int)(179 + (int)(i) * 16 - 1), (int)(y + 80 - 28), 1, 2, GameForm.KeyAnimeT);
                    }
                    // The 22×15 sprite switches between source rows 80 and 96 every 16 ticks of
                    // KeyAnimeT rather than EventTime, so it keeps moving in time with the global
                    // key animation.
                    g.DrawImage(GameForm.imgEvent[0], (float)(x + 23), (float)(y + 3), 108, 80 + 16 * (GameForm.KeyAnimeT / 16 % 2), 22, 15);
                    for (j = 0; j < 3; j++)
                    {
                        int yy2 = 0;
                        if (GameForm.EventGraphAnime[j] >= 0)
                        {
                            if (GameForm.TEv[0].Length > GameForm.EventGraphAnime[j] * 30 / 100)
                            {
                                yy2 = GameForm.TEv[0][GameForm.EventGraphAnime[j] * 30 / 100];
                            }
                            else
                            {
                                yy2 = GameForm.TEv[0][GameForm.TEv[0].Length - 1];
                            }
                        }
                        else
                        {
                            yy2 = GameForm.TEv[0][0];
                        }
                        if (j == 0)
                        {
                            g.DrawImage(GameForm.imgEvent[0], (float)(x + 37), (float)(y + 80 - 51 + yy2), 0, 80, 32, 51 - yy2);
                        }
                        if (j == 1)
                        {
                            g.DrawImage(GameForm.imgEvent[0], (float)(x + 37 + 32), (float)(y + 80 - 51 + yy2), 32, 80, 42, 51 - yy2);
                        }
                        if (j == 2)
                        {
                            g.DrawImage(GameForm.imgEvent[0], (float)(x + 37 + 32 + 42), (float)(y + 80 - 51 + yy2), 74, 80, 33, 51 - yy2);
                        }
                        GameForm.EventGraphAnime[j] += 1;
                    }
                    // In this branch the jump value only goes up by one per call, with no reset.
                    GameForm.EventJumpY++;
                }
            }
            g.ClearClip();
            // A building index of -1 or lower means no building. Graphic 3 lifts the building 3
            // pixels so that it sits above the 38-pixel strip drawn last for that graphic.
            if (GameForm.EventKentiku >= 0)
            {
                i = 0;
                if (GameForm.EventGraphic == 3)
                {
                    i = -3;
                }
                GameForm.DrawKentiku(g, 65, y + 5 + i, GameForm.EventKentiku);
            }
            // The checks short-circuit from left to right, so ZyuminEnabled and ZyuminHuman are
            // indexed only when EventZyumin is ≥0. The resident is drawn only when its enabled
            // state is exactly 3 and its linked human entry is above 0.
            if ((GameForm.EventZyumin >= 0 && GameForm.ZyuminEnabled[GameForm.EventZyumin] == 3) && GameForm.HumanEnabled[(int)(GameForm.ZyuminHuman[GameForm.EventZyumin])] > 0)
            {
                g.DrawImage(GameForm.imgInterface[6], 65f, (float)(y + 5 - 3), 0, 0, 110, 75);
                // For the first 28 calls, fireworks play over the resident frame. From call 28 on,
                // a DrawFuki2 graphic replaces them, so the two never overlap.
                if (GameForm.EventTime < 28)
                {
                    GameForm.DrawHanabi(g, 120, y + 28, GameForm.EventTime, 4);
                }
                if (GameForm.EventTime >= 28)
                {
                    GameForm.DrawFuki2(g, 118, y + 36 - 27, 35);
                }
                GameForm.DrawHuman(g, 112, y + 36, GameForm.HumanFace(GameForm.ZyuminHuman[GameForm.EventZyumin]), GameForm.HumanBody(GameForm.ZyuminHuman[GameForm.EventZyumin]), 6, 0, 0);
            }
            // EventDrawBanzai is passed as the style argument. Any value above 0 both enables the
            // figures and chooses how they look.
            if (GameForm.EventDrawBanzai > 0)
            {
                for (j = 0; j < 2; j++)
                {
                    GameForm.DrawYorokobi(g, (int)(46 - (int)(j) * 16 - 1), (int)(y + 80 - 28), 0, GameForm.EventDrawBanzai, GameForm.KeyAnimeT);
                    GameForm.DrawYorokobi(g, (int)(179 + (int)(j) * 16 - 1), (int)(y + 80 - 28), 1, GameForm.EventDrawBanzai, GameForm.KeyAnimeT);
                }
            }
            // Tournament card: a 110×75 frame plus the bottom strip. The portrait is clipped to
            // the 93×59 inside of the frame. The name and the second label are drawn at fixed
            // screen y 102 and 121, not relative to y.
            if (GameForm.EventTaikai >= 0)
            {
                g.DrawImage(GameForm.imgInterface[6], 65f, (float)(y + 5 - 3), 0, 0, 110, 75);
                g.DrawImage(GameForm.imgEvent[0], (float)x, (float)(y + 80 - 38), 0, 80, 180, 38);
                g.SetClip(73f, (float)(y + 5 - 3 + 5), 93f, 59f);
                GameForm.DrawHuman(g, 141, y + 5 - 3 + 44, GameForm.TaikaiFace[GameForm.EventTaikai], GameForm.TaikaiBody[GameForm.EventTaikai], 6);
                g.ClearClip();
                g.SetColor(30, 30, 30);
                g.DrawString(GameForm.TaikaiName[GameForm.EventTaikai], 120f, 102f, 2);
                g.SetColor(30, 30, 255);
                g.DrawString(this.LF("10,+12,-32"), "開催決定", 108f, 121f, 2);
            }
            // Fireworks layer drawn over everything above for the first 56 calls when
            // EventDrawHanabi is 1.
            if (GameForm.EventDrawHanabi == 1 && GameForm.EventTime < 56)
            {
                GameForm.DrawHanabi(g, 120, y + 14, GameForm.EventTime, 4);
            }
            // This strip is drawn after the building, so it covers the building's lower edge for
            // graphic 3.
            if (GameForm.EventGraphic == 3)
            {
                g.DrawImage(GameForm.imgEvent[0], (float)x, (float)(y + 80 - 38), 0, 80, 180, 38);
            }
            // This single increment drives every EventTime-based threshold above, such as 13, 28
            // and 56. While EventTime is unchanged between calls, those effects repeat the same
            // frame.
            GameForm.EventTime++;
        }
        public override bool Finish()
        {
            return true;
        }
        public override bool Resume()
        {
            return true;
        }
        public void Print(string str)
        {
            Log.Info(str);
        }
        /// <summary>
        /// Runs once per frame. Returning true keeps the form active, and the Push or Pop branches
        /// pass on the form manager's result. Only the branch matching type_ runs, and in most
        /// branches one key action is handled per frame.
        /// </summary>
        public override bool Update()
        {
            this.untilActiveHide_ = false;
            // The wait countdown redraws every form each frame and returns early until it reaches
            // 0. Normal processing then continues in the same frame. For example, wait_=3 skips
            // two frames and handles input on the third.
            if (this.wait_ > 0)
            {
                this.formMan_.DrawAllForms();
                this.wait_--;
                if (this.wait_ > 0)
                {
                    return true;
                }
            }
            // The modulo wraps the counter to 0 on reaching int.MaxValue, so it never overflows
            // into negative values.
            this.loopCounter_ = (this.loopCounter_ + 1) % 2147483647;
            this.apdat_.resCom_.seb[1].Frame();
            this.apdat_.resCom_.seb[2].Frame();
            // Types 1 and 2 are a cyclic selection list. The else-if chain means that moving the
            // cursor, confirming and cancelling are handled one at a time, in that order of
            // priority.
            if (this.type_ == 1 || this.type_ == 2)
            {
                if (this.canvas_.CheckKeyRepeat(262144))
                {
                    // The cursor wraps in both directions. Adding Length before the modulo stops
                    // select_-1 from going negative at index 0.
                    this.select_ = (this.select_ + 1) % this.selectButtons_.Length;
                }
                else
                {
                    if (this.canvas_.CheckKeyRepeat(65536))
                    {
                        this.select_ = (this.select_ - 1 + this.selectButtons_.Length) % this.selectButtons_.Length;
                    }
                    else
                    {
                        if (this.canvas_.CheckKeyPulse(1048576))
                        {
                            // Confirming stores the chosen index in result_ for the form that
                            // opened this one. A type 2 form with choice 0 also opens
                            // GameDefines.URL_SITE before closing.
                            this.result_ = this.select_;
                            if (this.type_ == 2 && this.result_ == 0)
                            {
                                Canvas.OpenBrowser(GameDefines.URL_SITE);
                            }
                            return this.Pop();
                        }
                        else
                        {
                            if (this.apdat_.IsPushSoftLabel(3))
                            {
                                // Soft label 3 closes the form without setting result_, so result_
                                // keeps whatever value it already had.
                                return this.Pop();
                            }
                        }
                    }
                }
            }
            else
            {
                if (this.type_ == 3)
                {
                    // If a dialog was pushed earlier, its result is read once and dialog_ is
                    // cleared so it is not handled again. A result of -1 closes every menu form.
                    int result = 0;
                    if (this.dialog_ != null)
                    {
                        result = this.dialog_.result_;
                        this.dialog_ = null;
                        if (result == -1)
                        {
                            return this.apdat_.RemoveAllMenuForms();
                        }
                    }
                    int gyaku = 64;
                    // FrameMenu returns null when nothing was chosen, and otherwise an array of
                    // [id, arg]. Id 0 opens a type 4 submenu placed 64 pixels to the right and 19
                    // pixels lower for each row of the current selection. Any other id closes all
                    // menus.
                    int[] r = this.FrameMenu();
                    if (r != null)
                    {
                        int id = r[0];
                        int arg = r[1];
                        if (id == 0)
                        {
                            return this.Push(new SubForm(4, this.x_ + gyaku, this.y_ + 19 * this.select_ + 1));
                        }
                        else
                        {
                            return this.apdat_.RemoveAllMenuForms();
                        }
                    }
                    else
                    {
                        if (this.apdat_.IsPushSoftLabel(7))
                        {
                            // Soft label 7 goes straight to a type 7 form, the one that runs
                            // SaveGame further down.
                            return this.Push(new SubForm(7));
                        }
                    }
                }
                else
                {
                    if (this.type_ == 4)
                    {
                        // A dialog result of 0 means the first button was chosen. For dialog 99
                        // that opens the site and the menu stays. For the quit dialog it removes
                        // all forms. Any other result only clears dialog_.
                        if (this.dialog_ != null)
                        {
                            if (this.dialog_.result_ == 0)
                            {
                                if (this.dialog_.dialogId_ == 99)
                                {
                                    this.dialog_ = null;
                                    Canvas.OpenBrowser(GameDefines.URL_SITE);
                                }
                                else
                                {
                                    return this.formMan_.RemoveAllForms();
                                }
                            }
                            this.dialog_ = null;
                        }
                        int[] r = this.FrameMenu();
                        if (r != null)
                        {
                            int id = r[0];
                            int arg = r[1];
                            // Ids 1, 2 and 3 push types 7, 5 and 6. After the push, each falls
                            // through to RemoveAllMenuForms, and that result is returned. Other
                            // ids that are not 5 only close the menus.
                            if (id == 1)
                            {
                                this.Push(new SubForm(7));
                            }
                            else
                            {
                                if (id == 2)
                                {
                                    this.Push(new SubForm(5));
                                }
                                else
                                {
                                    if (id == 3)
                                    {
                                        this.Push(new SubForm(6));
                                    }
                                    else
                                    {
                                        // Id 5 is quit. When B_NeedCallSDKQuit is set,
                                        // TalkingDataGA handles the quit. Otherwise a two-button
                                        // confirmation is pushed, and this menu stays below it
                                        // until the dialog branch above reads the result.
                                        if (id == 5)
                                        {
                                            if (GameDefines.B_NeedCallSDKQuit)
                                            {
                                                TalkingDataGA.DoSDKCallQuit();
                                                return true;
                                            }
                                            this.dialog_ = MakeDialog("ゲームを終了します", "はい\tいいえ", 1);
                                            return this.Push(this.dialog_);
                                        }
                                    }
                                }
                            }
                            return this.apdat_.RemoveAllMenuForms();
                        }
                        else
                        {
                            // Soft label 11 asks for confirmation before opening the site. The
                            // first line of the message appears only when APPLI_TYPE is 0.
                            // dialogId_ 99 tells this dialog apart from the quit dialog when its
                            // result comes back.
                            if (this.apdat_.IsPushSoftLabel(11))
                            {
                                this.dialog_ = MakeDialog((Config.APPLI_TYPE != 0 ? string.Empty : "ゲームを終了して\n") + "サンプルサイトへ接続します", "はい\tいいえ");
                                this.dialog_.dialogId_ = 99;
                                return this.Push(this.dialog_);
                            }
                        }
                    }
                    else
                    {
                        // Type 12 is a three-row cyclic chooser, with the row kept in
                        // GameForm.StatusY so that it stays the same the next time the chooser
                        // opens. Every form is redrawn each frame, and after the key checks it
                        // returns without reaching the shared return at the end.
                        if (this.type_ == 12)
                        {
                            this.formMan_.DrawAllForms();
                            if (this.dialog_ != null)
                            {
                                // Row 1 or row 2 has already set result_ before its confirmation
                                // was pushed. A "yes" answer (0) therefore closes this form with
                                // that result, and any other answer leaves the chooser open.
                                if (this.dialog_.result_ == 0)
                                {
                                    return this.Pop();
                                }
                                this.dialog_ = null;
                            }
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
                            // This key cancels with result_ -1.
                            if (this.canvas_.CheckKeyPulse(4194304))
                            {
                                this.result_ = -1;
                                return this.Pop();
                            }
                            if (this.canvas_.CheckKeyPulse(1048576))
                            {
                                // Row 0 closes at once with result 0. Rows 1 and 2 record their
                                // index and then ask for confirmation, because continuing would
                                // overwrite or lose the current save data.
                                if (GameForm.StatusY == 0)
                                {
                                    this.result_ = 0;
                                    return this.Pop();
                                }
                                if (GameForm.StatusY == 1)
                                {
                                    this.result_ = 1;
                                    this.dialog_ = MakeDialog("今のセーブデータに\n上書きされます", "はい\tいいえ", 1);
                                    return this.Push(this.dialog_);
                                }
                                if (GameForm.StatusY == 2)
                                {
                                    this.result_ = 2;
                                    this.dialog_ = MakeDialog("今のセーブデータは\n消えてしまいます", "はい\tいいえ", 1);
                                    return this.Push(this.dialog_);
                                }
                            }
                            return true;
                        }
                        if (this.type_ == 5)
                        {
                            // Settings form. Four rows are cycled vertically, and each row's value
                            // is cycled horizontally within its range from nmax.
                            this.frame_ = (this.frame_ + 1) % 20;
                            int baseSelection = 4;
                            if (this.canvas_.CheckKeyRepeat(131072))
                            {
                                this.select_ = (this.select_ - 1 + baseSelection) % baseSelection;
                            }
                            if (this.canvas_.CheckKeyRepeat(524288))
                            {
                                this.select_ = (this.select_ + 1) % baseSelection;
                            }
                            // The values are rebuilt from sysSave_ every frame. Only rows 2 and 3
                            // are backed by save fields and written back. Rows 0 and 1 always
                            // start at 0.
                            int[] n = new int[]
							{
								0,
								0,
								this.apdat_.sysSave_.ints[2],
								this.apdat_.sysSave_.ints[3]
							};
                            int[] nmax = new int[]
							{
								2,
								2,
								6,
								6
							};
                            int old = n[this.select_];
                            if (this.canvas_.CheckKeyRepeat(65536))
                            {
                                n[this.select_] = (n[this.select_] - 1 + nmax[this.select_]) % nmax[this.select_];
                            }
                            if (this.canvas_.CheckKeyRepeat(262144))
                            {
                                n[this.select_] = (n[this.select_] + 1) % nmax[this.select_];
                            }
                            // Volume level 0–5 times 51 gives 0–255. For example, level 3 sets
                            // volume 153. Level 0 also mutes the channel. A change to row 3 plays
                            // a sample sound so the new level can be heard.
                            if (old != n[this.select_])
                            {
                                SoundPlayer SP = SoundPlayer.GetInstance();
                                if (this.select_ == 2)
                                {
                                    this.apdat_.sysSave_.ints[2] = n[this.select_];
                                    SP.SetVolume(0, this.apdat_.sysSave_.ints[2] * 51);
                                    SP.SetMute(0, this.apdat_.sysSave_.ints[2] == 0);
                                }
                                else
                                {
                                    if (this.select_ == 3)
                                    {
                                        this.apdat_.sysSave_.ints[3] = n[this.select_];
                                        SP.SetVolume(1, this.apdat_.sysSave_.ints[3] * 51);
                                        SP.SetMute(1, this.apdat_.sysSave_.ints[3] == 0);
                                        SP.Play(this.apdat_.resSound_.sound[7]);
                                    }
                                }
                            }
                            // On confirm or soft label 3, the system settings are saved. A failure
                            // is only logged when Config.PRINT is set, and the form closes either
                            // way.
                            if (this.apdat_.IsPushSoftLabel(3, 1048576))
                            {
                                try
                                {
                                    this.apdat_.SaveSystem();
                                }
                                catch (Exception result)
                                {
                                    if (Config.PRINT)
                                    {
                                        Log.Info(result);
                                    }
                                }
                                return this.Pop();
                            }
                        }
                        else
                        {
                            if (this.type_ == 6)
                            {
                                this.frame_ = (this.frame_ + 1) % 20;
                                this.frame2_ = (this.frame2_ + 1) % 2147483647;
                                int oldPage = this.page_;
                                // The manual page wraps over manualTexts_ in both directions. The
                                // text layout is reset and flushed only when the page has actually
                                // changed, not on every frame.
                                if (this.canvas_.CheckKeyPulse(1048576) || this.canvas_.CheckKeyRepeat(262144))
                                {
                                    this.page_ = (this.page_ + 1) % this.apdat_.manualTexts_.Length;
                                }
                                if (this.canvas_.CheckKeyRepeat(65536))
                                {
                                    this.page_ = (this.page_ - 1 + this.apdat_.manualTexts_.Length) % this.apdat_.manualTexts_.Length;
                                }
                                if (oldPage != this.page_)
                                {
                                    this.textLay_.SetText(this.apdat_.manualTexts_[this.page_]);
                                    this.textLay_.Flush();
                                }
                                if (this.apdat_.IsPushSoftLabel(3, 1048576))
                                {
                                    return this.Pop();
                                }
                            }
                            else
                            {
                                if (this.type_ == 7)
                                {
                                    // The save runs on the second Update, one frame after the form
                                    // first appears. saveState_ 2 then shows the result text until
                                    // confirmation, and a failure adds the exception text to the
                                    // message.
                                    if (this.saveState_ == 0)
                                    {
                                        this.saveState_ = 1;
                                    }
                                    else
                                    {
                                        if (this.saveState_ == 1)
                                        {
                                            try
                                            {
                                                this.apdat_.SaveGame();
                                                this.text_ = "ゲームセーブ完了";
                                            }
                                            catch (Exception result)
                                            {
                                                if (Config.PRINT)
                                                {
                                                    Log.Info(result);
                                                }
                                                this.text_ = "セーブに失敗しました" + result.ToString();
                                            }
                                            this.saveState_ = 2;
                                        }
                                        else
                                        {
                                            if (this.saveState_ == 2 && this.apdat_.IsPushSoftLabel(3, 1048576))
                                            {
                                                return this.Pop();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Type 8 closes itself after value1_ frames. A starting value
                                    // of 0 or lower closes it on the first Update.
                                    if (this.type_ == 8)
                                    {
                                        this.value1_--;
                                        if (this.value1_ <= 0)
                                        {
                                            return this.Pop();
                                        }
                                    }
                                    else
                                    {
                                        if (this.type_ == 9)
                                        {
                                            // In main mode 0, BGM 5 is started unless sound 4
                                            // reports state 2. In other modes, PlayBgm(SoundBGM)
                                            // is called on every frame.
                                            if (GameForm.MainMode == 0)
                                            {
                                                if (this.apdat_.resSound_.sound[4].GetState() != 2)
                                                {
                                                    this.apdat_.PlayBgm(5);
                                                }
                                            }
                                            else
                                            {
                                                this.apdat_.PlayBgm(GameForm.SoundBGM);
                                            }
                                            // Counts how many of the four direction keys are held.
                                            // With two or more held, the key buffer is cleared so
                                            // conflicting directions are dropped, except when
                                            // ModeForm is 4.
                                            int counter = 0;
                                            if (this.canvas_.CheckKeyState(131072))
                                            {
                                                counter++;
                                            }
                                            if (this.canvas_.CheckKeyState(524288))
                                            {
                                                counter++;
                                            }
                                            if (this.canvas_.CheckKeyState(65536))
                                            {
                                                counter++;
                                            }
                                            if (this.canvas_.CheckKeyState(262144))
                                            {
                                                counter++;
                                            }
                                            if (counter > 1 && GameForm.ModeForm != 4)
                                            {
                                                this.canvas_.ClearKeyBuffer();
                                            }
                                            this.Update1();
                                            this.Update2();
                                            this.Update3();
                                            GameForm.SoftKeyChange();
                                            this.SetSoftLabel(GameForm.SoftLabelTemp1, GameForm.SoftLabelTemp2);
                                            this.canvas_.UpdateSoftLabel();
                                            // In a DEBUG build, holding the key named TITLE_HEIGHT
                                            // runs MainProcess 20 times per frame, or 400 times
                                            // with key 32 also held, and sets ModeFormZenkai to
                                            // -1.
                                            int count = 1;
                                            if (Config.DEBUG && this.canvas_.CheckKeyState(TITLE_HEIGHT))
                                            {
                                                GameForm.ModeFormZenkai = -1;
                                                count = 20;
                                                if (this.canvas_.CheckKeyState(32))
                                                {
                                                    count = 400;
                                                }
                                            }
                                            for (int i = 0; i < count; i++)
                                            {
                                                this.MainProcess();
                                            }
                                            // ZenkaiForm remembers the ModeForm drawn last. Every
                                            // form is redrawn only when the mode changes, not on
                                            // every frame.
                                            if (this.ZenkaiForm != GameForm.ModeForm)
                                            {
                                                this.formMan_.DrawAllForms();
                                                this.ZenkaiForm = GameForm.ModeForm;
                                            }
                                            // When both ModeForm and ModeMenu are 0, the soft
                                            // labels are blanked and this form pops itself. The
                                            // Pop result is ignored, and Update still returns
                                            // true.
                                            if (GameForm.ModeForm == 0 && GameForm.ModeMenu == 0)
                                            {
                                                GameForm.SoftLabelTemp1 = " ";
                                                GameForm.SoftLabelTemp2 = " ";
                                                this.Pop();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// One game tick of counters. KeyAnimeT always advances and wraps at 100000. KeyAnimeMain
        /// and KeyAnimeBird advance only when no form or menu is open and PointerMode allows it,
        /// and both wrap at 10000. FormTime goes up with no wrap.
        /// </summary>
        public void MainProcess()
        {
            int i = 0;
            GameForm.KeyAnimeT++;
            GameForm.KeyAnimeT %= 100000;
            if (GameForm.ModeForm == 0 && GameForm.ModeMenu == 0 && (GameForm.PointerMode != 1 && GameForm.PointerMode != 2) && GameForm.PointerMode != 3 && GameForm.PointerMode != 4)
            {
                GameForm.KeyAnimeMain++;
                GameForm.KeyAnimeMain %= 10000;
            }
            // Unlike KeyAnimeMain, this counter still advances when PointerMode is 2. It stops
            // only for PointerMode 1, 3 and 4.
            if (GameForm.ModeForm == 0 && GameForm.ModeMenu == 0 && GameForm.PointerMode != 1 && GameForm.PointerMode != 3 && GameForm.PointerMode != 4)
            {
                GameForm.KeyAnimeBird++;
                GameForm.KeyAnimeBird %= 10000;
            }
            GameForm.FormTime++;
        }
    }
}
