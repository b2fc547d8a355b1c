/*
 * Holds the pad and view singletons; Init must run before view_ or gpad_ is read.
 */
namespace surface
{
    public class SurfaceManager
    {
        public static GameView view_;
        public static GamePad gpad_;

        public static void Init()
        {
            gpad_ = GamePad.GetInstance();
            view_ = GameView.GetInstance();
        }
    }
}
