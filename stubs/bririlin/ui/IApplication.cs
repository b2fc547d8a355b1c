// Stand-in for the maker's framework (bririlin): the running application, a 480x800 screen at scale ratio 200 %.
using bririlin.unity.form;

namespace bririlin.unity.ui {
    public class IApplication {
        private static IApplication current_;
        private int orientation_;

        public IApplication() {
            current_ = this;
        }

        public static IApplication GetCurrentApp() {
            return current_;
        }

        public int GetWidth() {
            return 480;
        }

        public int GetHeight() {
            return 800;
        }

        public int GetScaleRatio(bool side) {
            return 200;
        }

        public int GetOrientation() {
            return orientation_ < 0 ? 0 : orientation_;
        }

        public void SetOrientation(int orientation) {
            orientation_ = orientation;
        }

        public bool IsSide() {
            return false;
        }

        public static string GetProperty(string key) {
            return key == "Platform" ? System.Environment.OSVersion.VersionString : "";
        }

        public void Terminate() {
            FormManagerBase man = FormManagerBase.GetInstance();
            if (man != null) {
                man.RemoveAllForms();
            }
        }
    }
}
