// Stand-in for the maker's framework (bririlin): the form stack, rewritten from its callers.
using System.Collections.Generic;
using System.Diagnostics;
using bririlin.unity.ui;

namespace bririlin.unity.form {
    public class FormManagerBase {
        private static FormManagerBase instance_;

        private readonly List<FormBase> forms_ = new List<FormBase>();
        private readonly List<Graphics.DrawnText> lowerTexts_ = new List<Graphics.DrawnText>();
        private readonly Queue<long> frameTimes_ = new Queue<long>();
        private readonly Stopwatch clock_ = Stopwatch.StartNew();
        private FormBase current_;
        private bool drawAll_ = true;
        private bool started_;
        private int targetFps_ = 30;

        protected FormManagerBase() {
            instance_ = this;
        }

        public static FormManagerBase GetInstance() {
            return instance_;
        }

        public void SetTargetFps(int fps) {
            targetFps_ = fps;
        }

        public int GetFps() {
            return frameTimes_.Count;
        }

        public bool IsPause() {
            return false;
        }

        public bool IsCapturing() {
            return false;
        }

        public bool IsTerminated() {
            return started_ && forms_.Count == 0;
        }

        public FormBase GetTopForm() {
            return forms_.Count == 0 ? null : forms_[forms_.Count - 1];
        }

        public FormBase GetCurrentForm() {
            return current_ ?? GetTopForm();
        }

        public FormBase GetForm(int index) {
            return forms_[index];
        }

        public int GetFormIndex(FormBase form) {
            return forms_.IndexOf(form);
        }

        public int GetFormsNum() {
            return forms_.Count;
        }

        public bool Push(FormBase form) {
            form.Init();
            forms_.Add(form);
            started_ = true;
            Changed();
            return true;
        }

        public bool Pop() {
            FormBase top = GetTopForm();
            if (top == null) {
                return false;
            }
            top.Finish();
            forms_.Remove(top);
            FormBase below = GetTopForm();
            if (below != null) {
                below.Resume();
            }
            Changed();
            return true;
        }

        public void ChangeCurrentForm(FormBase form, bool keepBelow) {
            FormBase cur = GetCurrentForm();
            int index = keepBelow && cur != null ? forms_.IndexOf(cur) : 0;
            for (int i = forms_.Count - 1; i >= index && i >= 0; i--) {
                FormBase f = forms_[i];
                forms_.RemoveAt(i);
                f.Finish();
            }
            form.Init();
            forms_.Add(form);
            started_ = true;
            if (current_ != null) {
                current_ = form;
            }
            Changed();
        }

        public bool RemoveAllForms() {
            for (int i = forms_.Count - 1; i >= 0; i--) {
                FormBase f = forms_[i];
                forms_.RemoveAt(i);
                f.Finish();
            }
            Changed();
            return true;
        }

        public void DrawAllForms() {
            drawAll_ = true;
        }

        public virtual void Resume() {
            FormBase top = GetTopForm();
            if (top != null) {
                top.Resume();
            }
            drawAll_ = true;
        }

        private void Changed() {
            drawAll_ = true;
            FormBase top = GetTopForm();
            Canvas.GetInstance().ShowSoftLabels(top == null ? new string[4] : top.softLabels_);
        }

        public void Update() {
            Canvas.GetInstance().Tick();
            long now = clock_.ElapsedMilliseconds;
            frameTimes_.Enqueue(now);
            while (frameTimes_.Peek() <= now - 1000) {
                frameTimes_.Dequeue();
            }
            FormBase top = GetTopForm();
            if (top == null) {
                return;
            }
            PreUpdate();
            current_ = top;
            try {
                top.Update();
            } finally {
                current_ = null;
            }
            Updated();
        }

        public void Draw(Graphics g) {
            PreDraw();
            Graphics prev = Graphics.current_;
            Graphics.current_ = g;
            try {
                int top = forms_.Count - 1;
                if (top >= 0) {
                    if (drawAll_) {
                        drawAll_ = false;
                        lowerTexts_.Clear();
                        int bottom = forms_[top].CheckMainWindow() ? top : top - 1;
                        while (bottom > 0 && !forms_[bottom].CheckMainWindow()) {
                            bottom--;
                        }
                        int ox = g.GetOriginX();
                        int oy = g.GetOriginY();
                        int mark = Graphics.Texts.Count;
                        for (int i = bottom; i < top; i++) {
                            current_ = forms_[i];
                            forms_[i].Draw(g);
                        }
                        lowerTexts_.AddRange(Graphics.Texts.GetRange(mark, Graphics.Texts.Count - mark));
                        g.SetOrigin(ox, oy);
                        g.ClearClip();
                    } else {
                        Graphics.Texts.AddRange(lowerTexts_);
                    }
                    current_ = forms_[top];
                    forms_[top].Draw(g);
                }
            } finally {
                current_ = null;
                Graphics.current_ = prev;
            }
            Canvas.GetInstance().DrawSoftLabels();
            Drawn();
        }

        protected virtual void PreUpdate() {
        }

        protected virtual void Updated() {
        }

        protected virtual void PreDraw() {
        }

        protected virtual void Drawn() {
        }

        protected virtual bool DoTerminationDialog() {
            Dialog dialog = new Dialog(Dialog.DIALOG_YESNO, "終了");
            dialog.SetText("アプリを終了しますか？");
            if (dialog.Show() == Dialog.BUTTON_YES) {
                RemoveAllForms();
            }
            return true;
        }
    }
}
