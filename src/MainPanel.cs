using System;
using bririlin.unity.ui;

namespace form {
    // The phone's text-entry box: takes what the player types (Canvas.TakeInputText) and hands it to done.
    // An empty entry is a cancel (done(null)), which every caller handles by keeping the old name.
    public class MainPanel {
        private static MainPanel pending_;
        private readonly string title_;
        private readonly string text_;
        private readonly int max_;
        private Canvas canvas_;
        private Action<string> done_;

        public MainPanel(string title, string text, int max) {
            title_ = title;
            text_ = text;
            max_ = max;
        }

        public void Show(Canvas canvas, Action<string> done) {
            canvas_ = canvas;
            done_ = done;
            pending_ = this;
            Poll();
        }

        public static void Poll() {
            MainPanel panel = pending_;
            string text;
            if (panel == null || !panel.canvas_.TakeInputText(out text)) {
                return;
            }
            pending_ = null;
            if (string.IsNullOrEmpty(text)) {
                text = null;
            } else if (panel.max_ > 0 && text.Length > panel.max_) {
                text = text.Substring(0, panel.max_);
            }
            panel.done_(text);
        }
    }
}
