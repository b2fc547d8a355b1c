using bririlin.unity.ui;

namespace surface
{
    // The on-screen pad beside the game area (mode 2 = pads at the sides). This screen has none (mode 0).
    public class GamePad
    {
        private static GamePad instance_;

        internal int mode_ = 0;
        internal int sideSize_ = 0;
        public bool hide_ = false;
        public bool visibleTouchRange_ = false;

        public static GamePad GetInstance()
        {
            if (instance_ == null)
            {
                instance_ = new GamePad();
            }
            return instance_;
        }

        public int GetMode()
        {
            return mode_;
        }

        public int GetSideSize()
        {
            return sideSize_;
        }

        public int GetScaleRatio()
        {
            return IApplication.GetCurrentApp().GetScaleRatio(false);
        }
    }
}
