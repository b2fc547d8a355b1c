// Stand-in for the maker's framework (bririlin): one touch event handed to a touch area, rewritten from its callers.
namespace bririlin.unity.surface
{
    public class TouchEvent
    {
        public const int TYPE_DOWN = 0;
        public const int TYPE_UP = 1;
        public const int TYPE_OVER = 2;
        public const int TYPE_CLICK = 5;
        public const int TYPE_LEAVE = 6;
        public const int TYPE_MOVE = 7;
        public const int TYPE_GRID_DRAG = 8;
        public const int TYPE_CELL_DRAG = 9;
        public const int TYPE_END = 10;
        public const int TYPE_PINCH = 12;
        public const int TYPE_PRESS = 13;

        public int type;
        public TouchComponent component;
        public int x;
        public int y;
        public int dx;
        public int dy;
        public int pinch;

        public TouchEvent(int type, TouchComponent component, int x, int y, int dx, int dy)
        {
            this.type = type;
            this.component = component;
            this.x = x;
            this.y = y;
            this.dx = dx;
            this.dy = dy;
        }
    }
}
