// The start: plays the host's part for one level and prints what the scripts print (each distinct line
// once, as the engine's collapsed console does) and the texts they show.
//   (no argument) or "city": the play level; the host turns the camera toward the nearest zombie and
//                            taps "shoot" every few frames, until the game asks for level "start".
//   "start <nick>":          the registration window; the host types the nick and presses "Save".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
    static List<string> shown = new List<string>();

    public static int Main(string[] args)
    {
        var printed = new HashSet<string>();
        Host.output = line => { if (printed.Add(line)) Console.WriteLine("[" + Time.time.ToString("F2") + "] " + line); };
        if (args.Length > 0 && args[0] == "start") Register(args.Length > 1 ? args[1] : "");
        else Play();
        return 0;
    }

    static void Play()
    {
        var city = new Levels.City();
        Vector2 shoot = city.shoot.guiTexture.pixelInset.center;
        for (int frame = 0; frame < 30000 && Host.levelRequested == null; frame++)
        {
            var target = GameObject.FindGameObjectsWithTag("Enemy").Where(z => z.collider.enabled)
                .OrderBy(z => Vector3.Distance(z.transform.position, city.player.transform.position)).FirstOrDefault();
            if (frame % 15 == 0 && target != null)
            {
                city.camera.transform.LookAt(target.transform);
                Host.touches.Add(new Touch(TouchPhase.Began, shoot.x, shoot.y));
            }
            Frame(city.banner.text);
        }
        Console.WriteLine("level asked for: " + Host.levelRequested + "; best round saved (HScity): " + PlayerPrefs.GetInt("HScity")
            + "; zombies killed (zombiekilled): " + PlayerPrefs.GetInt("zombiekilled") + "; money: " + city.money.money);
    }

    static void Register(string nick)
    {
        var level = new Levels.Start();
        Frame();
        Host.click = Host.CentreOf(level.register.stringToEdit);
        Host.typed = nick;
        Frame();
        Host.click = Host.CentreOf("Save");
        Frame();
        // The reply comes over HTTP in real time; an "OK" is stored 2 s of game time later.
        for (int frame = 0; frame < 3000 && !PlayerPrefs.HasKey("PlayerNick404") && level.register.stringcontroll == null; frame++)
        {
            Frame();
            Thread.Sleep(5);
        }
        Frames(level.register.stringcontroll == "OK" ? 110 : 1);
        Console.WriteLine("reply: " + level.register.stringcontroll + "; nick stored (PlayerNick404): "
            + (PlayerPrefs.HasKey("PlayerNick404") ? PlayerPrefs.GetString("PlayerNick404") : "none") + "; menu shown: " + level.menu.active);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Frame();
    }

    // Runs a frame and prints the texts that were not on the screen the frame before.
    static void Frame(params string[] alsoShown)
    {
        Host.Frame();
        var texts = Host.screen.Select(s => s.text).Concat(alsoShown).Where(t => !string.IsNullOrEmpty(t)).ToList();
        foreach (var text in texts.Except(shown)) Console.WriteLine("[" + Time.time.ToString("F2") + "] screen: " + text);
        shown = texts;
    }
}
