using bririlin.unity.surface;

namespace surface
{
    // One touch ripple on a surface: where, what it follows, and how old it is.
    public class TouchEffect
    {
        public const int LIFE = 8;

        public int id_;
        public float x_;
        public float y_;
        public float vx_;
        public int[] arg_;
        public object[] image_;
        public TouchComponent component_;
        public int frame_;

        public TouchEffect(int id, float x, float y, TouchComponent c, object[] image)
        {
            id_ = id;
            x_ = x;
            y_ = y;
            component_ = c;
            image_ = image;
        }

        // Ages the effect one frame; false once it is over.
        public bool Update()
        {
            x_ += vx_;
            frame_++;
            return frame_ < LIFE;
        }
    }
}
