// Stand-in for the maker's framework (bririlin): a raw pointer event (down, move, up) at a game-area point.
namespace bririlin.unity.surface
{
    public class MotionEvent
    {
        public const int ACTION_DOWN = 0;
        public const int ACTION_UP = 1;
        public const int ACTION_MOVE = 2;

        private int action_;
        private int x_;
        private int y_;

        public MotionEvent(int action, int x, int y)
        {
            action_ = action;
            x_ = x;
            y_ = y;
        }

        public int GetAction()
        {
            return action_;
        }

        public int GetX()
        {
            return x_;
        }

        public int GetY()
        {
            return y_;
        }
    }
}
