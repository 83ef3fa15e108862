// The start: does the host's part for one scene (builds it, runs frames, prints what it shows).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    static float Arg(string[] args, int i, float otherwise)
    {
        return args.Length > i ? float.Parse(args[i], CultureInfo.InvariantCulture) : otherwise;
    }

    public static int Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        switch (args.Length > 0 ? args[0] : "")
        {
            case "level": RunLevel((int)Arg(args, 1, 1), Arg(args, 2, 0)); return 0;
            default:
                Console.Error.WriteLine("usage: example level [RandomSequenceID] [seconds]");
                return 2;
        }
    }

    static void RunLevel(int id, float seconds)
    {
        Level L = Scenes.BuildLevel(id);
        L.Frame();
        L.Frame();
        var ls = L.level;
        Console.WriteLine("towers placed: " + ls.stairwellsused);
        for (int k = 0; k < ls.stairwellsused; k++)
        {
            towerparams t = ls.stairwelltp[ls.stairwellis[k]];
            Console.WriteLine("tower " + k + " (" + t.name + ") at " + t.transform.position + ", parent " + t.parentnum);
        }
        for (int ii = 1; ii < Math.Min(ls.stairwellsused, ls.crg2det.Length); ii++)
        {
            Transform b = ls.crg2det[ls.crg2detis[ii]];
            Console.WriteLine("bridge " + ii + " from " + b.Find("pointA").position + " to " + b.Find("pointB").position);
        }
        Console.WriteLine("player at " + L.player.position);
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
}
