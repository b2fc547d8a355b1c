// Stand-in for the maker's framework (bririlin): a form on the form stack, rewritten from its callers.
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace bririlin.unity.form {
    public class FormBase : TouchValueAccessor {
        public const int KEY_LEFT = 1 << 16;
        public const int KEY_UP = 1 << 17;
        public const int KEY_RIGHT = 1 << 18;
        public const int KEY_DOWN = 1 << 19;
        public const int KEY_A = 1 << 20;
        public const int KEY_C = 1 << 22;

        private readonly int id_;
        internal readonly string[] softLabels_ = new string[4];

        public FormBase(int id) {
            id_ = id;
        }

        public int GetId() {
            return id_;
        }

        public virtual bool Init() {
            return true;
        }

        public virtual bool Update() {
            return false;
        }

        public virtual void Draw(Graphics g) {
        }

        public virtual bool Resume() {
            return true;
        }

        public virtual bool Finish() {
            return true;
        }

        public virtual bool CheckMainWindow() {
            return true;
        }

        public virtual int GetTouchValue(int type, int index) {
            return 0;
        }

        public virtual void SetTouchValue(int type, int value) {
        }

        public bool Push(FormBase form) {
            return FormManagerBase.GetInstance().Push(form);
        }

        public bool Pop() {
            FormManagerBase man = FormManagerBase.GetInstance();
            return man.GetTopForm() == this && man.Pop();
        }

        public string GetSoftLabel(int key) {
            return softLabels_[key];
        }

        public void SetSoftLabel(string left, string right, string left2 = null, string right2 = null) {
            softLabels_[0] = left;
            softLabels_[1] = right;
            softLabels_[2] = left2;
            softLabels_[3] = right2;
            FormManagerBase man = FormManagerBase.GetInstance();
            if (man != null && man.GetTopForm() == this) {
                Canvas.GetInstance().UpdateSoftLabel();
            }
        }
    }
}
