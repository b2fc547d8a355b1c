/*
 * Title screen for choosing one of two save slots, then continuing, starting a new game or
 * deleting that slot. Update first reads the result of a slot menu pushed on an earlier call,
 * otherwise it moves the selection or acts on the select key. Draw reads each slot from sysSave_:
 * ints[6+slot] holds the date (-1 when empty), strs[2+slot] a name and strs[4+slot] money. The
 * selection lives in the static selectSave_, which Get/SetTouchValue also read and write, so taps
 * and keys share it.
 */
using System;
using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;
using surface;

namespace form
{
    public class TitleForm : MyFormBase
    {
        private const int SLOTS = 2;

        internal static int selectSave_;

        /// <summary>
        /// Non-null only between pushing the slot menu and the next Update that reads its result.
        /// </summary>
        private SubForm menu_;

        public TitleForm() : base(1)
        {
        }

        public override bool Init()
        {
            base.Init();
            SetSoftLabel(0, 0);
            GameForm.MainMode = 0;
            GameForm.ModeForm = 0;
            GameForm.ModeMenu = 0;
            menu_ = null;
            return true;
        }

        public override bool Update()
        {
            base.Update();
            if (menu_ != null)
            {
                // back from the slot menu SubForm(12)
                int result = menu_.result_;
                // Cleared before acting so the result is used once: 0 continues, 1 starts new, 2
                // deletes the slot and stays here, and any other value just returns.
                menu_ = null;
                if (result == 0)
                {
                    return Continue();
                }
                if (result == 1)
                {
                    return StartNew();
                }
                if (result == 2)
                {
                    apdat_.DeleteGame(selectSave_);
                }
                return true;
            }
            if (canvas_.CheckKeyRepeat(131072))
            {
                // Adding SLOTS keeps the operand non-negative, since C# % keeps a negative sign:
                // from 0, (0-1+2)%2 gives 1.
                selectSave_ = (selectSave_ - 1 + SLOTS) % SLOTS;
            }
            if (canvas_.CheckKeyRepeat(524288))
            {
                selectSave_ = (selectSave_ + 1) % SLOTS;
            }
            if (canvas_.CheckKeyPulse(1048576))
            {
                // An empty slot skips the menu and starts a new game directly.
                if (Empty(selectSave_))
                {
                    return StartNew();
                }
                GameForm.StatusY = 0;
                menu_ = new SubForm(12);
                return Push(menu_);
            }
            return true;
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            // Centres the 240x240 layout: a 320-wide game gives ox = 40.
            int ox = (view_.GetGameWidth() - 240) / 2;
            int oy = (view_.GetGameHeight() - 240) / 2;
            g.SetOrigin(0, 0);
            g.SetColor(11, 179, 255);
            g.FillRect(0, 0, view_.GetGameWidth(), view_.GetGameHeight());
            g.SetOrigin(ox, oy);
            if (apdat_.resTitle_ != null && apdat_.resTitle_.img[0] != null)
            {
                Image bg = apdat_.resTitle_.img[0];
                g.DrawImage(bg, (240 - (int) bg.GetWidth()) / 2, 0, 0, 0, (int) bg.GetWidth(), (int) bg.GetHeight());
            }
            g.SetColor(255, 255, 255);
            DrawStringShadow(g, "財閥タウンズＶ" + (Config.TRIAL_VERSION ? " Lite" : ""), 120, 50, FONT.HCENTER);
            for (int i = 0; i < SLOTS; i++)
            {
                int y = 106 + i * 64;
                g.SetColor(i == selectSave_ ? Graphics.GetColorOfRGB(254, 255, 71) : Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(20, y, 200, 56);
                g.SetColor(7, 7, 7);
                g.DrawString(LT("ｾｰﾌﾞﾃﾞｰﾀ<0>", "" + (i + 1)), 28, y + 4);
                // The date packs year*10000 + month*100 + week, so 30412 shows year 3, month 4,
                // week 12.
                int date = apdat_.sysSave_.ints[6 + i];
                if (date == -1)
                {
                    g.DrawString("データなし", 28, y + 22);
                }
                else
                {
                    long money;
                    // A failed parse leaves money at 0; it is shown in units of 10000.
                    long.TryParse(apdat_.sysSave_.strs[4 + i], out money);
                    g.DrawString(LT("<0>年 <1>月 <2>週", date / 10000 + "\t" + date / 100 % 100 + "\t" + date % 100), 212, y + 4, FONT.RIGHT);
                    g.DrawString(apdat_.sysSave_.strs[2 + i], 28, y + 22);
                    g.DrawString(YEN("万円", money / 10000), 212, y + 38, FONT.RIGHT);
                }
                GameView.AddTouch(g, GameView.ID_TITLEMENU, 20, y, 200, 56, i);
            }
            g.SetOrigin(0, 0);
        }

        public override int GetTouchValue(int type, int index)
        {
            // Only the high 16 bits of type are compared, so any low-bit value still matches the
            // selection menu.
            if ((type & -65536) == GameView.VALUE_SELMENU)
            {
                return selectSave_;
            }
            return base.GetTouchValue(type, index);
        }

        public override void SetTouchValue(int type, int value)
        {
            if ((type & -65536) == GameView.VALUE_SELMENU)
            {
                selectSave_ = value;
                return;
            }
            base.SetTouchValue(type, value);
        }

        private bool Empty(int slot)
        {
            return apdat_.sysSave_.ints[6 + slot] == -1;
        }

        private bool Continue()
        {
            if (Empty(selectSave_))
            {
                return true;
            }
            try
            {
                apdat_.LoadGame(selectSave_);
            }
            catch (Exception e)
            {
                if (Config.PRINT)
                {
                    Log.Info(e);
                }
                // A failed load shows a message form and leaves the title current; the exception
                // is logged only when Config.PRINT is set.
                return Push("ロードに失敗しました");
            }
            // GameForm state is reset before the current form is replaced by the frmGame_ that
            // Main.Start created.
            GameForm.EventGChange(0, 0);
            GameForm.EventGChange(1, 1);
            GameForm.EventGChange(2, 2);
            GameForm.SeadonChange();
            GameForm.SoundBGM = GameForm.SoundMainBGM();
            GameForm.KeyPress = 0;
            GameForm.ModeForm = 0;
            GameForm.ModeMenu = 0;
            GameForm.MainMode = 1;
            formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
            return true;
        }

        private bool StartNew()
        {
            GameForm.MainMode = 0;
            GameForm.ModeMenu = 0;
            // A new game does not leave the title form; it sets ModeForm to 21 and pushes
            // SubForm(9) on top.
            GameForm.ModeForm = 21;
            GameForm.FormX = 0;
            GameForm.FormY = 0;
            GameForm.StatusY = 0;
            return Push(new SubForm(9));
        }
    }
}
