// Stand-in for the maker's framework (bririlin): the canvas that holds the keys, the soft labels and the calls that would reach the phone.
using System;
using System.Collections.Generic;
using bririlin.unity.form;

namespace bririlin.unity.ui {
    public class Canvas {
        private static Canvas instance_;

        private int down_;
        private int pressed_;
        private int decided_;
        private int state_;
        private int pulse_;
        private int repeat_;
        private int consumed_;
        private readonly int[] held_ = new int[32];
        private int repeatInterval_ = 10;
        private int doubleInterval_ = 4;
        private bool linearFilter_;
        private readonly string[] softLabels_ = new string[4];
        private readonly Queue<string> inputTexts_ = new Queue<string>();
        private Graphics g_;
        private ScreenRotation surfaceManager_;

        public static Canvas GetInstance() {
            if (instance_ == null) {
                instance_ = new Canvas();
            }
            return instance_;
        }

        public void KeyDown(int key, bool release) {
            pressed_ |= key;
            if (!release) {
                down_ |= key;
            }
        }

        public void KeyUp(int key) {
            down_ &= ~key;
        }

        public void KeyClick(int key) {
            pressed_ |= key;
        }

        public void Tick() {
            state_ = down_ | pressed_;
            pulse_ = pressed_;
            repeat_ = 0;
            for (int i = 0; i < 32; i++) {
                int bit = 1 << i;
                if ((state_ & bit) == 0) {
                    held_[i] = 0;
                } else if ((pressed_ & bit) != 0) {
                    held_[i] = 0;
                    repeat_ |= bit;
                } else {
                    held_[i]++;
                    if (repeatInterval_ > 0 && held_[i] % repeatInterval_ == 0) {
                        repeat_ |= bit;
                    }
                }
            }
            decided_ &= state_ & ~pressed_;
            pulse_ &= ~decided_;
            repeat_ &= ~decided_;
            pressed_ = 0;
            consumed_ = 0;
        }

        // A press is one event: once a check has taken it, later checks in the same frame do not see it again.
        private bool Take(int keys, int key) {
            int hit = keys & key & ~consumed_;
            consumed_ |= hit;
            return hit != 0;
        }

        public bool CheckKeyPulse(int key) {
            return Take(pulse_, key);
        }

        public bool CheckKeyRepeat(int key) {
            return Take(repeat_, key);
        }

        public bool CheckKeyState(int key) {
            return (state_ & key) != 0;
        }

        public int GetKeypadState() {
            return state_;
        }

        public void DecideKeyState() {
            decided_ = state_;
            pulse_ = 0;
            repeat_ = 0;
        }

        public void ClearKeyBuffer() {
            pressed_ = 0;
            pulse_ = 0;
            repeat_ = 0;
        }

        public void SetKeyRepeatInterval(int frames) {
            repeatInterval_ = frames;
        }

        public void SetKeyDoubleInterval(int frames) {
            doubleInterval_ = frames;
        }

        internal void ShowSoftLabels(string[] labels) {
            for (int i = 0; i < softLabels_.Length; i++) {
                softLabels_[i] = labels[i];
            }
        }

        public void UpdateSoftLabel() {
            FormManagerBase man = FormManagerBase.GetInstance();
            FormBase top = man == null ? null : man.GetTopForm();
            if (top != null) {
                ShowSoftLabels(top.softLabels_);
            }
        }

        internal void DrawSoftLabels() {
            IApplication app = IApplication.GetCurrentApp();
            int w = app.GetWidth() * 100 / app.GetScaleRatio(false);
            int y = app.GetHeight() * 100 / app.GetScaleRatio(false);
            Font font = new Font();
            Graphics.Record(softLabels_[0], 0, y);
            if (softLabels_[1] != null) {
                Graphics.Record(softLabels_[1], w - font.StringWidth(softLabels_[1]), y);
            }
        }

        public void SetLinearFilterEnable(bool bEnable) {
            linearFilter_ = bEnable;
        }

        public bool IsLinearFilterEnable() {
            return linearFilter_;
        }

        public Graphics BeginPaint() {
            if (g_ == null) {
                g_ = new Graphics();
            }
            return g_;
        }

        public ScreenRotation GetSurfaceManager() {
            if (surfaceManager_ == null) {
                surfaceManager_ = new ScreenRotation();
            }
            return surfaceManager_;
        }

        public void InputText(string text) {
            inputTexts_.Enqueue(text ?? "");
        }

        public bool TakeInputText(out string text) {
            if (inputTexts_.Count == 0) {
                text = null;
                return false;
            }
            text = inputTexts_.Dequeue();
            return true;
        }

        public void ImeOnBlock(string text, int mode, int type) {
            Console.WriteLine("[IME] " + text);
            string[] lines = (text ?? "").Split('\n');
            for (int i = 0; i < lines.Length; i++) {
                if (lines[i].Trim().Length > 0) {
                    Graphics.pending_.Add(new Graphics.DrawnText(lines[i], 0, 14 * i));
                }
            }
        }

        public static void VersionUp(string url) {
            Console.WriteLine("[VersionUp] " + url);
        }

        public static void OpenBrowser(string url) {
            Console.WriteLine("[OpenBrowser] " + url);
        }
    }

    public class ScreenRotation {
        private int orientation_ = -2;

        public bool CheckScreenRotation(bool force) {
            int o = IApplication.GetCurrentApp().GetOrientation();
            bool changed = force || o != orientation_;
            orientation_ = o;
            return changed;
        }
    }
}
