// Stand-in for the maker's framework (bririlin): an offscreen image that the game's render delegates draw into at the start of the frame after it is drawn.
using bririlin.unity.ui;

namespace bririlin.unity.graphics {
    public class Offscreen {
        public delegate bool RenderFunc(Graphics g, Offscreen offscreen);

        public delegate void LayoutFunc(out int width, out int height, out bririlin.unity.ui.Image.Format format, out bririlin.unity.ui.Image.Filter filter);

        private readonly RenderFunc render_;
        private readonly RenderFunc staticRender_;
        private readonly LayoutFunc layout_;
        private readonly Graphics g_ = new Graphics();
        private readonly Graphics staticG_ = new Graphics();
        private int[] staticsTransform_ = new int[5];

        public bririlin.unity.ui.Image Image { get; private set; }

        private Offscreen(RenderFunc render, RenderFunc staticRender, LayoutFunc layout) {
            render_ = render;
            staticRender_ = staticRender;
            layout_ = layout;
            Relayout();
        }

        public static Offscreen CreateOffscreen(RenderFunc render, RenderFunc staticRender, LayoutFunc layout, int option) {
            return new Offscreen(render, staticRender, layout);
        }

        private void Relayout() {
            int w;
            int h;
            bririlin.unity.ui.Image.Format format;
            bririlin.unity.ui.Image.Filter filter;
            layout_(out w, out h, out format, out filter);
            if (Image == null || (int) Image.GetWidth() != w || (int) Image.GetHeight() != h) {
                Image = new bririlin.unity.ui.Image(w, h);
                Image.prepare_ = Render;
            }
        }

        private void Render() {
            Relayout();
            g_.Reset((int) Image.GetWidth(), (int) Image.GetHeight());
            Graphics.current_ = g_;
            render_(g_, this);
            Graphics.current_ = null;
        }

        public void RenderStatics() {
            staticG_.Reset((int) Image.GetWidth(), (int) Image.GetHeight());
            staticRender_(staticG_, this);
        }

        public void SetStaticsTransform(int x, int y, int z, int scaleX, int scaleY) {
            staticsTransform_ = new int[] { x, y, z, scaleX, scaleY };
        }
    }
}
