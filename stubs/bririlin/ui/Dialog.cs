// Stand-in for the maker's framework (bririlin): the phone's native message box; it prints its text and shows it in the next frame's texts.
// A yes/no box is answered Yes when the select key is down as it opens, No otherwise.
using System;

namespace bririlin.unity.ui {
    public class Dialog {
        internal const int DIALOG_YESNO = 3;
        internal const int DIALOG_YESNOCANCEL = 4;
        internal const int BUTTON_OK = 1;
        internal const int BUTTON_YES = 4;
        internal const int BUTTON_NO = 8;

        private readonly int type_;
        private readonly string title_;
        private string text_ = "";

        public Dialog(int type, string title) {
            type_ = type;
            title_ = title;
        }

        public void SetText(string text) {
            text_ = text ?? "";
        }

        public int Show() {
            Console.WriteLine("[Dialog] " + title_ + ": " + text_.Replace("\n", " "));
            string[] lines = (title_ + "\n" + text_).Split('\n');
            for (int i = 0; i < lines.Length; i++) {
                if (lines[i].Trim().Length > 0) {
                    Graphics.pending_.Add(new Graphics.DrawnText(lines[i], 0, 14 * i));
                }
            }
            if (type_ == DIALOG_YESNO || type_ == DIALOG_YESNOCANCEL) {
                return (Canvas.GetInstance().GetKeypadState() & (1 << 20)) != 0 ? BUTTON_YES : BUTTON_NO;
            }
            return BUTTON_OK;
        }
    }
}
