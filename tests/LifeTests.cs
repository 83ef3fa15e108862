/*
 * Drives built levels, the dance, the ship model and the alien animation frame by frame and checks
 * gameplay: shooting, death and respawn of aliens, alien walking, the sea-level reload, dance
 * poses and codes, snowflakes, the FPS writer and the trigger that holds the player. Loops that
 * wait for a state carry a cap, so a behaviour that never comes shows as a failed assertion
 * instead of a hung test. Printed captures console output for the dance's printing.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Check;

public class LifeTests
{
    /// <summary>
    /// Exact, component by component; unlike Check.Near there is no tolerance.
    /// </summary>
    static void Same(Vector4 expected, Vector4 actual)
    {
        Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w }, new[] { actual.x, actual.y, actual.z, actual.w });
    }

    static string Printed(Action action)
    {
        // Output goes to a StringWriter and the old writer is put back in finally, so an action
        // that throws does not leave later tests writing into it.
        TextWriter old = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        try { action(); } finally { Console.SetOut(old); }
        return text.ToString();
    }

    [Fact]
    public void FiringKillsAlienZeroWhichRespawnsOnTheNextTowerUntilTheNextLevelIsAsked()
    {
        Level L = Built();
        ep1299shootout gun = L.gun;
        levelscript2 ls = L.level;
        float full = gun.healthfirstsc[0];
        // A single frame is enough for the gun to hit alien 0, lowering its health and shrinking
        // its health bar in x.
        L.Frame();
        Assert.True(gun.healths[0] < 100);
        Assert.True(gun.healthind[0].localScale.x < full);
        for (int n = 0; gun.healths[0] >= 0 && n < 100; n++) L.Frame();
        float risen = 0;
        // While dying, alien 0 must sink: its height is noted while dyingvalue is under 0.45, and
        // once that passes 0.9 the alien must be over 100 units lower. The loop ends when health
        // is back to 100, that is, on respawn.
        for (int n = 0; gun.healths[0] < 100 && n < 400; n++)
        {
            if (gun.dyingvalue[0] < 0.45f) risen = L.aliens[0].position.y;
            L.Frame();
            if (gun.dyingvalue[0] > 0.9f) Assert.True(L.aliens[0].position.y < risen - 100);
        }
        // It respawns on the tower listed first in respawns, with a full bar and its dying state
        // cleared.
        Assert.Equal(ls.respawns[0], ls.alienfavn4[0]);
        Assert.Equal(full, gun.healthind[0].localScale.x);
        Assert.Equal(0f, gun.dyingvalue[0]);
        // Frames run until a level is asked for; the expectation is that by then currespawn has
        // reached Respawnnotogetnextlevelnumber and the level asked for is this level's number
        // plus 24.
        for (int n = 0; Application.requestedLevel < 0 && n < 2000; n++) L.Frame();
        Assert.Equal(ls.THISLEVELNUMBER + 24, Application.requestedLevel);
        Assert.Equal(ls.Respawnnotogetnextlevelnumber, ls.currespawn);
    }

    [Fact]
    public void FiringOnADyingAlienLetsItsFadeRunOn()
    {
        Level L = Built();
        ep1299shootout gun = L.gun;
        // Wait for death, then on each step put the weapon at the alien's centre and turn the
        // muzzle 10 degrees about z; dyingvalue must still rise every step, so further hits
        // neither restart nor hold the fade.
        for (int n = 0; gun.healths[0] >= 0 && n < 100; n++) L.Frame();
        for (int n = 0; n < 30; n++)
        {
            float before = gun.dyingvalue[0];
            gun.weapB.position = gun.aliencenters[0].position;
            gun.muzzle.Rotate(0, 0, 10);
            Frames.Step();
            Assert.True(gun.dyingvalue[0] > before);
        }
    }

    [Fact]
    public void AliensWalkBetweenTheMidpointsOfTheirTowersSteps()
    {
        levelscript2 ls = Built().level;
        towerparams tower = ls.stairwelltp[ls.stairwellis[ls.alienfavn4[1]]];
        Transform pointA = ls.aliendetail[1].Find("pointA");
        Near(Mid(tower.As[0], tower.Bs[0]), pointA.position);
        // A step lasts max(2, alientimes[0] / sc3dt) whole frames; with alientimes[0] = 1 and
        // sc3dt = 0.1 that is 10, so after 9 more frames pointA has reached the next step's
        // midpoint.
        Frames.Run(((int)Mathf.Max(2, ls.alientimes[0] / ls.sc3dt) - 1) * Frames.dt);
        Near(Mid(tower.As[1], tower.Bs[1]), pointA.position);
    }

    [Fact]
    public void PlayerBelowTheSeaReloadsThisLevel()
    {
        Level L = Built();
        // One unit below the sea line given by sealevely and sealeveldy; two frames later this
        // same level is asked for again.
        L.player.position = L.level.sealevely.position - new Vector3(0, L.level.sealeveldy + 1, 0);
        L.Frame();
        L.Frame();
        Assert.Equal(L.level.THISLEVELNUMBER, Application.requestedLevel);
    }

    [Fact]
    public void DanceTurnsEachJointBySplineBetweenKeysUndoesItAndKeepsTheFeetOnTheFloor()
    {
        ep632danceflamenco d = Scenes.BuildDance(-1);
        Quaternion rest = d.head.rotation;
        string printed = Printed(Frames.Step);
        // Each index from indexfromprint to indextillprint prints the marker twice; Split gives
        // one piece more than there are markers, hence the - 1.
        Assert.Equal(2 * (d.indextillprint - d.indexfromprint + 1), printed.Split("//NEWINDEX!!!!!!!!!!!").Length - 1);
        Assert.Contains("dancesequence[12]=40007;\r\n", printed);
        Assert.Equal("break\r\nbreak", Printed(d.printtest).Trim());

        // spd is the number of frames per beat, at least 2; running spd - 1 more frames after the
        // first ends the first beat.
        int spd = (int)Mathf.Max(2, d.basetime / d.sc3dt);
        Frames.Run((spd - 1) * Frames.dt);
        // The first beat ends on pose 1: head (-30, 0, 0); hand1r (0, 30, -90) turns x, y, z.
        Near(Quaternion.AngleAxis(-30, new Vector3(1, 0, 0)) * rest, d.head.rotation);
        Near(Quaternion.AngleAxis(-90, new Vector3(0, 0, 1)) * Quaternion.AngleAxis(30, Vector3.up) * rest, d.hand1r.rotation);
        // A frame past the beat still leaves the head on pose 1.
        Frames.Step();
        Near(Quaternion.AngleAxis(-30, new Vector3(1, 0, 0)) * rest, d.head.rotation);
        // testframe5back with the last three key indices and 0 is expected to undo the applied
        // turns, so every joint returns to its rest rotation.
        d.testframe5back(d.size1 - 3, d.size1 - 2, d.size1 - 1, 0, d.splinek1, d.splinek2, d.sharpstart);
        foreach (Transform joint in new[] { d.head, d.neck, d.hand1r, d.foot1r, d.upperbody, d.lowerbody })
            Near(rest, joint.rotation);

        Frames.Run(5);
        // After five seconds the lowest extremity, measured along z in somemarker's parent frame,
        // must sit at floorlevel to three decimals.
        float lowest = d.extremities.Min(e => d.somemarker.parent.InverseTransformPoint(e.position).z);
        Assert.Equal(d.floorlevel, lowest, 3);
    }

    [Fact]
    public void DanceSkippingTheNumberAfterItsStartEndsItsFirstBeatOnTheNextPose()
    {
        ep632danceflamenco d = Scenes.BuildDance(-1);
        // The pair {1, 1} skips sequence entry 1 alone, so the first beat runs from the start to
        // the entry after it.
        d.dancesequenceskipped = new[] { 1, 1 };
        Quaternion rest = d.head.rotation;
        Printed(Frames.Step);
        Frames.Run(((int)Mathf.Max(2, d.basetime / d.sc3dt) - 1) * Frames.dt);
        // Pose 2's head is (30, 0, 0).
        Near(Quaternion.AngleAxis(30, new Vector3(1, 0, 0)) * rest, d.head.rotation);
    }

    [Fact]
    public void DanceWithATapShowsThatPoseOnce()
    {
        // With a tap of 3, the first frame already shows pose 3's hand and foot turns while the
        // head stays at rest, and a second later the pose is still held, neither left nor
        // repeated.
        ep632danceflamenco d = Scenes.BuildDance(3);
        Quaternion rest = d.head.rotation;
        Printed(Frames.Step);
        Near(rest, d.head.rotation);
        Near(Quaternion.AngleAxis(-60, new Vector3(0, 0, 1)) * rest, d.hand0l.rotation);
        Near(Quaternion.AngleAxis(-45, new Vector3(1, 0, 0)) * rest, d.foot0l.rotation);
        Printed(() => Frames.Run(1));
        Near(Quaternion.AngleAxis(-60, new Vector3(0, 0, 1)) * rest, d.hand0l.rotation);
    }

    [Fact]
    public void WorkdancecodeMirrorsFourtyThousandCodesCopiesPlainOnesAndRejectsNegatives()
    {
        var d = new ep632danceflamenco();
        d.prepare();
        // A code of 40000 plus a pose number writes that pose mirrored into the given slot and
        // returns the slot; a plain code copies the pose into the slot; a negative code is
        // returned as it is.
        Assert.Equal(20, d.workdancecode(40007, 20));
        // Pose 7 mirrored: y and z negated; left takes the right's pose and the reverse.
        Same(new Vector4(0, 90, -20, 0), d.lowerbodya[20]);
        Same(new Vector4(-22, 0, 0, 0), d.heada[20]);
        Same(new Vector4(0, 90, 0, 0), d.hand0la[20]);
        Same(new Vector4(0, 0, -45, 0), d.hand0ra[20]);
        Assert.Equal(21, d.workdancecode(4, 21));
        Same(d.hand1ra[4], d.hand1ra[21]);
        Assert.Equal(-10000, d.workdancecode(-10000, 22));
    }

    [Fact]
    public void SkippedDanceNumbersAreInclusivePairs()
    {
        // Entries pair up as the inclusive ranges 3..5 and 9..9; the unpaired 20 at the end counts
        // for nothing.
        var d = new ep632danceflamenco { dancesequenceskipped = new[] { 3, 5, 9, 9, 20 } };
        Assert.True(d.isnumberindancesequenceskipped(3));
        Assert.True(d.isnumberindancesequenceskipped(5));
        Assert.True(d.isnumberindancesequenceskipped(9));
        Assert.False(d.isnumberindancesequenceskipped(6));
        Assert.False(d.isnumberindancesequenceskipped(20));
    }

    [Fact]
    public void CossqIsOneOnTheLineAndZeroAtARightAngle()
    {
        var gun = new ep1299shootout();
        // For a line through the origin along z, a point on it gives 1 and one at a right angle
        // gives 0, as a squared cosine would.
        Assert.Equal(1f, gun.cossqfrompointtoline(new Vector3(0, 0, 7), Vector3.zero, new Vector3(0, 0, 1)), 5);
        Assert.Equal(0f, gun.cossqfrompointtoline(new Vector3(3, 0, 0), Vector3.zero, new Vector3(0, 0, 1)), 5);
    }

    [Fact]
    public void SnowflakesAreClonedScaledAndFlyFromEachAlienToThePlayer()
    {
        Level L = Built();
        ep1299snezhinki flakes = L.flakes;
        // Flake 2 is a clone of flake0, and every flake is scaled to 0.4.
        Assert.Equal("flake0(Clone)", flakes.snezhinki[2].name);
        foreach (Transform flake in flakes.snezhinki) Near(new Vector3(0.4f, 0.4f, 0.4f), flake.localScale);
        // A flight takes max(2, times[0] / sc3dt) frames; at frame n, flakes 0 and 1 have reached
        // the player.
        int n = (int)Mathf.Max(2, flakes.times[0] / flakes.sc3dt);
        while (Frames.frame < n) Frames.Step();
        Near(L.player.position, flakes.snezhinki[0].position);
        Near(L.player.position, flakes.snezhinki[1].position);
        // The next flights start from the aliens: flake 1 ends up where alien 1 stood one step
        // earlier.
        Frames.Step();
        Vector3 alien1 = L.aliens[1].position;
        Frames.Step();
        Near(alien1, flakes.snezhinki[1].position);
    }

    [Fact]
    public void FpsWriterFollowsThePlayerAndTheTriggerHoldsHimAtPointA001()
    {
        Level L = Built();
        var away = new Vector3(5, 20, 5);
        L.player.position = away;
        // One period plus a frame is enough for the writer to record the player's new position in
        // FPSpos.
        Frames.Run(L.writer.period + Frames.dt);
        Near(away, L.writer.FPSpos);

        // Entering snaps the player to pointA001 and holds him there for RepeatN steps; on the
        // step after, he can be moved away, while EnteringVal stays 1 until Period has run.
        L.trigger.gameObject.SendMessage("OnTriggerEnter");
        Assert.Equal(1, L.pusher.EnteringVal);
        Near(L.pointA001.position, L.player.position);
        L.player.position = away;
        for (int i = 0; i < L.pusher.RepeatN; i++) Frames.Step();
        Near(L.pointA001.position, L.player.position);
        L.player.position = away;
        Frames.Step();
        Near(away, L.player.position);
        Assert.Equal(1, L.pusher.EnteringVal);
        Frames.Run(L.pusher.Period);
        Assert.Equal(0, L.pusher.EnteringVal);
    }

    [Fact]
    public void ShipModelScalesTheBoxesItFindsAndSkipsMissingOnes()
    {
        Level L = Built();
        // Box007 is missing and skipped, leaving 12 boxes, each scaled to 0.5.
        Assert.Null(L.ship.Find("Box007"));
        Assert.Equal(12, L.ship.childCount);
        for (int i = 0; i < L.ship.childCount; i++) Near(new Vector3(0.5f, 0.5f, 0.5f), L.ship.GetChild(i).localScale);
    }

    [Fact]
    public void AlienAnimationLayersItsLoopsAndRunsOnlyAboveMinimumRunSpeed()
    {
        Level L = Built();
        Animation animation = L.aliens[0].GetComponent(typeof(Animation)) as Animation;
        var ai = (AIAnimation)L.aliens[0].GetComponent("AIAnimation");
        // shoot plays once, idle, walk and run share layer -1, and nothing plays until a speed is
        // set.
        Assert.Equal(WrapMode.Once, animation["shoot"].wrapMode);
        Assert.All(new[] { "idle", "walk", "run" }, clip => Assert.Equal(-1, animation[clip].layer));
        Assert.Null(animation.playing);
        // Run needs a speed above minimumRunSpeed; exactly that speed still gives idle.
        ai.SetSpeed(ai.minimumRunSpeed + 0.5f);
        Assert.True(animation.IsPlaying("run"));
        ai.SetSpeed(ai.minimumRunSpeed);
        Assert.True(animation.IsPlaying("idle"));
    }
}
