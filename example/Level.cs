// Scene `level`: levelscript2 with everything it looks up, the aliens, the gun, the snowflakes and
// the player's helpers; the host also plays the player (aims and fires) and the physics (trigger).
using System;
using UnityEngine;

/// <summary>
/// Holds the built scene's objects for the host, and plays the player and the physics each frame
/// through Frame.
/// </summary>
public class Level
{
    public levelscript2 level;
    public Transform player, ship, trigger, pointA001;
    public Transform[] aliens;
    public ep1299shootout gun;
    public ep1299snezhinki flakes;
    public FPSwriter writer;
    public pushupcollider pusher;
    /// <summary>
    /// Firing state for alien 0. Frame turns it off when the health bar has shrunk and back on only
    /// once the health value is full again.
    /// </summary>
    public bool firing = true;
    /// <summary>
    /// The second at which the trigger gets OnTriggerEnter. With dt = 1/30 the default 12 becomes
    /// frame round(12 * 30) = 360.
    /// </summary>
    public float triggerSecond = 12;

    /// <summary>One frame: the player aims at alien 0 and fires until its bar is empty, holds fire until it respawns.</summary>
    public void Frame()
    {
        // Moves the gun's two end points to the player and to alien 0's centre every frame, so
        // they follow the alien when it moves.
        gun.weapA.position = player.position;
        gun.weapB.position = gun.aliencenters[0].position;
        // Stopping and resuming read two different signals: the bar's x scale against healthmin,
        // and the health value against 100. Between the two, the current state holds, so the
        // player does not fire at a dying alien before it respawns full.
        if (firing && gun.healthind[0].localScale.x <= gun.healthmin) firing = false;
        else if (!firing && gun.healths[0] >= 100) firing = true;
        // While firing, the muzzle turns 10 degrees about z each frame. The host does nothing else
        // to fire.
        if (firing) gun.muzzle.Rotate(0, 0, 10);
        // Frames.frame rises by one per Step, so this equality holds in exactly one frame. A
        // negative triggerSecond never matches. The message goes out before Step, so the trigger's
        // scripts get it ahead of that frame's Update.
        if (Frames.frame == (int)Math.Round(triggerSecond / Frames.dt)) trigger.gameObject.SendMessage("OnTriggerEnter");
        Frames.Step();
    }
}

public static partial class Scenes
{
    /// <summary>
    /// Builds the `level` scene and returns its handles. Scripts are registered in the order they
    /// are added, which fixes their Start and Update order.
    /// </summary>
    public static Level BuildLevel(int randomSequenceID)
    {
        // Must come before any AddComponent, because Reset clears the script list that
        // AddComponent fills.
        Frames.Reset();
        var L = new Level();
        Transform root = Node("level", null, 0, 0, 0);
        var ls = L.level = root.gameObject.AddComponent<levelscript2>();
        ls.RandomSequenceID = randomSequenceID;

        L.ship = ls.shipt = Node("ship", null, 0, 0, 0);
        for (int i = 0; i < 13; i++)
            if (i != 7) Node(ls.CreateString03i("Box", i), L.ship, (i % 4) * 12 - 18, (i / 4) * 4 - 4, (i / 4 % 2) * 8 - 4);
        var shipModel = Add<shipmodel>(L.ship);
        shipModel.ship = L.ship;
        shipModel.maxboxno = 13;
        ls.ShipRA = Node("ShipRA", null, 0, 0, 0);
        ls.ShipRB = Node("ShipRB", null, 25, 0, 0);

        // The six-slot arrays below fill only their first one or two slots; the others stay null.
        ls.stairwell = new Transform[6];
        ls.stairwell[0] = Tower("stairwell0", 100, 0, 0, 3);
        ls.stairwell[1] = Tower("stairwell1", 120, 0, 0, 2.5f);
        Transform splinePoint = Node("splinepoint", null, 0, -50, 0);
        ls.crossings = new Transform[6];
        ls.crossings[0] = Crossing("crossing0", splinePoint);
        ls.crg2det = new Transform[6];
        ls.crg2det[0] = TwoPoints("crg2det0", 0, -60, 0, 4);
        ls.detail = TwoPoints("detail", 0, 0, 0, 1);
        ls.idcube = Cube("idcube", "idsmarker", out ls.idcubemarker);
        ls.idcubeGL = Cube("idcubeGL", "idsmarker", out ls.idcubemarkerGL);
        ls.idcubeDET = Cube("idcubeDET", "idsmarker", out ls.idcubemarkerDET);
        ls.crpA = Node("crpA", null, 0, 0, 0);
        ls.crpB = Node("crpB", null, 0, 0, 0);
        ls.crpC = Node("crpC", null, 0, 0, 0);
        ls.crpD = Node("crpD", null, 0, 0, 0);
        Transform detfunc = Node("detfunc", null, 0, 0, 0);
        ls.detfuncA = Node("detfuncA", detfunc, 0, 0, 0);
        ls.detfuncB = Node("detfuncB", detfunc, 0, 0, 1);
        ls.sealevely = Node("sealevel", null, 0, -100, 0);
        L.player = ls.player1 = Node("player", null, 0, 0, 0);
        L.writer = Add<FPSwriter>(L.player);
        L.writer.FPS = L.player;

        L.aliens = new[] { Alien("alien0", 0, 0, 0), Alien("alien1", 0, 0, 0) };
        ls.aliendetail = L.aliens;
        // Each alien's dance script is the ep632danceflamenco that Alien added to it.
        ls.aliendances = Array.ConvertAll(L.aliens, a => (ep632danceflamenco)a.GetComponent(typeof(ep632danceflamenco)));
        ls.alienfavn4 = new[] { 0, 1 };
        ls.alientimes = new[] { 1f, 1f };
        ls.respawns = new[] { 2, 3, 4, 5 };

        Transform gunT = Node("gun", null, 0, 0, 0);
        var gun = L.gun = ls.alienshootout = Add<ep1299shootout>(gunT);
        // Finds the children named "center" and "healthbar" that Alien creates. Any other name
        // would give null entries.
        gun.aliencenters = Array.ConvertAll(L.aliens, a => a.Find("center"));
        gun.healthind = Array.ConvertAll(L.aliens, a => a.Find("healthbar"));
        gun.healths = new[] { 100f, 100f };
        gun.dhealths = new[] { 5f, 5f };
        gun.muzzle = Node("muzzle", gunT, 0, 0, 1);
        gun.weapA = Node("weapA", gunT, 0, 0, 0);
        gun.weapB = Node("weapB", gunT, 0, 0, 2);
        gun.muzrotz = new float[3];

        Transform flakesT = Node("snowflakes", null, 0, 0, 0);
        var flakes = L.flakes = Add<ep1299snezhinki>(flakesT);
        Transform flake = Node("flake0", null, 0, 0, 0);
        flake.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        flakes.snezhinki = new Transform[3];
        flakes.snezhinki[0] = flake;
        flakes.multiplier = 2;
        flakes.alienlist = L.aliens;
        flakes.FPS = L.player;
        flakes.times = new[] { 2f };

        Transform lift = Node("lift", null, 30, 0, 0);
        L.pointA001 = Node("pointA001", lift, 0, 5, 0);
        L.trigger = Node("trigger", lift, 0, 0, 0);
        // The pusher sits on the trigger node, so the SendMessage in Frame reaches it.
        L.pusher = Add<pushupcollider>(L.trigger);
        L.pusher.FPS = L.player;
        L.pusher.RepeatN = 3;
        return L;
    }
}
