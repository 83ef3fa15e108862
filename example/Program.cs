// The start: does the host's part for one scene (builds it, runs frames, prints what it shows).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Parses argument i in invariant culture, or returns otherwise when there are fewer arguments.
    /// Text that is not a number makes float.Parse throw. For `level 3 20`, Arg(args, 1, 1) gives
    /// 3.
    /// </summary>
    static float Arg(string[] args, int i, float otherwise)
    {
        return args.Length > i ? float.Parse(args[i], CultureInfo.InvariantCulture) : otherwise;
    }

    public static int Main(string[] args)
    {
        // Makes every printed number use '.' as the decimal separator, whatever the machine's
        // culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The first argument picks the scene. No arguments becomes "", which falls to usage.
        switch (args.Length > 0 ? args[0] : "")
        {
            // The ID is cast with truncation, so "2.7" becomes 2. The defaults are ID 1 and 0
            // seconds.
            case "level": RunLevel((int)Arg(args, 1, 1), Arg(args, 2, 0)); return 0;
            // A tap of -1, the default, means the alien performs instead of showing a single pose.
            case "dance": RunDance((int)Arg(args, 1, -1)); return 0;
            case "menu": RunMenu(Arg(args, 1, 0), Arg(args, 2, 0), args.Length > 3 && args[3] == "hold"); return 0;
            case "mission": RunMission(Arg(args, 1, 0), Arg(args, 2, 0), args.Length > 3 && args[3] == "quit"); return 0;
            case "oldlevel": RunOldLevel(); return 0;
            case "runbat": RunRunBat(); return 0;
            default:
                // Exit code 2 marks an unknown or missing scene name.
                Console.Error.WriteLine("usage: example level [RandomSequenceID] [seconds] | dance [tap] | menu [mouseX mouseY] [hold] | mission [mouseX mouseY] [quit] | oldlevel | runbat");
                return 2;
        }
    }

    static void RunLevel(int id, float seconds)
    {
        Level L = Scenes.BuildLevel(id);
        // Two frames run before reading the placement, so every script has had Start and at least
        // one Update.
        L.Frame();
        L.Frame();
        var ls = L.level;
        Console.WriteLine("towers placed: " + ls.stairwellsused);
        for (int k = 0; k < ls.stairwellsused; k++)
        {
            towerparams t = ls.stairwelltp[ls.stairwellis[k]];
            Console.WriteLine("tower " + k + " (" + t.name + ") at " + t.transform.position + ", parent " + t.parentnum);
        }
        // Bridges are listed from index 1 and are capped by both the towers used and the six
        // crg2det slots.
        for (int ii = 1; ii < Math.Min(ls.stairwellsused, ls.crg2det.Length); ii++)
        {
            Transform b = ls.crg2det[ls.crg2detis[ii]];
            Console.WriteLine("bridge " + ii + " from " + b.Find("pointA").position + " to " + b.Find("pointB").position);
        }
        Console.WriteLine("player at " + L.player.position);
        // One line is printed per whole second. With dt = 1/30 the inner while runs 30 frames per
        // second. Both loops stop as soon as a script requests a level.
        for (int s = 1; s <= seconds && Application.requestedLevel < 0; s++)
        {
            while (Frames.time < s && Application.requestedLevel < 0) L.Frame();
            Console.Write("t=" + s + "s");
            for (int i = 0; i < L.aliens.Length; i++)
                Console.Write(" | alien" + i + " " + L.aliens[i].position + " health " + L.gun.healths[i] + " dying " + L.gun.dyingvalue[i].ToString("F2"));
            Console.WriteLine(" | flake0 " + L.flakes.snezhinki[0].position + " | FPSpos " + L.writer.FPSpos + " | EnteringVal " + L.pusher.EnteringVal);
        }
        if (Application.requestedLevel >= 0) Console.WriteLine("level requested: " + Application.requestedLevel);
    }

    static void RunDance(int tap)
    {
        ep632danceflamenco d = Scenes.BuildDance(tap);
        // With a tap, a single frame shows the prepared pose, and the rotation of each of the 16
        // joints is printed.
        if (tap >= 0)
        {
            Frames.Step();
            foreach (Transform joint in new[] { d.head, d.neck, d.upperbody, d.lowerbody, d.hand0l, d.hand0r, d.hand1l, d.hand1r, d.hand2l, d.hand2r, d.foot0l, d.foot0r, d.foot1l, d.foot1r, d.foot2l, d.foot2r })
                Console.WriteLine(joint.name + " rotation " + joint.rotation);
            return;
        }
        // Without a tap, 24 quarter-second runs cover about six seconds of the dance.
        for (int n = 0; n < 24; n++)
        {
            Frames.Run(0.25f);
            Console.WriteLine("t=" + Frames.time.ToString("F2") + "s head rotation " + d.head.rotation + ", lowerbody2 local z " + d.lowerbody2.localPosition.z.ToString("F3"));
        }
    }

    /// <summary>
    /// A level request is reported ahead of a quit request if both were made.
    /// </summary>
    static void Requested()
    {
        if (Application.requestedLevel >= 0) Console.WriteLine("level requested: " + Application.requestedLevel);
        else if (Application.quitRequested) Console.WriteLine("quit requested");
        else Console.WriteLine("nothing requested");
    }

    static void RunMenu(float x, float y, bool hold)
    {
        ep1301_609menu_2 m = Scenes.BuildMenu();
        Input.mousePosition = new Vector3(x, y, 0);
        // Held here, the button is never released, so it counts as down for every frame.
        if (hold) Input.held.Add(KeyCode.Mouse0);
        Frames.Step();
        Console.WriteLine("menu x scale " + m.menu.localScale.x.ToString("F4"));
        for (int n = 0; n < m.cardssl.Length; n++)
            Console.WriteLine(m.cardssl[n].name + " at " + m.cardssl[n].position + ", screen centre " + m.cardsmxy[n]);
        while (Frames.time < 3 && Application.requestedLevel < 0) Frames.Step();
        Console.WriteLine("card selected: " + m.turncardno);
        Requested();
    }

    static void RunMission(float x, float y, bool quit)
    {
        ep1301_609mission_2 m = Scenes.BuildMission(quit);
        Scenes.MoveAndClick(x, y);
        Console.WriteLine("nextsignon " + m.nextsignon);
        Requested();
    }

    static void RunOldLevel()
    {
        OldLevel o = Scenes.BuildOldLevel();
        levelscript ls = o.level;
        Transform stairwell0 = ls.stairwell[0];
        Console.WriteLine("stairwell 0 before at " + stairwell0.position);
        // Lists centres until Find returns null. Stairwell 0 was built with three, at heights 2,
        // 18 and 30.
        for (int k = 0; stairwell0.Find("center00" + k) != null; k++)
            Console.WriteLine("centre " + k + " height " + stairwell0.Find("center00" + k).position.y);
        Frames.Step();
        Console.WriteLine("ship levels: low " + ls.shipmin.y + ", middle " + ls.shipcm.y + ", high " + ls.shipmax.y);
        // A ship box counts as chosen when its position lies within 0.001 of the centre that the
        // level script picked.
        for (int k = 0; k < ls.stairwellNCi[0]; k++)
            for (int b = 0; b < ls.nshiparr; b++)
                if ((ls.shiparr[b].position - ls.Cs[ls.stairwellCi[k]].position).magnitude < 1e-3f)
                    Console.WriteLine("chosen ship box " + ls.shiparr[b].name + " at " + ls.shiparr[b].position + ", by centre " + k);
        Console.WriteLine("stairwell 0 after at " + stairwell0.position);
        Console.WriteLine("tableA " + o.fit.tableA.position + " / pointAgl " + o.fit.pointAgl.position);
        Console.WriteLine("tableB " + o.fit.tableB.position + " / pointBgl " + o.fit.pointBgl.position);
    }

    static void RunRunBat()
    {
        Scenes.BuildRunBat().gameObject.SendMessage("Go");
        Frames.Run(1);
        // Waits half a second of wall-clock time after the 30 frames before returning.
        System.Threading.Thread.Sleep(500);
    }
}
