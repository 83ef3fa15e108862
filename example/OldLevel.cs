// Scenes `oldlevel` (levelscript and multidetail sharing their pieces) and `runbat` (RunBat2).
using UnityEngine;

public class OldLevel
{
    public levelscript level;
    public multidetail fit;
}

public static partial class Scenes
{
    // A piece with anchor pairs A000/B000.. and, for stairwells, centres center000..
    static Transform Piece(string name, float x, int pairs, float[] centreHeights)
    {
        Transform t = Node(name, null, x, 0, 0);
        for (int k = 0; k < pairs; k++)
        {
            Node("A00" + k, t, -1, 3 * k, 2);
            Node("B00" + k, t, 1, 3 * k, 2);
        }
        for (int k = 0; k < centreHeights.Length; k++) Node("center00" + k, t, 0, centreHeights[k], 0);
        return t;
    }

    /// <summary>Ship boxes at heights 0, 10 and 20; stairwell 0 has two anchor pairs and three centres.</summary>
    public static OldLevel BuildOldLevel()
    {
        Frames.Reset();
        var o = new OldLevel();
        Transform root = Node("oldlevel", null, 0, 0, 0);
        var ls = o.level = Add<levelscript>(root);
        var md = o.fit = Add<multidetail>(root);

        ls.shipt = Node("ship", null, 0, 0, 0);
        for (int i = 0; i < 9; i++) Node(ls.CreateString03i("Box", i), ls.shipt, (i % 3) * 10, (i / 3) * 10, 5);
        ls.stairwell = new Transform[4];
        ls.stairwell[0] = Piece("stairwell0", 50, 2, new[] { 2f, 18f, 30f });
        ls.stairwell[1] = Piece("stairwell1", 60, 3, new[] { 1f, 5f, 9f });
        ls.confrooms = new Transform[3];
        ls.confrooms[0] = Piece("confroom0", 70, 2, new float[0]);
        ls.crossings = new Transform[3];
        ls.crossings[0] = Piece("crossing0", 80, 2, new float[0]);

        ls.pointAgl = md.pointAgl = Node("pointAgl", null, 10, 1, -4);
        ls.pointBgl = md.pointBgl = Node("pointBgl", null, 13, 3, -2);
        Transform table = ls.table = md.table = Node("table", null, 5, 2, 3);
        ls.tableA = md.tableA = Node("tableA", table, 0, 0, -1);
        ls.tableB = md.tableB = Node("tableB", table, 0, 0, 1);
        // Turned about its A-B line only: multidetail measures the second fit in idcube's frame,
        // which the first fit turns with the detail, but turns the detail about world axes.
        table.rotation = Quaternion.Euler(0, 0, 35);
        table.localScale = new Vector3(2, 2, 2);
        ls.idcube = md.idcube = Cube("idcube", "idsmarker", out ls.idcubemarker);
        md.idcubemarker = ls.idcubemarker;
        ls.detail = md.detail = TwoPoints("detail", 0, 0, 0, 1);
        return o;
    }

    public static RunBat2 BuildRunBat()
    {
        Frames.Reset();
        return Add<RunBat2>(Node("runbat", null, 0, 0, 0));
    }
}
