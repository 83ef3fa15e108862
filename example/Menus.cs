// Scenes `menu` and `mission`: the level-select menu and the mission screen, with the host's mouse.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Twelve cards under `cards`; pointAB maps world x/y to pixels: 1 unit is 100 pixels on 1920x1080.</summary>
    public static ep1301_609menu_2 BuildMenu()
    {
        Frames.Reset();
        Screen.width = 1920;
        Screen.height = 1080;
        var m = Add<ep1301_609menu_2>(Node("menuscript", null, 0, 0, 0));
        m.menu = Node("menu", null, 9.6f, 5.4f, 1);
        m.cards = Node("cards", null, 0, 0, 0);
        for (int n = 1; n <= 12; n++) Node(n < 10 ? "scrsh00" + n : "scrsh0" + n, m.cards, 0, 0, 0).localScale = new Vector3(16, 9, 1);
        m.pointAB = new[] { Node("pointA", null, 0, 0, 0), Node("pointB", null, 19.2f, 10.8f, 0) };
        m.pointC = Node("pointC", null, 17.2f, 9.3f, 0);
        m.pointD = Node("pointD", null, 2, 1.5f, 0);
        m.cardsmxy = new Vector3[12];
        return m;
    }

    /// <summary>The NEXT sign in the lower right, in 0..1000 screen units.</summary>
    public static ep1301_609mission_2 BuildMission(bool quit)
    {
        Frames.Reset();
        Screen.width = 1920;
        Screen.height = 1080;
        var m = Add<ep1301_609mission_2>(Node("missionscript", null, 0, 0, 0));
        m.menu = Node("menu", null, 9.6f, 5.4f, 1);
        m.nextsign = new[] { new Vector3(500, 50, 0), new Vector3(950, 250, 0) };
        m.NEXTLEVELNUMBER = 25;
        m.goestoNEXT2 = !quit;
        return m;
    }

    /// <summary>The player moves the mouse a few frames after start, then clicks.</summary>
    public static void MoveAndClick(float x, float y)
    {
        Frames.Run(3 * Frames.dt);
        Input.mousePosition = new Vector3(x, y, 0);
        Frames.Run(2 * Frames.dt);
        Input.held.Add(KeyCode.Mouse0);
        Frames.Step();
        Input.held.Remove(KeyCode.Mouse0);
        Frames.Run(3 * Frames.dt);
    }
}
