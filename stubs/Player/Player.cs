// Stand-in for Unity's player (the host): creates the start component Main, calls Start() once and Update() once a
// frame, passes keys, touches and typed text on, and shows the texts and touch areas the last frame drew.
using System;
using System.Collections.Generic;
using System.IO;
using bririlin.unity.surface;
using bririlin.unity.ui;
using form;

namespace player
{
    public class Player
    {
        private static readonly Dictionary<string, int> keys_ = new Dictionary<string, int>
        {
            { "*", 1 << 10 }, { "#", 1 << 11 }, { "LEFT", 1 << 16 }, { "UP", 1 << 17 }, { "RIGHT", 1 << 18 },
            { "DOWN", 1 << 19 }, { "A", 1 << 20 }, { "L", 1 << 21 }, { "C", 1 << 22 },
        };

        private readonly Main main_ = new Main();
        private readonly TextWriter out_;
        public List<Graphics.DrawnText> Texts = new List<Graphics.DrawnText>();
        public List<TouchComponent> Touches = new List<TouchComponent>();

        public Player(TextWriter output)
        {
            out_ = output;
            main_.Start();
        }

        public bool Ended { get { return FormManager.GetInstance().IsTerminated(); } }

        /// <summary>
        /// A frame runs only when a command calls this, and none at all after the program ends;
        /// Unity's player calls Update by itself every frame.
        /// </summary>
        public void Frame()
        {
            if (Ended) return;
            main_.Update();
            Texts = new List<Graphics.DrawnText>(Graphics.Texts);
            Touches = new List<TouchComponent>(surface.SurfaceManager.view_.Components);
        }

        public bool Shows(string text)
        {
            return Texts.Exists(t => t.Text != null && t.Text.Contains(text));
        }

        private static int Key(string name)
        {
            if (name.Length == 1 && char.IsDigit(name[0])) return 1 << (name[0] - '0');
            return keys_[name.ToUpperInvariant()];
        }

        private void Hold(int key, int frames)
        {
            Canvas canvas = Canvas.GetInstance();
            canvas.KeyDown(key, false);
            for (int i = 0; i < frames; i++) Frame();
            canvas.KeyUp(key);
            Frame();
        }

        // Runs one command line; false when the program has ended or on quit.
        public bool Run(string line)
        {
            string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0 || a[0].StartsWith("//")) return !Ended;
            surface.GameView view = surface.SurfaceManager.view_;
            switch (a[0])
            {
                case "wait":
                    for (int i = int.Parse(a[1]); i > 0 && !Ended; i--) Frame();
                    break;
                case "until":
                    {
                        string text = line.Trim().Substring(6);
                        int max = 3000;
                        int sp = text.LastIndexOf(' ');
                        if (sp > 0 && int.TryParse(text.Substring(sp + 1), out int n)) { max = n; text = text.Substring(0, sp); }
                        int f = 0;
                        while (!Shows(text) && f < max && !Ended) { Frame(); f++; }
                        out_.WriteLine(Shows(text) ? "seen \"" + text + "\" after " + f + " frames" : "never saw \"" + text + "\" in " + f + " frames");
                        break;
                    }
                case "key":
                    Canvas.GetInstance().KeyDown(Key(a[1]), false);
                    Frame();
                    Canvas.GetInstance().KeyUp(Key(a[1]));
                    break;
                case "hold":
                    Hold(Key(a[1]), int.Parse(a[2]));
                    break;
                case "tap":
                    view.TouchDown(int.Parse(a[1]), int.Parse(a[2]));
                    Frame();
                    view.TouchUp(int.Parse(a[1]), int.Parse(a[2]));
                    Frame();
                    break;
                case "drag":
                    {
                        int x1 = int.Parse(a[1]), y1 = int.Parse(a[2]), x2 = int.Parse(a[3]), y2 = int.Parse(a[4]);
                        view.TouchDown(x1, y1);
                        Frame();
                        for (int i = 1; i <= 5; i++)
                        {
                            view.TouchMove(x1 + (x2 - x1) * i / 5, y1 + (y2 - y1) * i / 5);
                            Frame();
                        }
                        view.TouchUp(x2, y2);
                        Frame();
                        break;
                    }
                case "pinch":
                    view.Pinch(int.Parse(a[1]), int.Parse(a[2]), int.Parse(a[3]));
                    Frame();
                    break;
                case "screen":
                    foreach (Graphics.DrawnText t in Texts) out_.WriteLine(t.X + "," + t.Y + " " + t.Text);
                    break;
                case "touches":
                    foreach (TouchComponent c in Touches)
                        out_.WriteLine(c.id + " " + c.value.ToString("x") + " " + c.x + " " + c.y + " " + c.width + " " + c.height);
                    break;
                case "text":
                    Canvas.GetInstance().InputText(line.Trim().Length > 4 ? line.Trim().Substring(5) : "");
                    break;
                case "quit":
                    return false;
                default:
                    out_.WriteLine("unknown command: " + a[0]);
                    break;
            }
            if (Ended) out_.WriteLine("(the program has ended)");
            return !Ended;
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            Player p = new Player(Console.Out);
            TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (!p.Run(line)) break;
            }
        }
    }
}
