using System;
using UnityEngine;
using Xunit;

/// <summary>Comparisons and the built level that several tests share.</summary>
static class Check
{
    public static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f)
    {
        Assert.True((expected - actual).magnitude < tolerance, "expected " + expected + " but was " + actual);
    }

    public static void Near(Quaternion expected, Quaternion actual)
    {
        float dot = Math.Abs(expected.x * actual.x + expected.y * actual.y + expected.z * actual.z + expected.w * actual.w);
        Assert.True(dot > 0.99999f, "expected " + expected + " but was " + actual);
    }

    public static Vector3 Mid(Transform a, Transform b) { return (a.position + b.position) * 0.5f; }

    /// <summary>The scene `level` after its first two frames: Start, then the level's build.</summary>
    public static Level Built(int id = 1)
    {
        Level L = Scenes.BuildLevel(id);
        L.Frame();
        L.Frame();
        return L;
    }
}
