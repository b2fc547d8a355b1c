// Stand-in for the maker's framework (bririlin): easing curves.
namespace bririlin.unity.graph {
    public class Graph {
        public static int Easing(int from, int to, int duration, int time, int type) {
            if (duration <= 0 || time >= duration) {
                return to;
            }
            if (time <= 0) {
                return from;
            }
            return from + (to - from) * time / duration;
        }
    }
}
