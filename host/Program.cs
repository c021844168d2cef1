// The short example that plays Unity's part: it builds the start scene's tagged objects and the QApp object with the
// inspector values of a release scene, then steps frames and takes the player's commands on stdin:
//   click NAME | type NAME TEXT | drag NAME DX DY | key NAME... | wait SECONDS | show | quit
// (click NAME: a button's name or path, a named place such as a map cell "2_3", or a button's caption; the rest of the line)
// After each command it steps frames until the game is idle and prints the screen.
using System;
using System.IO;
using JiangHu;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] _Args)
    {
        Application.persistentDataPath = _Args.Length > 0 ? _Args[0] : Path.Combine(Path.GetTempPath(), "JiangHu");
        Directory.CreateDirectory(Application.persistentDataPath);
        bool verbose = Environment.GetEnvironmentVariable("JIANGHU_LOG") != null;
        Debug.sink = (_Type, _Msg) => { if (verbose || _Type != LogType.Log) Console.Error.WriteLine(_Type + ": " + _Msg); };
        StartScene();
        Driver.Idle();
        Show();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            string[] parts = line.Trim().Split(new[] { ' ' }, 3);
            switch (parts[0])
            {
                case "click": if (!Driver.Click(line.Trim().Substring(5).Trim())) Console.WriteLine("no button " + line.Trim().Substring(5).Trim()); break;
                case "type": if (!Driver.Type(parts[1], parts.Length > 2 ? parts[2] : "")) Console.WriteLine("no input " + parts[1]); break;
                case "drag":
                    string[] by = parts.Length > 2 ? parts[2].Split(' ') : new string[0];
                    if (by.Length != 2 || !Driver.Drag(parts[1], float.Parse(by[0]), float.Parse(by[1]))) Console.WriteLine("no drag " + line.Trim());
                    break;
                case "key":
                    foreach (string key in line.Trim().Substring(3).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        Driver.Key((KeyCode)Enum.Parse(typeof(KeyCode), key, true));
                        Driver.Step(1);
                    }
                    break;
                case "wait": Driver.Step((int)(float.Parse(parts[1]) / Driver.FrameTime)); break;
                case "show": case "": break;
                case "quit": return 0;
                default: Console.WriteLine("commands: click NAME | type NAME TEXT | drag NAME DX DY | key NAME... | wait SECONDS | show | quit"); break;
            }
            Driver.Idle();
            Show();
        }
        return 0;
    }

    static void Show()
    {
        foreach (string line in Driver.Passing) Console.WriteLine("~ " + line);
        Console.Write(Driver.Screen());
        Console.WriteLine("----");
    }

    /// <summary>The start scene: the objects the code finds by tag, and the QApp object with its release inspector values.</summary>
    public static QApp StartScene()
    {
        GameObject canvas = new GameObject("uiCanvas") { tag = "uiCanvas" };
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<CanvasScaler>();
        new GameObject("uiParent") { tag = "uiParent" }.transform.SetParent(canvas.transform, false);
        GameObject guide = new GameObject("GuideCanvas") { tag = "GuideCanvas" };
        guide.AddComponent<Canvas>();
        guide.AddComponent<CanvasScaler>();
        GameObject black = new GameObject("imgBlack");
        black.AddComponent<Image>();
        black.transform.SetParent(guide.transform, false);
        black.SetActive(false);
        new GameObject("maskCanvas") { tag = "maskCanvas" }.AddComponent<Canvas>();
        new GameObject("uiCamera") { tag = "uiCamera" }.AddComponent<Camera>();
        new GameObject("maskCamera") { tag = "maskCamera" }.AddComponent<Camera>();
        GameObject app = new GameObject("QApp");
        app.SetActive(false);
        QApp qapp = app.AddComponent<QApp>();
        qapp.isSimple = false;
        qapp.GameType = eGameType.Release;
        app.SetActive(true);
        return qapp;
    }
}
