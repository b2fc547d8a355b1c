// Stand-in for the maker's framework (bririlin): the options of a touch area, rewritten from its callers.
namespace bririlin.unity.surface
{
    public class TouchOption
    {
        // flag bits: 1 pass-through (gets events besides the hit area), 2 low priority, 4 keeps the touch while dragging,
        // 8 high priority, 16 marker, 32 not clipped to the screen, 64 not registered (the rest are GameView's drawing bits)
        public int flag;
        public int[] args;
        public int[] margin;
        public int[] keys;
        public int[] extendValues;
        public int collisionBits;
        public int[] dragCell;
        public float dragGridW;
        public float dragGridH;

        public static TouchOption Create()
        {
            return new TouchOption();
        }

        public static TouchOption Create(int flag)
        {
            TouchOption opt = new TouchOption();
            opt.flag = flag;
            return opt;
        }

        public static TouchOption Create(int[] args)
        {
            TouchOption opt = new TouchOption();
            opt.args = args;
            return opt;
        }

        public static TouchOption Create(int arg0, int arg1, int arg2)
        {
            return Create(new int[] { arg0, arg1, arg2 });
        }

        public static TouchOption Drag(int gridW, int gridH)
        {
            TouchOption opt = new TouchOption();
            opt.dragGridW = gridW;
            opt.dragGridH = gridH;
            return opt;
        }

        public static TouchOption Drag(int x, int y, int w, int h, int cols, int rows)
        {
            TouchOption opt = new TouchOption();
            opt.dragCell = new int[] { x, y, w, h, cols, rows };
            return opt;
        }

        public TouchOption Flag(int flag)
        {
            this.flag = flag;
            return this;
        }

        public TouchOption Margin(int left, int right, int top, int bottom)
        {
            margin = new int[] { left, right, top, bottom };
            return this;
        }

        public TouchOption ExtendValues(int value)
        {
            int n = extendValues == null ? 0 : extendValues.Length;
            int[] v = new int[n + 1];
            if (n > 0)
            {
                System.Array.Copy(extendValues, v, n);
            }
            v[n] = value;
            extendValues = v;
            return this;
        }
    }
}
