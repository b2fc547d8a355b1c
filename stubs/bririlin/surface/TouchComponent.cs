// Stand-in for the maker's framework (bririlin): one touch area registered while a frame is drawn.
namespace bririlin.unity.surface
{
    public class TouchComponent
    {
        public int id;
        public int value;
        public int x;
        public int y;
        public int width;
        public int height;
        public TouchOption option;
        public int paintX;
        public int paintY;
        public int paintFrame;

        public TouchComponent(int id, int x, int y, int width, int height, int value, TouchOption option)
        {
            this.id = id;
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            this.value = value;
            this.option = option;
        }

        public static long GetKey(int id, int value)
        {
            return ((long) id << 32) | (uint) value;
        }

        public long GetKey()
        {
            return GetKey(id, value);
        }

        public int GetPriority()
        {
            if (Check(8))
            {
                return 1;
            }
            return Check(2) ? -1 : 0;
        }

        public bool Check(int flag)
        {
            return (option != null) && ((option.flag & flag) != 0);
        }

        public void SetPaint(int x, int y)
        {
            paintX = x;
            paintY = y;
        }

        public void SetPaint(int x, int y, int frame)
        {
            SetPaint(x, y);
            paintFrame = frame;
        }

        internal bool Contains(int px, int py)
        {
            return px >= x && py >= y && px < x + width && py < y + height;
        }

        internal bool IsDrag()
        {
            return (option != null) && ((option.dragCell != null) || (option.dragGridW > 0) || (option.dragGridH > 0));
        }
    }
}
