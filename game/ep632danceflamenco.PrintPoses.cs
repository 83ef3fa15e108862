/*
 * Dumps a range of stored pose frames to the Unity console as text shaped like C# assignment
 * statements. For every index from indexfromprint to indextillprint, printall reads the Vector4 at
 * that index from sixteen arrays: upperbodya, lowerbodya, heada, necka, three hand l/r pairs and
 * three foot l/r pairs. For each array it writes a header line and then one line of the form
 * name[s].x=value; name[s].y=value; and so on. All frames are joined into one string, which is
 * logged with a single print call after the loop. The line separator comes from the text of
 * breakextractiontext, so that field must be set before the call.
 */
using Boo.Lang.Runtime;
using UnityEngine;

public partial class ep632danceflamenco : MonoBehaviour
{
    /// <summary>
    /// Reads only fields: the two index bounds, breakextractiontext and the sixteen pose arrays. It
    /// writes nothing back, so the log entry is its only effect. Every array must hold at least
    /// indextillprint + 1 entries. If the start is above the end, the loop is skipped and an empty
    /// string is printed.
    /// </summary>
    public void printall()
    {
        // index is both the loop counter and the value written after s=, so the printed frame
        // number always matches the slot read from each array.
        int index = 0;
        string output = null;
        // lineBreak is built once, before the loop, and reused for every separator in every frame.
        string lineBreak = null;
        // Joins the characters at positions 1 and 2 of breakextractiontext.text. The text must
        // therefore be at least three characters long, or the indexer throws before anything is
        // built. The string.Empty first operand keeps the first op_Addition a string
        // concatenation, so the two characters are joined as text.
        lineBreak = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, breakextractiontext.text[1]), breakextractiontext.text[2]);
        // Replaces the null initial value so the first append in the loop starts from an empty
        // string.
        output = string.Empty;
        // Both bounds are inclusive. With indexfromprint = 2 and indextillprint = 3, the body runs
        // twice and emits a block for s=2 and then one for s=3. Neither bound is checked against
        // the array lengths here.
        for (index = indexfromprint; index <= indextillprint; ++index)
        {
            // Opens one frame's block. It appends a //NEWINDEX!!!!!!!!!!! marker, two separators,
            // the //upperbodya header, a line s=N; holding the current index, and the start of the
            // first assignment. The value lines refer only to [s], so the s=N; line is the one
            // place the frame number appears.
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, "//NEWINDEX!!!!!!!!!!!"), lineBreak), lineBreak), "//upperbodya"), lineBreak), "s=" + index), ";"), lineBreak), "upperbodya[s].x=");
            // Each component read goes through its own local alias of the field. The alias holds
            // the same array reference, so the four reads for one array all see the same Vector4
            // slot.
            Vector4[] upperbodyX = upperbodya;
            // NormalizeArrayIndex from the Boo runtime turns a negative index into one counted
            // from the array's end; for an array of length 10, -1 becomes 9. An index at or beyond
            // Length still throws. The float is appended with a trailing semicolon and space, so
            // x, y, z and w share one line.
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, upperbodyX[RuntimeServices.NormalizeArrayIndex(upperbodyX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "upperbodya[s].y=");
            Vector4[] upperbodyY = upperbodya;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, upperbodyY[RuntimeServices.NormalizeArrayIndex(upperbodyY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "upperbodya[s].z=");
            Vector4[] upperbodyZ = upperbodya;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, upperbodyZ[RuntimeServices.NormalizeArrayIndex(upperbodyZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "upperbodya[s].w=");
            Vector4[] upperbodyW = upperbodya;
            // The w component ends the upperbodya line. The same call then appends two separators,
            // the //lowerbodya header and one more separator before the first lowerbodya
            // assignment. Every later group boundary repeats this sequence, so each group prints
            // as a header line followed by one line of four assignments.
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, upperbodyW[RuntimeServices.NormalizeArrayIndex(upperbodyW, index)].w), "; "), lineBreak), lineBreak), "//lowerbodya"), lineBreak), "lowerbodya[s].x=");
            Vector4[] lowerbodyX = lowerbodya;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, lowerbodyX[RuntimeServices.NormalizeArrayIndex(lowerbodyX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "lowerbodya[s].y=");
            Vector4[] lowerbodyY = lowerbodya;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, lowerbodyY[RuntimeServices.NormalizeArrayIndex(lowerbodyY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "lowerbodya[s].z=");
            Vector4[] lowerbodyZ = lowerbodya;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, lowerbodyZ[RuntimeServices.NormalizeArrayIndex(lowerbodyZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "lowerbodya[s].w=");
            Vector4[] lowerbodyW = lowerbodya;
            // Groups print in the order their headers are appended here: upperbodya, lowerbodya,
            // heada, necka, then the hand arrays and the foot arrays.
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, lowerbodyW[RuntimeServices.NormalizeArrayIndex(lowerbodyW, index)].w), "; "), lineBreak), lineBreak), "//heada"), lineBreak), "heada[s].x=");
            Vector4[] headX = heada;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, headX[RuntimeServices.NormalizeArrayIndex(headX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "heada[s].y=");
            Vector4[] headY = heada;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, headY[RuntimeServices.NormalizeArrayIndex(headY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "heada[s].z=");
            Vector4[] headZ = heada;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, headZ[RuntimeServices.NormalizeArrayIndex(headZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "heada[s].w=");
            Vector4[] headW = heada;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, headW[RuntimeServices.NormalizeArrayIndex(headW, index)].w), "; "), lineBreak), lineBreak), "//necka"), lineBreak), "necka[s].x=");
            Vector4[] neckX = necka;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, neckX[RuntimeServices.NormalizeArrayIndex(neckX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "necka[s].y=");
            Vector4[] neckY = necka;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, neckY[RuntimeServices.NormalizeArrayIndex(neckY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "necka[s].z=");
            Vector4[] neckZ = necka;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, neckZ[RuntimeServices.NormalizeArrayIndex(neckZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "necka[s].w=");
            Vector4[] neckW = necka;
            // After necka come the six hand arrays, numbered 0 to 2, with the l array before the r
            // array for each number. If any hand array lacks an entry at the current index, the
            // whole dump stops, because nothing is printed until after the loop.
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, neckW[RuntimeServices.NormalizeArrayIndex(neckW, index)].w), "; "), lineBreak), lineBreak), "//hand0la"), lineBreak), "hand0la[s].x=");
            Vector4[] hand0lX = hand0la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand0lX[RuntimeServices.NormalizeArrayIndex(hand0lX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "hand0la[s].y=");
            Vector4[] hand0lY = hand0la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand0lY[RuntimeServices.NormalizeArrayIndex(hand0lY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "hand0la[s].z=");
            Vector4[] hand0lZ = hand0la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand0lZ[RuntimeServices.NormalizeArrayIndex(hand0lZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "hand0la[s].w=");
            Vector4[] hand0lW = hand0la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand0lW[RuntimeServices.NormalizeArrayIndex(hand0lW, index)].w), "; "), lineBreak), lineBreak), "//hand0ra"), lineBreak), "hand0ra[s].x=");
            Vector4[] hand0rX = hand0ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand0rX[RuntimeServices.NormalizeArrayIndex(hand0rX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "hand0ra[s].y=");
            Vector4[] hand0rY = hand0ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand0rY[RuntimeServices.NormalizeArrayIndex(hand0rY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "hand0ra[s].z=");
            Vector4[] hand0rZ = hand0ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand0rZ[RuntimeServices.NormalizeArrayIndex(hand0rZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "hand0ra[s].w=");
            Vector4[] hand0rW = hand0ra;
            // Field order and header text are kept by hand in each call. To add a new array,
            // insert its header and its four name[s] prefixes between the w of the preceding group
            // and the next header.
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand0rW[RuntimeServices.NormalizeArrayIndex(hand0rW, index)].w), "; "), lineBreak), lineBreak), "//hand1la"), lineBreak), "hand1la[s].x=");
            Vector4[] hand1lX = hand1la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand1lX[RuntimeServices.NormalizeArrayIndex(hand1lX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "hand1la[s].y=");
            Vector4[] hand1lY = hand1la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand1lY[RuntimeServices.NormalizeArrayIndex(hand1lY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "hand1la[s].z=");
            Vector4[] hand1lZ = hand1la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand1lZ[RuntimeServices.NormalizeArrayIndex(hand1lZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "hand1la[s].w=");
            Vector4[] hand1lW = hand1la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand1lW[RuntimeServices.NormalizeArrayIndex(hand1lW, index)].w), "; "), lineBreak), lineBreak), "//hand1ra"), lineBreak), "hand1ra[s].x=");
            Vector4[] hand1rX = hand1ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand1rX[RuntimeServices.NormalizeArrayIndex(hand1rX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "hand1ra[s].y=");
            Vector4[] hand1rY = hand1ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand1rY[RuntimeServices.NormalizeArrayIndex(hand1rY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "hand1ra[s].z=");
            Vector4[] hand1rZ = hand1ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand1rZ[RuntimeServices.NormalizeArrayIndex(hand1rZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "hand1ra[s].w=");
            Vector4[] hand1rW = hand1ra;
            // The header names and name[s] prefixes are literal strings, not derived from the
            // arrays. If a field is renamed, the printed text keeps the old name unless these
            // strings are edited too.
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand1rW[RuntimeServices.NormalizeArrayIndex(hand1rW, index)].w), "; "), lineBreak), lineBreak), "//hand2la"), lineBreak), "hand2la[s].x=");
            Vector4[] hand2lX = hand2la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand2lX[RuntimeServices.NormalizeArrayIndex(hand2lX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "hand2la[s].y=");
            Vector4[] hand2lY = hand2la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand2lY[RuntimeServices.NormalizeArrayIndex(hand2lY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "hand2la[s].z=");
            Vector4[] hand2lZ = hand2la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand2lZ[RuntimeServices.NormalizeArrayIndex(hand2lZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "hand2la[s].w=");
            Vector4[] hand2lW = hand2la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand2lW[RuntimeServices.NormalizeArrayIndex(hand2lW, index)].w), "; "), lineBreak), lineBreak), "//hand2ra"), lineBreak), "hand2ra[s].x=");
            Vector4[] hand2rX = hand2ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand2rX[RuntimeServices.NormalizeArrayIndex(hand2rX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "hand2ra[s].y=");
            Vector4[] hand2rY = hand2ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand2rY[RuntimeServices.NormalizeArrayIndex(hand2rY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "hand2ra[s].z=");
            Vector4[] hand2rZ = hand2ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand2rZ[RuntimeServices.NormalizeArrayIndex(hand2rZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "hand2ra[s].w=");
            Vector4[] hand2rW = hand2ra;
            // The w of hand2ra is the last hand value. The next header switches to the foot
            // arrays, which follow the same 0-to-2, l-then-r order as the hands, giving sixteen
            // groups per frame.
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, hand2rW[RuntimeServices.NormalizeArrayIndex(hand2rW, index)].w), "; "), lineBreak), lineBreak), "//foot0la"), lineBreak), "foot0la[s].x=");
            Vector4[] foot0lX = foot0la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot0lX[RuntimeServices.NormalizeArrayIndex(foot0lX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "foot0la[s].y=");
            Vector4[] foot0lY = foot0la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot0lY[RuntimeServices.NormalizeArrayIndex(foot0lY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "foot0la[s].z=");
            Vector4[] foot0lZ = foot0la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot0lZ[RuntimeServices.NormalizeArrayIndex(foot0lZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "foot0la[s].w=");
            Vector4[] foot0lW = foot0la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot0lW[RuntimeServices.NormalizeArrayIndex(foot0lW, index)].w), "; "), lineBreak), lineBreak), "//foot0ra"), lineBreak), "foot0ra[s].x=");
            Vector4[] foot0rX = foot0ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot0rX[RuntimeServices.NormalizeArrayIndex(foot0rX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "foot0ra[s].y=");
            Vector4[] foot0rY = foot0ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot0rY[RuntimeServices.NormalizeArrayIndex(foot0rY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "foot0ra[s].z=");
            Vector4[] foot0rZ = foot0ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot0rZ[RuntimeServices.NormalizeArrayIndex(foot0rZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "foot0ra[s].w=");
            Vector4[] foot0rW = foot0ra;
            // Each frame adds sixty-four values, sixteen arrays times four components. For the
            // example range 2 to 3, the logged string holds 128 numbers.
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot0rW[RuntimeServices.NormalizeArrayIndex(foot0rW, index)].w), "; "), lineBreak), lineBreak), "//foot1la"), lineBreak), "foot1la[s].x=");
            Vector4[] foot1lX = foot1la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot1lX[RuntimeServices.NormalizeArrayIndex(foot1lX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "foot1la[s].y=");
            Vector4[] foot1lY = foot1la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot1lY[RuntimeServices.NormalizeArrayIndex(foot1lY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "foot1la[s].z=");
            Vector4[] foot1lZ = foot1la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot1lZ[RuntimeServices.NormalizeArrayIndex(foot1lZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "foot1la[s].w=");
            Vector4[] foot1lW = foot1la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot1lW[RuntimeServices.NormalizeArrayIndex(foot1lW, index)].w), "; "), lineBreak), lineBreak), "//foot1ra"), lineBreak), "foot1ra[s].x=");
            Vector4[] foot1rX = foot1ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot1rX[RuntimeServices.NormalizeArrayIndex(foot1rX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "foot1ra[s].y=");
            Vector4[] foot1rY = foot1ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot1rY[RuntimeServices.NormalizeArrayIndex(foot1rY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "foot1ra[s].z=");
            Vector4[] foot1rZ = foot1ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot1rZ[RuntimeServices.NormalizeArrayIndex(foot1rZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "foot1ra[s].w=");
            Vector4[] foot1rW = foot1ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot1rW[RuntimeServices.NormalizeArrayIndex(foot1rW, index)].w), "; "), lineBreak), lineBreak), "//foot2la"), lineBreak), "foot2la[s].x=");
            Vector4[] foot2lX = foot2la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot2lX[RuntimeServices.NormalizeArrayIndex(foot2lX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "foot2la[s].y=");
            Vector4[] foot2lY = foot2la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot2lY[RuntimeServices.NormalizeArrayIndex(foot2lY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "foot2la[s].z=");
            Vector4[] foot2lZ = foot2la;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot2lZ[RuntimeServices.NormalizeArrayIndex(foot2lZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "foot2la[s].w=");
            Vector4[] foot2lW = foot2la;
            // foot2la closes the l foot arrays. foot2ra is the final group of the frame.
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot2lW[RuntimeServices.NormalizeArrayIndex(foot2lW, index)].w), "; "), lineBreak), lineBreak), "//foot2ra"), lineBreak), "foot2ra[s].x=");
            Vector4[] foot2rX = foot2ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot2rX[RuntimeServices.NormalizeArrayIndex(foot2rX, index)].x), "; ");
            output = RuntimeServices.op_Addition(output, "foot2ra[s].y=");
            Vector4[] foot2rY = foot2ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot2rY[RuntimeServices.NormalizeArrayIndex(foot2rY, index)].y), "; ");
            output = RuntimeServices.op_Addition(output, "foot2ra[s].z=");
            Vector4[] foot2rZ = foot2ra;
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot2rZ[RuntimeServices.NormalizeArrayIndex(foot2rZ, index)].z), "; ");
            output = RuntimeServices.op_Addition(output, "foot2ra[s].w=");
            Vector4[] foot2rW = foot2ra;
            // This last call appends foot2ra's w and two separators but no header. Consecutive
            // frames are therefore divided only by the //NEWINDEX marker that the next iteration
            // writes at its start.
            output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, foot2rW[RuntimeServices.NormalizeArrayIndex(foot2rW, index)].w), "; "), lineBreak), lineBreak);
        }
        // print runs once, after all frames are appended, so the whole range appears as one
        // console entry. If an index is out of range partway through, the exception leaves the
        // loop before this line, and nothing is logged.
        MonoBehaviour.print(output);
    }
}
