/*
 * Checks the older level script: stairwell 0 is put on a ship box by the centre nearest a ship
 * level, clones are named, crossings get their children, a table is carried onto two points, and
 * an external program is started.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class OldLevelTests
{
    [Fact]
    public void StairwellZeroIsPlacedAtAShipBoxByTheCentreOfTheClosestShipLevel()
    {
        OldLevel o = Scenes.BuildOldLevel();
        levelscript ls = o.level;
        Transform s0 = ls.stairwell[0];
        Vector3[] centres = Enumerable.Range(0, 3).Select(k => s0.Find("center00" + k).position).ToArray();
        Frames.Step();
        float[] levels = { ls.shipmin.y, ls.shipcm.y, ls.shipmax.y };
        // Of the shipmin, shipcm and shipmax heights, the one nearest centre 1 decides which
        // centre lands on a box.
        int chosen = Enumerable.Range(0, 3).OrderBy(k => Math.Abs(centres[1].y - levels[k])).First();
        // Stairwell 0 has two anchor pairs and three centres: centre 2 is its own, not another piece's.
        Assert.Equal(2, chosen);
        Vector3 landed = s0.Find("center00" + chosen).position;
        Assert.Contains(ls.shiparr.Take(ls.nshiparr), b => (landed - b.position).magnitude < 1e-3f);
        Assert.Equal(new[] { "stairwell0(Clone)", "stairwell1(Clone)" }, ls.stairwell.Skip(2).Select(t => t.name));
        Assert.All(ls.confrooms.Skip(1), t => Assert.Equal("confroom0(Clone)", t.name));
        Assert.All(ls.crossings.Skip(1), t => Assert.Equal(4, t.childCount));
    }

    [Fact]
    public void MultidetailCarriesTheTableOntoTheTwoPoints()
    {
        OldLevel o = Scenes.BuildOldLevel();
        Frames.Step();
        Assert.True((o.fit.tableA.position - o.fit.pointAgl.position).magnitude < 1e-3f);
        Assert.True((o.fit.tableB.position - o.fit.pointBgl.position).magnitude < 1e-3f);
    }

    [Fact]
    public void GoStartsTheExternalProgramWithItsArguments()
    {
        File.Delete("firsttest.log");
        Scenes.BuildRunBat().gameObject.SendMessage("Go");
        for (int n = 0; n < 50 && !File.Exists("firsttest.log"); n++) Thread.Sleep(100);
        // Polls up to 5 s for the log, then waits 100 ms more so the program can finish writing
        // after the file appears.
        Thread.Sleep(100);
        Assert.Equal("hello7 hello8", File.ReadAllText("firsttest.log").Trim());
    }
}
