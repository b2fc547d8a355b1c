// Stand-in for the maker's framework (bririlin): the depth settings of a Graphics' meshes.
namespace bririlin.unity.graphics {
    public class MeshManager {
        private int depth_;
        private bool depthTest_;
        private int depthLayer_;

        public void SetDepth(int depth, bool test) {
            depth_ = depth;
            depthTest_ = test;
        }

        public void SetDepthLayer(int layer) {
            depthLayer_ = layer;
        }
    }
}
