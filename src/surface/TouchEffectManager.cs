/*
 * Keeps a list of touch effects for each GameView, creating the list on its first AddEffect.
 * Update ages every effect and drops each one whose own Update returns false, so an effect lasts
 * TouchEffect.LIFE frames unless its surface is removed first.
 */
using System.Collections.Generic;
using bririlin.unity.surface;

namespace surface
{
    // The touch effects of each surface, aged once a frame (Main.Update).
    public class TouchEffectManager
    {
        private static TouchEffectManager instance_;

        private readonly Dictionary<GameView, List<TouchEffect>> effects_ = new Dictionary<GameView, List<TouchEffect>>();

        public static TouchEffectManager GetInstance()
        {
            if (instance_ == null)
            {
                instance_ = new TouchEffectManager();
            }
            return instance_;
        }

        public TouchEffect AddEffect(GameView view, int id, float x, float y, TouchComponent c, object[] image)
        {
            List<TouchEffect> list;
            if (!effects_.TryGetValue(view, out list))
            {
                list = new List<TouchEffect>();
                effects_[view] = list;
            }
            TouchEffect effect = new TouchEffect(id, x, y, c, image);
            list.Add(effect);
            return effect;
        }

        public void RemoveSurface(GameView view)
        {
            if (view != null)
            {
                // Drops every effect of that view at once; null is skipped because
                // Dictionary.Remove throws on a null key.
                effects_.Remove(view);
            }
        }

        public void Update()
        {
            foreach (List<TouchEffect> list in effects_.Values)
            {
                // The same call both ages an effect and decides whether it is removed, so each
                // effect's Update runs exactly once per call.
                list.RemoveAll(e => !e.Update());
            }
        }
    }
}
