using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // One run of the program, as the Player runs it, on its own save folder. Each run loads the game into a fresh
    // load context, so that its static state starts anew: a second run on the same folder is a restart.
    public sealed class GameRun
    {
        private sealed class Context : AssemblyLoadContext
        {
            /// <summary>
            /// Only Game, Stubs and Player get a fresh copy per run. Returning null leaves xunit
            /// and the framework to the default context, so their types stay shared with the test.
            /// </summary>
            protected override Assembly Load(AssemblyName name)
            {
                if (name.Name == "Game" || name.Name == "Stubs" || name.Name == "Player")
                {
                    return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
                }
                return null;
            }
        }

        private readonly Context context_ = new Context();
        private readonly StringWriter out_ = new StringWriter();
        private readonly dynamic player_;
        public readonly string SaveDir;

        public GameRun(string saveDir = null)
        {
            // Without a folder, a new empty one is used, which makes this a first boot. Passing an
            // earlier run's SaveDir makes this a restart on its saves.
            SaveDir = saveDir ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(SaveDir);
            // The variable is process-wide, which is one reason tests here run one at a time. It
            // is set before the Player is made so that this run uses this folder.
            Environment.SetEnvironmentVariable("GAME_SAVE_DIR", SaveDir);
            Type type = context_.LoadFromAssemblyName(new AssemblyName("Player")).GetType("player.Player");
            player_ = Activator.CreateInstance(type, (TextWriter) out_);
        }

        // Runs the Player's commands, one a line; returns what they printed.
        public string Do(params string[] commands)
        {
            // out_ keeps all output, so only the text after the mark is returned as this call's
            // output.
            int mark = out_.GetStringBuilder().Length;
            foreach (string c in commands)
            {
                // One string may hold several commands, one per line, as ToSetup does.
                foreach (string line in c.Split('\n'))
                {
                    player_.Run(line);
                }
            }
            return out_.ToString().Substring(mark);
        }

        public string Screen()
        {
            return Do("screen");
        }

        public bool Ended
        {
            get { return player_.Ended; }
        }

        private static FieldInfo Field(Type t, string name)
        {
            // Get and Set pass no object, so only static fields can be read or written through
            // this.
            return t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
        }

        public Type Type(string name)
        {
            // Only this run's context is searched, so a name resolves to this run's copy of the
            // type, never an earlier run's.
            foreach (Assembly a in context_.Assemblies)
            {
                Type t = a.GetType(name);
                if (t != null) return t;
            }
            throw new ArgumentException(name);
        }

        // A static member of the game: "form.GameForm.Shikin".
        public dynamic Get(string path)
        {
            // The last dot splits type from member: "form.GameForm.Shikin" gives the type
            // form.GameForm and the field Shikin.
            int dot = path.LastIndexOf('.');
            return Field(Type(path.Substring(0, dot)), path.Substring(dot + 1)).GetValue(null);
        }

        public void Set(string path, object value)
        {
            int dot = path.LastIndexOf('.');
            FieldInfo f = Field(Type(path.Substring(0, dot)), path.Substring(dot + 1));
            // ChangeType lets a test pass an int for a short or sbyte field.
            f.SetValue(null, Convert.ChangeType(value, f.FieldType));
        }

        public dynamic AppData
        {
            get { return Type("main.AppData").GetMethod("GetInstance").Invoke(null, null); }
        }

        public dynamic Call(string path, params object[] args)
        {
            int dot = path.LastIndexOf('.');
            foreach (MethodInfo m in Type(path.Substring(0, dot)).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
            {
                // The first static method with that name and that many arguments is called.
                // Overloads with the same count are not told apart.
                if (m.Name == path.Substring(dot + 1) && m.GetParameters().Length == args.Length) return m.Invoke(null, args);
            }
            throw new ArgumentException(path);
        }

        public int ModeForm
        {
            get { return (int) Get("form.GameForm.ModeForm"); }
        }

        // Closes windows and the menu with C until the map is back.
        public void ToMap()
        {
            // At most four rounds, so a screen that C cannot close fails the test's asserts
            // instead of looping forever.
            for (int i = 0; i < 4 && (ModeForm != 0 || (int) Get("form.GameForm.ModeMenu") != 0); i++) Do("key C", "wait 2");
        }

        // Main menu row by tap (C on the map: 0 建築, 1 研究, 2 データ, 3 全体マップ, 4 システム, …), then a row of its
        // submenu (drawn from 10 px above the row) by tap.
        public void Menu(int row, int sub = -1)
        {
            // Row 0 has its top at 22, and each later row is 27 px below the last: row 2 has its
            // top at 86 and is tapped at 99. Sub 1 of row 1 is tapped at 59 - 10 + 50 = 99.
            int top = row == 0 ? 22 : 59 + 27 * (row - 1);
            Do("key C", "wait 3", "tap 60 " + (top + 13), "wait 2");
            if (sub >= 0) Do("tap 140 " + (top - 10 + (sub == 0 ? 18 : 50 + 27 * (sub - 1))), "wait 2");
        }

        // From boot through the title and the setup of a new game on slot 1, to the town with its opening talk read.
        public static GameRun NewTown(string name = "テスト財閥")
        {
            GameRun run = new GameRun();
            run.Do("until ｾｰﾌﾞﾃﾞｰﾀ1");
            // The game's types exist only once the title is up. The seed is set there, before the
            // setup draws the town.
            run.Get("form.GameForm.Rnd").SetSeed(1L); // the same town and the same chances in every run
            run.Do(StartNewGame(name));
            return run;
        }

        public const string ToSetup = "until ｾｰﾌﾞﾃﾞｰﾀ1\nkey A\nwait 2\nkey A\nwait 2";

        public static string StartNewGame(string name)
        {
            // The sixteen A presses step through the opening talk.
            return ToSetup + "\ntext " + name + "\nkey A\nwait 2\nkey DOWN\nwait 2\nkey A\nwait 2\n"
                + "key DOWN\nkey DOWN\nkey DOWN\nkey DOWN\nkey DOWN\nkey DOWN\nwait 2\nkey A\nwait 5\n"
                + string.Concat(System.Linq.Enumerable.Repeat("key A\nwait 3\n", 16)) + "wait 5";
        }
    }
}
