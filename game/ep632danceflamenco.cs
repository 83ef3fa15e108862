/*
 * Poses a jointed figure from per-joint keyframe tables: each Transform field has a matching
 * Vector4 array, and the x, y and z at one index hold Euler angles in degrees for
 * Transform.Rotate. testframe applies the angles at index tap to the joints it lists. The
 * testrotate5 methods blend three keyframe indices per axis through spline1D and rotate one joint
 * by the result, and their back variants apply the negated results in reverse axis order.
 * straightcopy, symmetry and switchsymmetry edit the tables in place, copying or mirroring one
 * keyframe into another. All rotations here are relative and in world space, so they add to
 * whatever pose a joint already has.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public partial class ep632danceflamenco : MonoBehaviour
{
    public float totaly;
    public int dancesequencesize1;
    public int size1;
    public int indexfromprint;
    public int indextillprint;

    public TextAsset breakextractiontext;

    // do some printing
    public bool doprintall;
    public bool doprintdancesequence;

    // performing stuff

    public bool doperform;
    public bool doperformtest;

    /// <summary>
    /// Index read from every array in testframe, so it must be below the length of each of them.
    /// </summary>
    public int tap;

    public int startdancesequence;
    public int[] dancesequence;
    public int[] dancesequenceskipped;

    public float basetime;

    // human body parts

    public Transform upperbody;
    public Transform lowerbody;
    public Transform lowerbody2;

    public Transform head;
    public Transform neck;

    public Transform hand0l;
    public Transform hand0r;
    public Transform hand1l;
    public Transform hand1r;
    public Transform hand2l;
    public Transform hand2r;
    public Transform foot0l;
    public Transform foot0r;
    public Transform foot1l;
    public Transform foot1r;
    public Transform foot2l;
    public Transform foot2r;


    // amounts

    public Vector4[] upperbodya;
    public Vector4[] lowerbodya;

    public Vector4[] heada;
    public Vector4[] necka;

    /// <summary>
    /// Keyframe tables indexed like tap. Only x, y and z are read or written by the methods here,
    /// and w is left as stored.
    /// </summary>
    public Vector4[] hand0la;
    public Vector4[] hand0ra;
    public Vector4[] hand1la;
    public Vector4[] hand1ra;
    public Vector4[] hand2la;
    public Vector4[] hand2ra;

    public Vector4[] foot0la;
    public Vector4[] foot0ra;
    public Vector4[] foot1la;
    public Vector4[] foot1ra;
    public Vector4[] foot2la;
    public Vector4[] foot2ra;

    // special interest test
    public float testt;

    /// <summary>
    /// Written only by straightcopy, holding the source and target indices of its last call.
    /// </summary>
    public int tap1out;
    public int tap2out;

    public float sc3dt;
    public bool perform5ontheway;

    public float spline1Deps = 0.0000001f;
    public float splinek1 = 1;
    public float splinek2 = 1;

    /// <summary>
    /// The testrotate5 methods take a parameter of the same name that hides this field, so callers
    /// pass the value explicitly.
    /// </summary>
    public bool sharpstart;

    public bool trysymmetry;

    public Transform[] extremities;

    public float floorlevel;

    public Transform somemarker;

    public bool doadjusty;

    /// <summary>
    /// Unity runs this constructor before it loads serialized field values, so values saved on a
    /// scene object replace these defaults. Several assignments repeat the field initializers above
    /// with the same numbers.
    /// </summary>
    public ep632danceflamenco()
    {
        dancesequencesize1 = 83;
        size1 = 28;
        indexfromprint = 13;
        indextillprint = 24;
        doprintall = false;
        doprintdancesequence = false;
        doperform = true;
        doperformtest = false;
        tap = 0;
        startdancesequence = 0;
        basetime = 0.5f;
        testt = (float)0;
        sc3dt = 0.0333333351f;
        perform5ontheway = false;
        spline1Deps = (float)1E-07;
        splinek1 = (float)1;
        splinek2 = (float)1;
        sharpstart = false;
        doadjusty = true;
    }

    /// <summary>
    /// Adds one keyframe on top of the current pose rather than setting it, so calling twice with
    /// the same tap doubles every turn. Head, neck, feet and the two body parts turn about world y,
    /// then x, then z. The hands turn x, then y, then z. World rotations don't commute, so changing
    /// either order changes the pose for the same angles.
    /// </summary>
    public void testframe()
    {
        head.Rotate((float)0, heada[tap].y, (float)0, Space.World);
        head.Rotate(heada[tap].x, (float)0, (float)0, Space.World);
        head.Rotate((float)0, (float)0, heada[tap].z, Space.World);
        neck.Rotate((float)0, necka[tap].y, (float)0, Space.World);
        neck.Rotate(necka[tap].x, (float)0, (float)0, Space.World);
        neck.Rotate((float)0, (float)0, necka[tap].z, Space.World);
        hand2l.Rotate(hand2la[tap].x, (float)0, (float)0, Space.World);
        hand2l.Rotate((float)0, hand2la[tap].y, (float)0, Space.World);
        hand2l.Rotate((float)0, (float)0, hand2la[tap].z, Space.World);
        hand2r.Rotate(hand2ra[tap].x, (float)0, (float)0, Space.World);
        hand2r.Rotate((float)0, hand2ra[tap].y, (float)0, Space.World);
        hand2r.Rotate((float)0, (float)0, hand2ra[tap].z, Space.World);
        hand1l.Rotate(hand1la[tap].x, (float)0, (float)0, Space.World);
        hand1l.Rotate((float)0, hand1la[tap].y, (float)0, Space.World);
        hand1l.Rotate((float)0, (float)0, hand1la[tap].z, Space.World);
        hand1r.Rotate(hand1ra[tap].x, (float)0, (float)0, Space.World);
        hand1r.Rotate((float)0, hand1ra[tap].y, (float)0, Space.World);
        hand1r.Rotate((float)0, (float)0, hand1ra[tap].z, Space.World);
        hand0l.Rotate(hand0la[tap].x, (float)0, (float)0, Space.World);
        hand0l.Rotate((float)0, hand0la[tap].y, (float)0, Space.World);
        hand0l.Rotate((float)0, (float)0, hand0la[tap].z, Space.World);
        hand0r.Rotate(hand0ra[tap].x, (float)0, (float)0, Space.World);
        hand0r.Rotate((float)0, hand0ra[tap].y, (float)0, Space.World);
        hand0r.Rotate((float)0, (float)0, hand0ra[tap].z, Space.World);
        foot2l.Rotate((float)0, foot2la[tap].y, (float)0, Space.World);
        foot2l.Rotate(foot2la[tap].x, (float)0, (float)0, Space.World);
        foot2l.Rotate((float)0, (float)0, foot2la[tap].z, Space.World);
        foot2r.Rotate((float)0, foot2ra[tap].y, (float)0, Space.World);
        foot2r.Rotate(foot2ra[tap].x, (float)0, (float)0, Space.World);
        foot2r.Rotate((float)0, (float)0, foot2ra[tap].z, Space.World);
        foot1l.Rotate((float)0, foot1la[tap].y, (float)0, Space.World);
        foot1l.Rotate(foot1la[tap].x, (float)0, (float)0, Space.World);
        foot1l.Rotate((float)0, (float)0, foot1la[tap].z, Space.World);
        foot1r.Rotate((float)0, foot1ra[tap].y, (float)0, Space.World);
        foot1r.Rotate(foot1ra[tap].x, (float)0, (float)0, Space.World);
        foot1r.Rotate((float)0, (float)0, foot1ra[tap].z, Space.World);
        foot0l.Rotate((float)0, foot0la[tap].y, (float)0, Space.World);
        foot0l.Rotate(foot0la[tap].x, (float)0, (float)0, Space.World);
        foot0l.Rotate((float)0, (float)0, foot0la[tap].z, Space.World);
        foot0r.Rotate((float)0, foot0ra[tap].y, (float)0, Space.World);
        foot0r.Rotate(foot0ra[tap].x, (float)0, (float)0, Space.World);
        foot0r.Rotate((float)0, (float)0, foot0ra[tap].z, Space.World);
        upperbody.Rotate((float)0, upperbodya[tap].y, (float)0, Space.World);
        upperbody.Rotate(upperbodya[tap].x, (float)0, (float)0, Space.World);
        upperbody.Rotate((float)0, (float)0, upperbodya[tap].z, Space.World);
        lowerbody.Rotate((float)0, lowerbodya[tap].y, (float)0, Space.World);
        lowerbody.Rotate(lowerbodya[tap].x, (float)0, (float)0, Space.World);
        lowerbody.Rotate((float)0, (float)0, lowerbodya[tap].z, Space.World);
    }

    /// <summary>
    /// The heada and head parameters hide the fields of those names, so any table and joint can be
    /// passed. For each axis, the values at tap1, tap2 and tap3 go with t, k1, k2 and sharpstart
    /// into spline1D, and head turns by the result in the same y, x, z order testframe uses for the
    /// head. A negative tap1 is never read; -10000 is passed as q instead, so tap1 = -1 is allowed,
    /// but tap2 and tap3 must be valid indices.
    /// </summary>
    public void testrotate5(Vector4[] heada, Transform head, int tap1, int tap2, int tap3, float t, float k1, float k2, bool sharpstart)
    {
        float q;
        float u;
        float v;
        float w;
        if (tap1 < 0)
            q = (float)-10000;
        else
            q = heada[tap1].y;
        u = heada[tap2].y;
        v = heada[tap3].y;
        w = spline1D(q, u, v, t, k1, k2, sharpstart);
        head.Rotate((float)0, w, (float)0, Space.World);
        if (tap1 < 0)
            q = (float)-10000;
        else
            q = heada[tap1].x;
        u = heada[tap2].x;
        v = heada[tap3].x;
        w = spline1D(q, u, v, t, k1, k2, sharpstart);
        head.Rotate(w, (float)0, (float)0, Space.World);
        if (tap1 < 0)
            q = (float)-10000;
        else
            q = heada[tap1].z;
        u = heada[tap2].z;
        v = heada[tap3].z;
        w = spline1D(q, u, v, t, k1, k2, sharpstart);
        head.Rotate((float)0, (float)0, w, Space.World);
    }

    /// <summary>
    /// Copies x, y and z of keyframe tap1 into keyframe tap2 of the same array, leaving tap2's w
    /// unchanged. Indexing the array element writes into the stored Vector4 itself, so the caller's
    /// array changes.
    /// </summary>
    public void straightcopy(Vector4[] heada, int tap1, int tap2)
    {
        this.tap1out = tap1;
        this.tap2out = tap2;
        heada[tap2].x = heada[tap1].x;
        heada[tap2].y = heada[tap1].y;
        heada[tap2].z = heada[tap1].z;
    }

    /// <summary>
    /// Writes into tap2 a copy of tap1 with x kept and y and z negated, so (10, 20, -5) becomes
    /// (10, -20, 5). Unlike straightcopy it leaves tap1out and tap2out unchanged.
    /// </summary>
    public void symmetry(Vector4[] heada, int tap1, int tap2)
    {
        heada[tap2].x = heada[tap1].x;
        heada[tap2].y = heada[tap1].y * (int)-1;
        heada[tap2].z = heada[tap1].z * (int)-1;
    }

    /// <summary>
    /// Each side's keyframe tap1 is written into keyframe tap2 of the opposite side, with x kept
    /// and y and z negated. The left value is saved in a before the left array is overwritten, so
    /// tap1 equal to tap2 still swaps correctly. Example: left (10, 20, 30) and right (1, 2, 3)
    /// become left (1, -2, -3) and right (10, -20, -30).
    /// </summary>
    public void switchsymmetry(Vector4[] hand0la, Vector4[] hand0ra, int tap1, int tap2)
    {
        float a;
        a = hand0la[tap1].x;
        hand0la[tap2].x = hand0ra[tap1].x;
        hand0ra[tap2].x = a;
        a = hand0la[tap1].y;
        hand0la[tap2].y = hand0ra[tap1].y * (int)-1;
        hand0ra[tap2].y = a * (int)-1;
        a = hand0la[tap1].z;
        hand0la[tap2].z = hand0ra[tap1].z * (int)-1;
        hand0ra[tap2].z = a * (int)-1;
    }

    /// <summary>
    /// Reverses testrotate5 for the same arguments, provided spline1D returns the same values for
    /// them. testrotate5 turns world y, then x, then z. Turning by the negated z, then x, then y
    /// removes those turns in reverse and returns head to its earlier rotation. Changing the order
    /// or a sign here leaves a leftover rotation.
    /// </summary>
    public void testrotate5back(Vector4[] heada, Transform head, int tap1, int tap2, int tap3, float t, float k1, float k2, bool sharpstart)
    {
        float q;
        float u;
        float v;
        float w;
        if (tap1 < 0)
            q = (float)-10000;
        else
            q = heada[tap1].z;
        u = heada[tap2].z;
        v = heada[tap3].z;
        w = spline1D(q, u, v, t, k1, k2, sharpstart);
        head.Rotate((float)0, (float)0, w * (int)-1, Space.World);
        if (tap1 < 0)
            q = (float)-10000;
        else
            q = heada[tap1].x;
        u = heada[tap2].x;
        v = heada[tap3].x;
        w = spline1D(q, u, v, t, k1, k2, sharpstart);
        head.Rotate(w * (int)-1, (float)0, (float)0, Space.World);
        if (tap1 < 0)
            q = (float)-10000;
        else
            q = heada[tap1].y;
        u = heada[tap2].y;
        v = heada[tap3].y;
        w = spline1D(q, u, v, t, k1, k2, sharpstart);
        head.Rotate((float)0, w * (int)-1, (float)0, Space.World);
    }

    /// <summary>
    /// Same blend as testrotate5 but in the hands' x, y, z order. q is an int here, so the tap1
    /// component is truncated toward zero before spline1D gets it: 12.7 becomes 12 and -3.9 becomes
    /// -3. The tap2 and tap3 values keep their fractions.
    /// </summary>
    public void testrotate5hands(Vector4[] hand2la, Transform hand2l, int tap1, int tap2, int tap3, float t, float k1, float k2, bool sharpstart)
    {
        int q;
        float u;
        float v;
        float w;
        // The checked conversion throws OverflowException when the component is NaN or outside the
        // int range, instead of producing a wrapped value.
        if (tap1 < 0)
            q = (int)-10000;
        else
            q = checked((int)hand2la[tap1].x);
        u = hand2la[tap2].x;
        v = hand2la[tap3].x;
        w = spline1D(q, u, v, t, k1, k2, sharpstart);
        hand2l.Rotate(w, (float)0, (float)0, Space.World);
        if (tap1 < 0)
            q = (int)-10000;
        else
            q = checked((int)hand2la[tap1].y);
        u = hand2la[tap2].y;
        v = hand2la[tap3].y;
        w = spline1D(q, u, v, t, k1, k2, sharpstart);
        hand2l.Rotate((float)0, w, (float)0, Space.World);
        if (tap1 < 0)
            q = (int)-10000;
        else
            q = checked((int)hand2la[tap1].z);
        u = hand2la[tap2].z;
        v = hand2la[tap3].z;
        w = spline1D(q, u, v, t, k1, k2, sharpstart);
        hand2l.Rotate((float)0, (float)0, w, Space.World);
    }

    /// <summary>
    /// Reverses testrotate5hands in the same way testrotate5back reverses testrotate5: the negated
    /// z, then y, then x turns remove the x, y, z world turns. The tap1 values are truncated to int
    /// here too, so spline1D gets the same inputs as in the forward call.
    /// </summary>
    public void testrotate5handsback(Vector4[] hand2la, Transform hand2l, int tap1, int tap2, int tap3, float t, float k1, float k2, bool sharpstart)
    {
        int q;
        float u;
        float v;
        float w;
        if (tap1 < 0)
            q = (int)-10000;
        else
            q = checked((int)hand2la[tap1].z);
        u = hand2la[tap2].z;
        v = hand2la[tap3].z;
        w = spline1D(q, u, v, t, k1, k2, sharpstart);
        hand2l.Rotate((float)0, (float)0, w * (int)-1, Space.World);
        if (tap1 < 0)
            q = (int)-10000;
        else
            q = checked((int)hand2la[tap1].y);
        u = hand2la[tap2].y;
        v = hand2la[tap3].y;
        w = spline1D(q, u, v, t, k1, k2, sharpstart);
        hand2l.Rotate((float)0, w * (int)-1, (float)0, Space.World);
        if (tap1 < 0)
            q = (int)-10000;
        else
            q = checked((int)hand2la[tap1].x);
        u = hand2la[tap2].x;
        v = hand2la[tap3].x;
        w = spline1D(q, u, v, t, k1, k2, sharpstart);
        hand2l.Rotate(w * (int)-1, (float)0, (float)0, Space.World);
    }

}
