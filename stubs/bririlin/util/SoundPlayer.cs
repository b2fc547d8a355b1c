// Stand-in for the maker's framework (bririlin): the sound device; keeps volumes, mute and the clip playing, plays nothing.
using System.Collections.Generic;

namespace bririlin.unity.util
{
    public class SoundPlayer
    {
        private static readonly SoundPlayer instance_ = new SoundPlayer();
        private readonly Dictionary<int, int> volume_ = new Dictionary<int, int>();
        private readonly Dictionary<int, bool> mute_ = new Dictionary<int, bool>();
        private readonly Dictionary<int, int> outVolume_ = new Dictionary<int, int>();
        private Sound playing_;

        public static SoundPlayer GetInstance()
        {
            return instance_;
        }

        public void SetVolume(int channel, int volume)
        {
            volume_[channel] = volume;
        }

        public void SetMute(int channel, bool mute)
        {
            mute_[channel] = mute;
        }

        public void ReflectVolumeAndMute()
        {
            HashSet<int> channels = new HashSet<int>(volume_.Keys);
            channels.UnionWith(mute_.Keys);
            foreach (int ch in channels)
            {
                int v;
                bool m;
                outVolume_[ch] = mute_.TryGetValue(ch, out m) && m ? 0 : (volume_.TryGetValue(ch, out v) ? v : 255);
            }
        }

        public void Play(Sound clip)
        {
            playing_ = clip;
            clip.Play();
        }
    }
}
