/*
 * Fills a fixed table of poses held in sixteen parallel Vector4 arrays, one per field name. Each
 * array is allocated with length size1, and index i across all sixteen arrays together describes
 * pose i. Indices 0 through 9 are written here. The arrays are fields of the partial class, so any
 * other part of it that reads them sees these values only after prepare has run.
 */
using UnityEngine;

public partial class ep632danceflamenco : MonoBehaviour
{
    /// <summary>
    /// Every call allocates fresh arrays and repoints the fields at them, so earlier arrays are
    /// replaced rather than edited. size1 must be at least 10, because index 9 is written for every
    /// array; with a smaller size1 the first out-of-range write throws IndexOutOfRangeException.
    /// </summary>
    public void prepare()
    {
        // Allocation has to come before the writes below, since they index straight into these
        // fields. If size1 is larger than 10, entries from index 10 onward stay at the Vector4
        // default of all zeros, because nothing here writes them.
        upperbodya = new Vector4[size1];
        lowerbodya = new Vector4[size1];
        heada = new Vector4[size1];
        necka = new Vector4[size1];
        hand0la = new Vector4[size1];
        hand0ra = new Vector4[size1];
        hand1la = new Vector4[size1];
        hand1ra = new Vector4[size1];
        hand2la = new Vector4[size1];
        hand2ra = new Vector4[size1];
        foot0la = new Vector4[size1];
        foot0ra = new Vector4[size1];
        foot1la = new Vector4[size1];
        foot1ra = new Vector4[size1];
        foot2la = new Vector4[size1];
        foot2ra = new Vector4[size1];

        // Pose 0. Every vector in the table has w set to 0, so only x, y and z carry values.
        // Integer literals are converted implicitly to the float parameters of the Vector4
        // constructor.
        upperbodya[0] = new Vector4(-40, 0, 0, 0);
        lowerbodya[0] = new Vector4(20, 0, 0, 0);
        heada[0] = new Vector4(40, 0, 0, 0);
        necka[0] = new Vector4(-20, 0, 0, 0);
        hand0la[0] = new Vector4(0, -90, 90, 0);
        hand0ra[0] = new Vector4(0, 0, 0, 0);
        hand1la[0] = new Vector4(0, 45, 0, 0);
        hand1ra[0] = new Vector4(0, 45, 0, 0);
        hand2la[0] = new Vector4(0, 0, 0, 0);
        hand2ra[0] = new Vector4(0, 0, 0, 0);
        foot0la[0] = new Vector4(0, 0, -25, 0);
        foot0ra[0] = new Vector4(0, 0, 25, 0);
        foot1la[0] = new Vector4(0, 0, 0, 0);
        foot1ra[0] = new Vector4(0, 0, 0, 0);
        foot2la[0] = new Vector4(0, 0, 0, 0);
        foot2ra[0] = new Vector4(0, 0, 0, 0);

        // Poses 1 and 2 are identical except for three entries: lowerbodya y is 90 versus 75,
        // heada x is -30 versus 30, and necka y is -90 versus 90. Editing only one of these two
        // poses makes them differ in more places.
        upperbodya[1] = new Vector4(0, 0, 30, 0);
        lowerbodya[1] = new Vector4(0, 90, 0, 0);
        heada[1] = new Vector4(-30, 0, 0, 0);
        necka[1] = new Vector4(0, -90, 0, 0);
        hand0la[1] = new Vector4(0, 0, -30, 0);
        hand0ra[1] = new Vector4(0, 0, -70, 0);
        hand1la[1] = new Vector4(0, 0, 0, 0);
        hand1ra[1] = new Vector4(0, 30, -90, 0);
        hand2la[1] = new Vector4(0, 0, 0, 0);
        hand2ra[1] = new Vector4(0, 0, 0, 0);
        foot0la[1] = new Vector4(0, 0, 0, 0);
        foot0ra[1] = new Vector4(0, 0, 30, 0);
        foot1la[1] = new Vector4(0, 0, 0, 0);
        foot1ra[1] = new Vector4(40, 0, -45, 0);
        foot2la[1] = new Vector4(0, 0, 0, 0);
        foot2ra[1] = new Vector4(0, 0, 0, 0);

        upperbodya[2] = new Vector4(0, 0, 30, 0);
        lowerbodya[2] = new Vector4(0, 75, 0, 0);
        heada[2] = new Vector4(30, 0, 0, 0);
        necka[2] = new Vector4(0, 90, 0, 0);
        hand0la[2] = new Vector4(0, 0, -30, 0);
        hand0ra[2] = new Vector4(0, 0, -70, 0);
        hand1la[2] = new Vector4(0, 0, 0, 0);
        hand1ra[2] = new Vector4(0, 30, -90, 0);
        hand2la[2] = new Vector4(0, 0, 0, 0);
        hand2ra[2] = new Vector4(0, 0, 0, 0);
        foot0la[2] = new Vector4(0, 0, 0, 0);
        foot0ra[2] = new Vector4(0, 0, 30, 0);
        foot1la[2] = new Vector4(0, 0, 0, 0);
        foot1ra[2] = new Vector4(40, 0, -45, 0);
        foot2la[2] = new Vector4(0, 0, 0, 0);
        foot2ra[2] = new Vector4(0, 0, 0, 0);

        // Pose 3 zeroes upperbodya, lowerbodya, heada and necka, so only hand and foot entries are
        // nonzero. The hand0 and hand1 pairs take opposite z signs, with -60 for the la array and
        // 60 for the ra array.
        upperbodya[3] = new Vector4(0, 0, 0, 0);
        lowerbodya[3] = new Vector4(0, 0, 0, 0);
        heada[3] = new Vector4(0, 0, 0, 0);
        necka[3] = new Vector4(0, 0, 0, 0);
        hand0la[3] = new Vector4(0, 0, -60, 0);
        hand0ra[3] = new Vector4(0, 0, 60, 0);
        hand1la[3] = new Vector4(0, 0, -60, 0);
        hand1ra[3] = new Vector4(0, 0, 60, 0);
        hand2la[3] = new Vector4(0, 0, 0, 0);
        hand2ra[3] = new Vector4(0, 0, 0, 0);
        foot0la[3] = new Vector4(-45, 0, 0, 0);
        foot0ra[3] = new Vector4(0, 0, 0, 0);
        foot1la[3] = new Vector4(90, 0, 0, 0);
        foot1ra[3] = new Vector4(0, 0, 0, 0);
        foot2la[3] = new Vector4(0, 0, 0, 0);
        foot2ra[3] = new Vector4(0, 0, 0, 0);

        // Pose 4 moves the foot values of pose 3 across: the x values of -45 and 90 held by
        // foot0la and foot1la in pose 3 are held by foot0ra and foot1ra here.
        upperbodya[4] = new Vector4(0, 0, 0, 0);
        lowerbodya[4] = new Vector4(0, 15, 0, 0);
        heada[4] = new Vector4(0, 0, 0, 0);
        necka[4] = new Vector4(0, 0, 0, 0);
        hand0la[4] = new Vector4(0, 0, -75, 0);
        hand0ra[4] = new Vector4(0, 0, 45, 0);
        hand1la[4] = new Vector4(0, 0, -60, 0);
        hand1ra[4] = new Vector4(0, 0, 120, 0);
        hand2la[4] = new Vector4(0, 0, 90, 0);
        hand2ra[4] = new Vector4(0, 0, -90, 0);
        foot0la[4] = new Vector4(0, 0, 0, 0);
        foot0ra[4] = new Vector4(-45, 0, 0, 0);
        foot1la[4] = new Vector4(0, 0, 0, 0);
        foot1ra[4] = new Vector4(90, 0, 0, 0);
        foot2la[4] = new Vector4(0, 0, 0, 0);
        foot2ra[4] = new Vector4(0, 0, 0, 0);

        upperbodya[5] = new Vector4(0, 0, 0, 0);
        lowerbodya[5] = new Vector4(0, 0, 0, 0);
        // 22.5f * -1 evaluates to -22.5. The same form gives -67.5 for foot0la a few entries
        // below.
        heada[5] = new Vector4(22.5f * -1, 0, 0, 0);
        necka[5] = new Vector4(0, 45, 0, 0);
        hand0la[5] = new Vector4(90, 45, -75, 0);
        hand0ra[5] = new Vector4(0, -90, 0, 0);
        hand1la[5] = new Vector4(0, -45, 0, 0);
        hand1ra[5] = new Vector4(0, 0, -30, 0);
        hand2la[5] = new Vector4(0, 0, 0, 0);
        hand2ra[5] = new Vector4(0, 0, 0, 0);
        foot0la[5] = new Vector4(67.5f * -1, 0, 0, 0);
        foot0ra[5] = new Vector4(0, 0, 0, 0);
        foot1la[5] = new Vector4(22.5f, 0, 0, 0);
        foot1ra[5] = new Vector4(0, 0, 0, 0);
        foot2la[5] = new Vector4(0, 0, 0, 0);
        foot2ra[5] = new Vector4(0, 0, 0, 0);

        // Pose 6 reverses the hand sign pattern of pose 3. Here the la arrays take positive z
        // values (45 and 90) and the ra arrays take negative ones.
        upperbodya[6] = new Vector4(0, 0, 0, 0);
        lowerbodya[6] = new Vector4(0, 0, 0, 0);
        heada[6] = new Vector4(22, 0, 0, 0);
        necka[6] = new Vector4(22, 0, 0, 0);
        hand0la[6] = new Vector4(0, 0, 45, 0);
        hand0ra[6] = new Vector4(0, 0, -45, 0);
        hand1la[6] = new Vector4(0, 0, 90, 0);
        hand1ra[6] = new Vector4(0, 0, -90, 0);
        hand2la[6] = new Vector4(0, 0, 0, 0);
        hand2ra[6] = new Vector4(0, 0, 0, 0);
        foot0la[6] = new Vector4(0, 0, 0, 0);
        foot0ra[6] = new Vector4(-45, 0, 0, 0);
        foot1la[6] = new Vector4(0, 0, 0, 0);
        foot1ra[6] = new Vector4(0, 0, 45, 0);
        foot2la[6] = new Vector4(0, 0, 0, 0);
        foot2ra[6] = new Vector4(0, 0, 0, 0);

        // In pose 7, lowerbodya is the only entry that sets two components at once, with y at -90
        // and z at 20.
        upperbodya[7] = new Vector4(0, 0, -40, 0);
        lowerbodya[7] = new Vector4(0, -90, 20, 0);
        heada[7] = new Vector4(-22, 0, 0, 0);
        necka[7] = new Vector4(0, 75, 0, 0);
        hand0la[7] = new Vector4(0, 0, 45, 0);
        hand0ra[7] = new Vector4(0, -90, 0, 0);
        hand1la[7] = new Vector4(0, 0, 90, 0);
        hand1ra[7] = new Vector4(0, 0, 45, 0);
        hand2la[7] = new Vector4(0, 0, 0, 0);
        hand2ra[7] = new Vector4(0, 0, 0, 0);
        foot0la[7] = new Vector4(0, 0, 0, 0);
        foot0ra[7] = new Vector4(0, 0, 0, 0);
        foot1la[7] = new Vector4(0, 0, 0, 0);
        foot1ra[7] = new Vector4(0, 0, 0, 0);
        foot2la[7] = new Vector4(0, 0, 0, 0);
        foot2ra[7] = new Vector4(0, 0, 0, 0);

        // Pose 8 repeats the upperbodya value of pose 0, (-40, 0, 0, 0), and the lowerbodya x of
        // 20, and adds a y of -75. The hand2 pair shares y -45 and takes opposite z values.
        upperbodya[8] = new Vector4(-40, 0, 0, 0);
        lowerbodya[8] = new Vector4(20, -75, 0, 0);
        heada[8] = new Vector4(0, 0, 0, 0);
        necka[8] = new Vector4(0, 0, 0, 0);
        hand0la[8] = new Vector4(0, 0, -75, 0);
        hand0ra[8] = new Vector4(0, 0, 75, 0);
        hand1la[8] = new Vector4(0, 0, -45, 0);
        hand1ra[8] = new Vector4(0, 0, 45, 0);
        hand2la[8] = new Vector4(0, -45, 45, 0);
        hand2ra[8] = new Vector4(0, -45, -45, 0);
        foot0la[8] = new Vector4(45, 0, 0, 0);
        foot0ra[8] = new Vector4(0, 0, 0, 0);
        foot1la[8] = new Vector4(0, 0, 0, 0);
        foot1ra[8] = new Vector4(-20, 45, 0, 0);
        foot2la[8] = new Vector4(-20, -45, 0, 0);
        foot2ra[8] = new Vector4(0, 0, 0, 0);

        // Pose 9 is the highest index written, which is what sets the minimum size1 of 10. Its
        // hand pairs take opposite z values (-110 and 110, 20 and -20), while each foot pair takes
        // identical values.
        upperbodya[9] = new Vector4(80, 0, 0, 0);
        lowerbodya[9] = new Vector4(0, 0, 0, 0);
        heada[9] = new Vector4(-45, 0, 0, 0);
        necka[9] = new Vector4(-45, 0, 0, 0);
        hand0la[9] = new Vector4(0, 45, -110, 0);
        hand0ra[9] = new Vector4(0, 45, 110, 0);
        hand1la[9] = new Vector4(0, 0, 20, 0);
        hand1ra[9] = new Vector4(0, 0, -20, 0);
        hand2la[9] = new Vector4(0, -45, 0, 0);
        hand2ra[9] = new Vector4(0, -45, 0, 0);
        foot0la[9] = new Vector4(-55, 0, 0, 0);
        foot0ra[9] = new Vector4(-45, 0, 0, 0);
        foot1la[9] = new Vector4(90, 0, 0, 0);
        foot1ra[9] = new Vector4(90, 0, 0, 0);
        foot2la[9] = new Vector4(-45, 0, 0, 0);
        foot2ra[9] = new Vector4(-45, 0, 0, 0);
    }
}
