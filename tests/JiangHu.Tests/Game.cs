using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;

namespace JiangHu.Tests
{
    /// <summary>
    /// One run of the program as the host starts it (host's start scene, then QApp), in its own load context so that each
    /// test starts from fresh statics. The player acts through the stand-in engine's Driver, by reflection.
    /// </summary>
    public sealed class Game : IDisposable
    {
        sealed class Context : AssemblyLoadContext
        {
            readonly string dir;
            public Context(string _Dir) : base(true) { dir = _Dir; }
            protected override Assembly Load(AssemblyName _Name)
            {
                string path = Path.Combine(dir, _Name.Name + ".dll");
                return _Name.Name != "Newtonsoft.Json" && File.Exists(path) ? LoadFromAssemblyPath(path) : null;
            }
        }

        readonly Context context;
        readonly Type driver, app, debug;
        public readonly string PersistentPath;

        public Game()
        {
            string dir = AppContext.BaseDirectory;
            PersistentPath = Path.Combine(Path.GetTempPath(), "JiangHuTest", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(PersistentPath);
            context = new Context(dir);
            Assembly engine = context.LoadFromAssemblyPath(Path.Combine(dir, "UnityEngine.dll"));
            driver = engine.GetType("UnityEngine.Driver");
            app = engine.GetType("UnityEngine.Application");
            debug = engine.GetType("UnityEngine.Debug");
            app.GetProperty("persistentDataPath").SetValue(null, PersistentPath);
            context.LoadFromAssemblyPath(Path.Combine(dir, "host.dll")).GetType("Program").GetMethod("StartScene").Invoke(null, null);
        }

        object Call(string _Name, params object[] _Args)
        {
            try { return driver.GetMethod(_Name).Invoke(null, _Args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public void Idle() { Call("Idle", 30000); }
        public void Step(int _Frames) { Call("Step", _Frames); }
        public void Wait(float _Seconds) { Step((int)(_Seconds * 60)); }
        public bool Until(Func<bool> _Condition) { return (bool)Call("Until", _Condition, 30000); }
        public string Screen() { return (string)Call("Screen"); }
        public Dictionary<string, string> Texts(string _Window) { return (Dictionary<string, string>)Call("Texts", _Window); }
        public bool HasWindow(string _Window) { return Screen().Contains("== " + _Window + "\n"); }
        /// <summary>The messages that passed on screen during the last wait (name: text).</summary>
        public List<string> Passing { get { return (List<string>)driver.GetField("Passing").GetValue(null); } }
        public List<string> Errors { get { return (List<string>)debug.GetField("errors").GetValue(null); } }
        public bool QuitRequested { get { return (bool)app.GetProperty("quitRequested").GetValue(null); } }

        /// <summary>Runs a static method of a test class inside this game's load context (its own JiangHu, engine and statics).</summary>
        public object Run(Type _Class, string _Method, params object[] _Args)
        {
            Assembly tests = context.Assemblies.FirstOrDefault(a => a.GetName().Name == "JiangHu.Tests")
                ?? context.LoadFromAssemblyPath(typeof(Game).Assembly.Location);
            MethodInfo m = tests.GetType(_Class.FullName).GetMethod(_Method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try { return m.Invoke(null, _Args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>Clicks a button and lets the game settle.</summary>
        public void Click(string _Name)
        {
            if (!(bool)Call("Click", _Name)) throw new InvalidOperationException("no button " + _Name + " on screen:\n" + Screen());
            Idle();
        }
        /// <summary>Clicks a button without letting the game settle after it.</summary>
        public bool ClickNoWait(string _Name)
        {
            return (bool)Call("Click", _Name);
        }

        public void Type(string _Name, string _Text)
        {
            if (!(bool)Call("Type", _Name, _Text)) throw new InvalidOperationException("no input " + _Name + " on screen:\n" + Screen());
        }
        public void Key(string _Key)
        {
            Type keyCode = driver.Assembly.GetType("UnityEngine.KeyCode");
            Call("Key", Enum.Parse(keyCode, _Key));
        }

        /// <summary>Logs in with a new account and creates a player of that name, as a new user does; ends on the main menu.</summary>
        public void CreatePlayer(string _Name)
        {
            Idle();
            Type("InputUserName", "u_" + _Name);
            Type("Inputpwd", "1");
            Click("BtnLogin");
            Type("InputName", _Name);
            Click("BtnCreat");
        }

        public void Dispose()
        {
            try { Call("Reset"); } catch (Exception) { }
            context.Unload();
            try { Directory.Delete(PersistentPath, true); } catch (IOException) { }
        }
    }
}
