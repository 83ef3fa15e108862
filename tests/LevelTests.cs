/*
 * Checks the generated level: towers grown as a tree from the ship and joined by bridges whose
 * ends and decks sit on tower exits, how towers find exits, centres and radii, layouts that change
 * with the level id, the crossing fade and spline, the ship overlap tests and two small helpers.
 * Most tests read a level from Check.Built after its first two frames; a few build a lone tower by
 * hand and run a frame or its Start themselves.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Check;

public class LevelTests
{
    [Fact]
    public void LevelGrowsTowersFromTheShipJoinedByBridgesAndPutsThePlayerOnTowerFavn4()
    {
        levelscript2 ls = Built(1).level;
        Assert.True(ls.stairwellsused >= 2);
        // Tower order is a tree: the first tower has no parent (-1), and each later one names an
        // earlier one, so a parent always comes before its children.
        Assert.Equal(-1, ls.stairwelltp[ls.stairwellis[0]].parentnum);
        for (int k = 1; k < ls.stairwellsused; k++)
            Assert.InRange(ls.stairwelltp[ls.stairwellis[k]].parentnum, 0, k - 1);
        // Bridge ii belongs to tower ii; the bound also stops at the number of bridge objects when
        // there are fewer of them than towers.
        for (int ii = 1; ii < Math.Min(ls.stairwellsused, ls.crg2det.Length); ii++)
        {
            towerparams hove = ls.stairwelltp[ls.stairwellis[ii]];
            Transform bridge = ls.crg2det[ls.crg2detis[ii]];
            float datis = (hove.crA.position - hove.crB.position).magnitude;
            Near(Mid(hove.crC, hove.crD), bridge.Find("pointB").position);
            // pointA is the midpoint of exits crA and crB, lowered by their distance times
            // crg2detsbrosslestnicivniz; e.g. exits 2 apart with a factor of 0.5 put it 1 below
            // the midpoint.
            Near(Mid(hove.crA, hove.crB) - new Vector3(0, datis * ls.crg2detsbrosslestnicivniz, 0), bridge.Find("pointA").position);
            // The deck's vertices 0 and 3 sat on the rest anchors A000 and B001.
            Transform deck = ls.crossingstp[ls.crossingsis[ii - 1]].list[0];
            // Crossings are numbered from 0 while towers with bridges start at 1, hence ii - 1.
            Vector3[] vertices = ((MeshFilter)deck.GetComponent(typeof(MeshFilter))).mesh.vertices;
            Near(hove.crA.position, deck.TransformPoint(vertices[0]));
            Near(hove.crD.position, deck.TransformPoint(vertices[3]));
        }
        towerparams favn4 = ls.stairwelltp[ls.stairwellis[ls.favn4]];
        // The player stands over the midpoint of the first A and B exits of tower favn4, raised by
        // player1upvalv3.
        Near(Mid(favn4.As[0], favn4.Bs[0]) + ls.player1upvalv3, ls.player1.position);
        Vector3 first = ls.stairwell[ls.stairwellis[0]].position;
        // A second level id must put its first tower elsewhere, so the layout depends on the id.
        levelscript2 other = Built(2).level;
        Assert.True((other.stairwell[other.stairwellis[0]].position - first).magnitude > 0.01f);
    }

    [Fact]
    public void TowersFindTheirExitsCentresAndRadiiAndRegisterOnlyFreeExits()
    {
        levelscript2 ls = Built(1).level;
        foreach (towerparams t in ls.stairwelltp)
        {
            Assert.Equal(4, t.nAs);
            Assert.Equal(1, t.nCs);
            Assert.Equal(1, t.nCsR);
            Assert.InRange(t.CsR[0], 2.5f, 4f);
            // R must match, to two decimals, the farthest of the first four A and four B exits
            // from the first centre.
            float far = t.As.Take(4).Concat(t.Bs.Take(4)).Max(p => (p.position - t.Cs[0].position).magnitude);
            Assert.Equal(far, t.R, 2);
        }
        towerparams tower = ls.stairwelltp[0];
        // An Asused value of 0 marks an exit as taken. With only exit 2 left, ten calls all return
        // 2, so registering does not itself take the exit; once exit 2 is taken too, the result is
        // -1.
        tower.Asused[0] = tower.Asused[1] = tower.Asused[3] = 0;
        for (int i = 0; i < 10; i++) Assert.Equal(2, tower.registerAs());
        tower.Asused[2] = 0;
        Assert.Equal(-1, tower.registerAs());
    }

    [Fact]
    public void ATowerWithAllNineteenExitsAndCentresCountsThemAll()
    {
        Frames.Reset();
        Transform t = Scenes.Tower("tower", 0, 0, 0, 3);
        var tower = (towerparams)t.GetComponent(typeof(towerparams));
        // Fifteen more exit pairs on top of those the built tower has bring the count to the
        // expected 19; each B exit takes the opposite z of its A exit.
        for (int k = 4; k < 19; k++)
        {
            Scenes.Node(tower.CreateString03i("A", k), t, 3, k, -1);
            Scenes.Node(tower.CreateString03i("B", k), t, 3, k, 1);
        }
        for (int k = 1; k < 19; k++) Scenes.Node(tower.CreateString03i("center", k), t, 0, k, 0);
        Frames.Step();
        Assert.Equal(19, tower.nAs);
        // Ccenter is expected to be the plain mean of all 19 centre heights: 4 plus 1 + 2 + ... +
        // 18 = 171, over 19, about 9.21.
        Assert.Equal(19, tower.nCs);
        // center000 at height 4, center001..018 at heights 1..18.
        Near(new Vector3(0, (4 + 171) / 19f, 0), tower.Ccenter);
    }

    [Fact]
    public void NoExitCarriesTwoBridges()
    {
        // Forty ids are tried because layouts differ by id; within each, the start exits crA and
        // end exits crC of all bridges must be distinct transforms.
        for (int id = 1; id <= 40; id++)
        {
            levelscript2 ls = Built(id).level;
            var ends = Enumerable.Range(1, ls.stairwellsused - 1).Select(k => ls.stairwelltp[ls.stairwellis[k]])
                .SelectMany(t => new[] { t.crA, t.crC }).ToList();
            Assert.Equal(ends.Count, ends.Distinct().Count());
        }
    }

    [Fact]
    public void CrossingFadesItsMeshesAndLaysItsSplineOnTheClosedCurveThroughItsAnchors()
    {
        levelscript2 ls = Built(1).level;
        ep1292crossings crossing = ls.crossingstp[ls.crossingsis[0]];
        // The fade runs as a 0.2 s coroutine; half a second of frames must leave every mesh's
        // colour alpha at 0.
        crossing.StartCoroutine(crossing.disappearontime(0.2f));
        Frames.Run(0.5f);
        for (int i = 0; i < crossing.listcount; i++)
            Assert.Equal(0f, crossing.list[i].renderer.material.GetColor("_Color").a);

        // The spline holds two points per anchor: even indices sit on the six anchors, and each
        // odd one lies past anchor k by a quarter of the step from anchor k-1 to anchor k+1.
        crossing.populatespline(crossing.ABCD, crossing.nABCD, crossing.spline, crossing.splinelen);
        Vector3[] p = crossing.ABCD.Select(t => t.position).ToArray();
        for (int k = 0; k < 6; k++) Near(p[k], crossing.spline[2 * k].position);
        Near(p[1] + (p[2] - p[0]) * 0.25f, crossing.spline[3].position);
        // Index 11 follows the last anchor and takes anchor 0 as its next one, so the curve closes
        // on itself.
        Near(p[5] + (p[0] - p[4]) * 0.25f, crossing.spline[11].position);
    }

    [Fact]
    public void FillindexsubstituteAlwaysGivesAPermutation()
    {
        // Twenty seeds and lengths from 3 to 7 (3 + id % 5); each result, once sorted, must be
        // exactly 0 to n-1.
        for (int id = 0; id < 20; id++)
        {
            var ls = new levelscript2 { RandomSequenceID = id };
            int[] order = new int[3 + id % 5];
            ls.fillindexsubstitute(order);
            Assert.Equal(Enumerable.Range(0, order.Length), order.OrderBy(x => x));
        }
    }

    [Fact]
    public void StrictShipTestNeedsEveryCentreNearABoxWhereTheLooseOneNeedsOne()
    {
        Frames.Reset();
        Transform t = Scenes.Tower("tower", 0, 0, 0, 3);
        Scenes.Node("center001", t, 0, 40, 0);
        var tower = (towerparams)t.GetComponent("towerparams");
        tower.Start();
        // With the loose test, the default, one centre near a box is enough; the strict test stays
        // false until Box001 is added beside center001 at height 40.
        var ls = new levelscript2 { stairwelltp = new[] { tower }, stairwellis = new[] { 0 }, ShipR = 2, nshiparr = 1 };
        ls.shiparr = new[] { Scenes.Node("Box000", null, 0, 4, 1) };
        Assert.True(ls.IsInsideTheShip(0));
        ls.InsideTheShipLooselyVersion = false;
        Assert.False(ls.IsInsideTheShip(0));
        ls.shiparr = new[] { ls.shiparr[0], Scenes.Node("Box001", null, 1, 40, 0) };
        ls.nshiparr = 2;
        Assert.True(ls.IsInsideTheShip(0));
    }

    [Fact]
    public void GuiddetvecLeansANearVerticalVectorAndLeavesOthers()
    {
        var ls = new levelscript2();
        // A vector almost along y comes back leaned to (0.05, 5, 0), its small z dropped; (1, 5,
        // 0), already off vertical, comes back unchanged.
        Near(new Vector3(0.05f, 5, 0), ls.guiddetvec(new Vector3(0, 5, 0.001f)), 1e-5f);
        Near(new Vector3(1, 5, 0), ls.guiddetvec(new Vector3(1, 5, 0)), 1e-6f);
    }
}
