// Stand-in for the maker's framework (bririlin): hit tests.
using bririlin.unity.m3d4.util3d;

namespace bririlin.unity.math {
    public class BririlinMath {
        public static bool CheckHitPointRect(int px, int py, int x, int y, int w, int h) {
            return px >= x && px < x + w && py >= y && py < y + h;
        }

        public static bool IsContainPoint(Vector3D[] polygon, int px, int pz) {
            bool inside = false;
            for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++) {
                float xi = polygon[i].GetX();
                float zi = polygon[i].GetZ();
                float xj = polygon[j].GetX();
                float zj = polygon[j].GetZ();
                if ((zi > pz) != (zj > pz) && px < (xj - xi) * (pz - zi) / (zj - zi) + xi) {
                    inside = !inside;
                }
            }
            return inside;
        }
    }
}
