// Does the Unity engine's part for gamecontroller: reads commands, one a line, from standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Reads commands a line at a time from standard input until it ends, drives the gamecontroller
// held in bus through the scene helpers, and prints its state after each command that acts on it.
// Until a load succeeds, only pref and load do anything. The invariant culture makes the number
// parsing and the F2 output use a dot.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
const string usage = "commands: pref KEY VALUE | load SCENE | play SECONDS | hit TAG | stay TAG SECONDS | click camera1|camera2|pause";
gamecontroller bus = null;
// isPause is static, so this single button's toggle is the pause that status reports.
var pausebutton = new pause();
string line;
while ((line = Console.ReadLine()) != null) {
    double seconds;
    // Empty entries are dropped, so extra spaces don't matter, and each pattern needs the exact
    // word count.
    switch (line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
        // Integer values are stored as int and others as string, so "pref level 3" sets an int. No
        // status follows, since bus may still be null.
        case ["pref", var key, var value]:
            if (int.TryParse(value, out var number))
                PlayerPrefs.SetInt(key, number);
            else
                PlayerPrefs.SetString(key, value);
            continue;
        case ["load", var name] when int.TryParse(name, out var level):
            bus = scene.load(level);
            break;
        // This case must stay after pref and load and before every case that uses bus, which is
        // null here.
        case var _ when bus == null:
            Console.WriteLine(usage);
            continue;
        case ["play", var time] when double.TryParse(time, out seconds):
            scene.play(bus, seconds);
            break;
        case ["hit", var tag]:
            bus.OnCollisionEnter(scene.touching(tag));
            break;
        case ["stay", var tag, var time] when double.TryParse(time, out seconds):
            scene.stay(bus, tag, seconds);
            break;
        case ["click", "camera1"]:
            bus.camera1();
            break;
        case ["click", "camera2"]:
            bus.camera2();
            break;
        case ["click", "pause"]:
            pausebutton.pausegame();
            break;
        default:
            Console.WriteLine(usage);
            continue;
    }
    Console.WriteLine(scene.status(bus));
}

public static class scene {
    public static gamecontroller load(int number) {
        Application.loadedLevel = number;
        var bus = new gamecontroller {
            Gameover = shown(false), GameComplete = shown(false), steer = shown(true),
            camera11 = shown(true), busdriver = shown(true), camera2btn = shown(true),
            camera12 = shown(false), camera1btn = shown(false),
            progress = new Image { active = false, fillAmount = 1 }, mytime = new Text()
        };
        // Start runs once, before any frame is played.
        bus.Start();
        return bus;
    }

    public static void play(gamecontroller bus, double seconds) {
        for (int frame = 0; frame < frames(seconds); frame++)
            bus.PlayFrame(0.02f);
    }

    /// <summary>
    /// Each frame plays and then reports the same contact as continuing, and a single exit ends it,
    /// so "stay finishline1 2" gives 100 contact frames.
    /// </summary>
    public static void stay(gamecontroller bus, string tag, double seconds) {
        var line = touching(tag);
        for (int frame = 0; frame < frames(seconds); frame++) {
            bus.PlayFrame(0.02f);
            bus.OnCollisionStay(line);
        }
        bus.OnCollisionExit(line);
    }

    public static Collision touching(string tag) => new Collision { gameObject = new GameObject { tag = tag } };

    public static string status(gamecontroller bus) =>
        $"timer={bus.mytime.text} gameover={bus.Gameover.activeSelf} complete={bus.GameComplete.activeSelf} " +
        $"steer={bus.steer.activeSelf} progress={bus.progress.active}/{bus.progress.fillAmount:F2} " +
        $"camera={(bus.camera11.activeSelf ? 1 : 2)} driver={bus.busdriver.activeSelf} paused={pause.isPause} " +
        $"completions={gamecontroller.completions} timeScale={Time.timeScale} lock={PlayerPrefs.GetInt("lock")} " +
        $"locksnow={PlayerPrefs.GetInt("locksnow")} levelsnow={PlayerPrefs.GetInt("levelsnow")}";

    /// <summary>
    /// 0.5 seconds gives 25 frames. 0.01 gives exactly 0.5, which Math.Round rounds to the even 0,
    /// so nothing plays.
    /// </summary>
    private static int frames(double seconds) => (int)Math.Round(seconds / 0.02);

    private static GameObject shown(bool active) {
        var item = new GameObject();
        item.SetActive(active);
        return item;
    }
}
