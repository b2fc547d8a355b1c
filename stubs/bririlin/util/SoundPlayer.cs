// Stand-in for the maker's framework (bririlin): the sound device; takes volumes and mute, plays nothing.
namespace bririlin.unity.util
{
    public class SoundPlayer
    {
        private static readonly SoundPlayer instance_ = new SoundPlayer();

        public static SoundPlayer GetInstance()
        {
            return instance_;
        }

        public void SetVolume(int channel, int volume)
        {
        }

        public void SetMute(int channel, bool mute)
        {
        }

        public void ReflectVolumeAndMute()
        {
        }

        public void Play(Sound clip)
        {
            clip.Play();
        }
    }
}
