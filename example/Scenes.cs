// The host's part: each scene built in code as Unity would load it (objects, parents, local
// positions, scripts and the public fields a designer sets in the Inspector). No game logic here.
using System;
using UnityEngine;

public static partial class Scenes
{
    public static Transform Node(string name, Transform parent, float x, float y, float z)
    {
        Transform t = new GameObject(name).transform;
        t.parent = parent;
        t.localPosition = new Vector3(x, y, z);
        t.localRotation = Quaternion.identity;
        t.localScale = new Vector3(1, 1, 1);
        return t;
    }

    static T Add<T>(Transform t) where T : Component, new() { return t.gameObject.AddComponent<T>(); }

    // A node with a child marker, like the id cubes.
    static Transform Cube(string name, string marker, out Transform markerT)
    {
        Transform cube = Node(name, null, 0, 0, 0);
        markerT = Node(marker, cube, 0, 0, 0);
        return cube;
    }

    // A two-point piece whose pointB lies along local +z from pointA.
    static Transform TwoPoints(string name, float x, float y, float z, float length)
    {
        Transform t = Node(name, null, x, y, z);
        Node("pointA", t, 0, 0, 0);
        Node("pointB", t, 0, 0, length);
        return t;
    }

    /// <summary>A tower: exits A000/B000..A003/B003 round it, one above another (also its steps), and a centre.</summary>
    public static Transform Tower(string name, float x, float y, float z, float r)
    {
        Transform t = Node(name, null, x, y, z);
        Add<towerparams>(t);
        for (int k = 0; k < 4; k++)
        {
            float c = (float)Math.Cos(k * Math.PI / 2), s = (float)Math.Sin(k * Math.PI / 2);
            Node("A00" + k, t, r * c + s, 2 * k, r * s - c);
            Node("B00" + k, t, r * c - s, 2 * k, r * s + c);
        }
        Node("center000", t, 0, 4, 0);
        Node("centerR000", t, 0, 4, r + 0.5f);
        return t;
    }

    /// <summary>A crossing: ends A000/B000 and A001/B001, E and F, a deck mesh with vertices on them.</summary>
    public static Transform Crossing(string name, Transform splinePoint)
    {
        Transform c = Node(name, null, 0, -50, 0);
        var crossing = Add<ep1292crossings>(c);
        Vector3[] rest = { new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(-1, 0, 4), new Vector3(1, 0, 4), new Vector3(0, -1, 1), new Vector3(0, -1, 3) };
        string[] names = { "A000", "B000", "A001", "B001", "E", "F" };
        for (int i = 0; i < rest.Length; i++) Node(names[i], c, rest[i].x, rest[i].y, rest[i].z);
        Node("BUILDSAMPLE", c, 0, 0, 0);
        Node("center000", c, 0, 0, 2);
        Transform deck = Node("deck", c, 0, 0, 0);
        Add<MeshFilter>(deck).mesh.vertices = new[] { rest[0], rest[1], rest[2], rest[3], new Vector3(0, 0, 2), new Vector3(0, -0.5f, 1), new Vector3(0, -0.5f, 3) };
        Add<Renderer>(deck);
        crossing.spline = new Transform[12];
        crossing.spline[0] = splinePoint;
        return c;
    }

    /// <summary>An alien: pointA at its feet, a centre, a health bar, a dancer's rig (z up) and its animation.</summary>
    public static Transform Alien(string name, float x, float y, float z)
    {
        Transform a = Node(name, null, x, y, z);
        Node("pointA", a, 0, 0, 0);
        Node("center", a, 0, 1, 0);
        Node("healthbar", a, 0, 2.2f, 0);
        Transform rig = Node("rig", a, 0, 0, 0);
        rig.localRotation = Quaternion.Euler(-90, 0, 0);
        var d = Add<ep632danceflamenco>(a);
        Transform body = d.lowerbody2 = Node("lowerbody2", rig, 0, 0, 1);
        d.somemarker = Node("somemarker", rig, 0, 0, 0);
        d.lowerbody = Node("lowerbody", body, 0, 0, 0);
        d.upperbody = Node("upperbody", body, 0, 0, 0.3f);
        d.neck = Node("neck", body, 0, 0, 0.7f);
        d.head = Node("head", body, 0, 0, 0.8f);
        d.hand0l = Node("hand0l", body, -0.2f, 0, 0.65f);
        d.hand1l = Node("hand1l", body, -0.45f, 0, 0.65f);
        d.hand2l = Node("hand2l", body, -0.7f, 0, 0.65f);
        d.hand0r = Node("hand0r", body, 0.2f, 0, 0.65f);
        d.hand1r = Node("hand1r", body, 0.45f, 0, 0.65f);
        d.hand2r = Node("hand2r", body, 0.7f, 0, 0.65f);
        d.foot0l = Node("foot0l", body, -0.1f, 0, -0.1f);
        d.foot1l = Node("foot1l", body, -0.1f, 0, -0.5f);
        d.foot2l = Node("foot2l", body, -0.1f, 0, -0.9f);
        d.foot0r = Node("foot0r", body, 0.1f, 0, -0.1f);
        d.foot1r = Node("foot1r", body, 0.1f, 0, -0.5f);
        d.foot2r = Node("foot2r", body, 0.1f, 0, -0.9f);
        d.extremities = new[] { Node("top", d.head, 0, 0, 0.25f), Node("tip", d.hand2l, -0.1f, 0, 0), Node("tip", d.hand2r, 0.1f, 0, 0),
                                Node("toe", d.foot2l, 0, 0, -0.1f), Node("toe", d.foot2r, 0, 0, -0.1f) };
        var animation = Add<Animation>(a);
        foreach (string clip in new[] { "shoot", "idle", "walk", "run" }) animation.AddClip(clip);
        Add<AIAnimation>(a);
        return a;
    }
}

public static partial class Scenes
{
    /// <summary>
    /// Scene `dance`: one alien alone, printing its poses and sequence. With a tap (0 or more) it does
    /// not perform and shows that pose once; its pose tables are then the Inspector's, those prepare writes.
    /// </summary>
    public static ep632danceflamenco BuildDance(int tap)
    {
        Frames.Reset();
        var d = (ep632danceflamenco)Alien("alien", 0, 0, 0).GetComponent(typeof(ep632danceflamenco));
        d.doprintall = true;
        d.doprintdancesequence = true;
        d.breakextractiontext = new TextAsset { text = "#\r\n#" };
        if (tap >= 0)
        {
            d.doperform = false;
            d.tap = tap;
            d.prepare();
        }
        return d;
    }
}
