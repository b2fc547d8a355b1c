// Stand-in for the maker's framework (bririlin): a resource pack (images, sprite sheets, sounds) read from a res/ file.
// Pack format (text, whitespace-separated): "img N" then N times "width height", "seb N" then N times
// "frames width height", "sound N"; '#' starts a comment line. The images are blank.
using System;
using System.Collections.Generic;
using System.Text;
using bririlin.unity.io;
using bririlin.unity.ui;

namespace bririlin.unity.util
{
    public class ResourceManager
    {
        public Image[] img = new Image[0];
        public Seb[] seb = new Seb[0];
        public Sound[] sound = new Sound[0];

        public ResourceManager(object a, object b, object c, object d, object e, object f, object h)
        {
        }

        public void Load(string name, int kind)
        {
            Load(Storage.Read(kind, false, name), kind);
        }

        public void Load(byte[] data, int kind)
        {
            img = new Image[0];
            seb = new Seb[0];
            sound = new Sound[0];
            Queue<string> t = new Queue<string>();
            foreach (string line in Encoding.ASCII.GetString(data).Split('\n'))
            {
                if (!line.StartsWith("#"))
                {
                    foreach (string w in line.Split((char[]) null, StringSplitOptions.RemoveEmptyEntries))
                    {
                        t.Enqueue(w);
                    }
                }
            }
            while (t.Count > 0)
            {
                string section = t.Dequeue();
                int n = int.Parse(t.Dequeue());
                switch (section)
                {
                    case "img":
                        img = new Image[n];
                        for (int i = 0; i < n; i++)
                        {
                            img[i] = new Image(int.Parse(t.Dequeue()), int.Parse(t.Dequeue()));
                            System.Threading.Thread.Sleep(1); // a phone takes about this long to decode an image
                        }
                        break;
                    case "seb":
                        seb = new Seb[n];
                        for (int i = 0; i < n; i++)
                        {
                            seb[i] = new Seb(int.Parse(t.Dequeue()), int.Parse(t.Dequeue()), int.Parse(t.Dequeue()));
                        }
                        break;
                    case "sound":
                        sound = new Sound[n];
                        for (int i = 0; i < n; i++)
                        {
                            sound[i] = new Sound();
                        }
                        break;
                    default:
                        throw new FormatException("unknown pack section " + section);
                }
            }
        }

        public void DrawSeb(Graphics g, float x, float y, int index, int frame)
        {
            seb[index].DrawFrame(g, (int) x, (int) y, img, frame, -1);
        }

        public void Dispose()
        {
            foreach (Image i in img)
            {
                i.Dispose();
            }
            img = new Image[0];
            seb = new Seb[0];
            sound = new Sound[0];
        }
    }

    // a sound of a pack; nothing is heard, looping sounds count as playing until stopped
    public class Sound
    {
        private int loop_;
        private int soundType_;
        private int state_;

        public void SetLoop(int loop)
        {
            loop_ = loop;
        }

        public void SetSoundType(int type)
        {
            soundType_ = type;
        }

        public int GetState()
        {
            return state_;
        }

        public void Play()
        {
            state_ = (loop_ != 0) ? 2 : 0;
        }

        public void Stop()
        {
            state_ = 0;
        }
    }
}
