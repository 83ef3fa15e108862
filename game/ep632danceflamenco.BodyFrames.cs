/*
 * Poses a figure by turning sixteen body parts by per-part stored angles. testframe5 passes the
 * same tap indices, t, k1, k2 and sharpstart to a per-part rotation helper. Hand joints have a
 * helper of their own. testframe5back calls the matching back helpers over the same parts in
 * exactly the reverse order. testframeback skips the helpers and turns each part back by minus the
 * angles stored at the shared tap field index.
 */
using UnityEngine;

public partial class ep632danceflamenco : MonoBehaviour
{
    /// <summary>
    /// Every part gets identical arguments, so the only difference between calls is the angle array
    /// paired with each transform; each pair must stay matched, as heada is with head.
    /// </summary>
    public void testframe5(int tap1, int tap2, int tap3, float t, float k1, float k2, bool sharpstart)
    {
        var p = this;

        p.testrotate5(p.heada, p.head, tap1, tap2, tap3, t, k1, k2, sharpstart);
		p.testrotate5(p.necka, p.neck, tap1, tap2, tap3, t, k1, k2, sharpstart);
		// Hand joints go through testrotate5hands rather than testrotate5, so moving a hand into
		// the general list changes which helper turns it.
		p.testrotate5hands(p.hand2la, p.hand2l, tap1, tap2, tap3, t, k1, k2, sharpstart);
		p.testrotate5hands(p.hand2ra, p.hand2r, tap1, tap2, tap3, t, k1, k2, sharpstart);
		p.testrotate5hands(p.hand1la, p.hand1l, tap1, tap2, tap3, t, k1, k2, sharpstart);
		p.testrotate5hands(p.hand1ra, p.hand1r, tap1, tap2, tap3, t, k1, k2, sharpstart);
		p.testrotate5hands(p.hand0la, p.hand0l, tap1, tap2, tap3, t, k1, k2, sharpstart);
		p.testrotate5hands(p.hand0ra, p.hand0r, tap1, tap2, tap3, t, k1, k2, sharpstart);
		p.testrotate5(p.foot2la, p.foot2l, tap1, tap2, tap3, t, k1, k2, sharpstart);
		p.testrotate5(p.foot2ra, p.foot2r, tap1, tap2, tap3, t, k1, k2, sharpstart);
		p.testrotate5(p.foot1la, p.foot1l, tap1, tap2, tap3, t, k1, k2, sharpstart);
		p.testrotate5(p.foot1ra, p.foot1r, tap1, tap2, tap3, t, k1, k2, sharpstart);
		p.testrotate5(p.foot0la, p.foot0l, tap1, tap2, tap3, t, k1, k2, sharpstart);
		p.testrotate5(p.foot0ra, p.foot0r, tap1, tap2, tap3, t, k1, k2, sharpstart);
		p.testrotate5(p.upperbodya, p.upperbody, tap1, tap2, tap3, t, k1, k2, sharpstart);
		p.testrotate5(p.lowerbodya, p.lowerbody, tap1, tap2, tap3, t, k1, k2, sharpstart);
    }

    /// <summary>
    /// Walks the same parts as testframe5 in exactly reverse order, lower body first and head last;
    /// keep the two lists mirrored when adding or removing a part.
    /// </summary>
    public void testframe5back(int tap1, int tap2, int tap3, float t, float k1, float k2, bool sharpstart)
    {
        var p = this;

        p.testrotate5back(p.lowerbodya, p.lowerbody, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5back(p.upperbodya, p.upperbody, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5back(p.foot0ra, p.foot0r, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5back(p.foot0la, p.foot0l, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5back(p.foot1ra, p.foot1r, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5back(p.foot1la, p.foot1l, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5back(p.foot2ra, p.foot2r, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5back(p.foot2la, p.foot2l, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5handsback(p.hand0ra, p.hand0r, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5handsback(p.hand0la, p.hand0l, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5handsback(p.hand1ra, p.hand1r, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5handsback(p.hand1la, p.hand1l, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5handsback(p.hand2ra, p.hand2r, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5handsback(p.hand2la, p.hand2l, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5back(p.necka, p.neck, tap1, tap2, tap3, t, k1, k2, sharpstart);
        p.testrotate5back(p.heada, p.head, tap1, tap2, tap3, t, k1, k2, sharpstart);
    }

    /// <summary>
    /// Turns each part by minus its angles at index tap, one axis per Rotate call. Because
    /// rotations do not commute, separate calls cancel a forward turn only when made in the reverse
    /// of its axis order. tap must still hold the index used going forward and be within every
    /// array.
    /// </summary>
    public void testframeback()
    {
        // Body and feet go z, x, y, which cancels a forward turn made in y, x, z order: angles
        // (10, 20, 30) are undone as -30 about z, then -10 about x, then -20 about y.
        lowerbody.Rotate(0, 0, lowerbodya[tap].z * -1);
        lowerbody.Rotate(lowerbodya[tap].x * -1, 0, 0);
        lowerbody.Rotate(0, lowerbodya[tap].y * -1, 0);

        upperbody.Rotate(0, 0, upperbodya[tap].z * -1);
        upperbody.Rotate(upperbodya[tap].x * -1, 0, 0);
        upperbody.Rotate(0, upperbodya[tap].y * -1, 0);

        foot0r.Rotate(0, 0, foot0ra[tap].z * -1);
        foot0r.Rotate(foot0ra[tap].x * -1, 0, 0);
        foot0r.Rotate(0, foot0ra[tap].y * -1, 0);

        foot0l.Rotate(0, 0, foot0la[tap].z * -1);
        foot0l.Rotate(foot0la[tap].x * -1, 0, 0);
        foot0l.Rotate(0, foot0la[tap].y * -1, 0);

        foot1r.Rotate(0, 0, foot1ra[tap].z * -1);
        foot1r.Rotate(foot1ra[tap].x * -1, 0, 0);
        foot1r.Rotate(0, foot1ra[tap].y * -1, 0);

        foot1l.Rotate(0, 0, foot1la[tap].z * -1);
        foot1l.Rotate(foot1la[tap].x * -1, 0, 0);
        foot1l.Rotate(0, foot1la[tap].y * -1, 0);

        foot2r.Rotate(0, 0, foot2ra[tap].z * -1);
        foot2r.Rotate(foot2ra[tap].x * -1, 0, 0);
        foot2r.Rotate(0, foot2ra[tap].y * -1, 0);

        foot2l.Rotate(0, 0, foot2la[tap].z * -1);
        foot2l.Rotate(foot2la[tap].x * -1, 0, 0);
        foot2l.Rotate(0, foot2la[tap].y * -1, 0);
        
        // Hands use z, y, x instead, which cancels a forward turn made in x, y, z order; changing
        // either side's order without the other leaves the hand off its starting pose.
        hand0r.Rotate(0, 0, hand0ra[tap].z * -1);
	    hand0r.Rotate(0, hand0ra[tap].y * -1, 0);
	    hand0r.Rotate(hand0ra[tap].x * -1, 0, 0);
	    hand0l.Rotate(0, 0, hand0la[tap].z * -1);
	    hand0l.Rotate(0, hand0la[tap].y * -1, 0);
	    hand0l.Rotate(hand0la[tap].x * -1, 0, 0);
	
	    hand1r.Rotate(0, 0, hand1ra[tap].z * -1);
	    hand1r.Rotate(0, hand1ra[tap].y * -1, 0);
	    hand1r.Rotate(hand1ra[tap].x * -1, 0, 0);
	    hand1l.Rotate(0, 0, hand1la[tap].z * -1);
	    hand1l.Rotate(0, hand1la[tap].y * -1, 0);
	    hand1l.Rotate(hand1la[tap].x * -1, 0, 0);
	    
	    hand2r.Rotate(0, 0, hand2ra[tap].z * -1);
	    hand2r.Rotate(0, hand2ra[tap].y * -1, 0);
	    hand2r.Rotate(hand2ra[tap].x * -1, 0, 0);	
	    hand2l.Rotate(0, 0, hand2la[tap].z * -1);
	    hand2l.Rotate(0, hand2la[tap].y * -1, 0);
	    hand2l.Rotate(hand2la[tap].x * -1, 0, 0);    
	    
	    // Neck and head go back to the body's z, x, y order.
	    neck.Rotate(0, 0, necka[tap].z * -1);
		neck.Rotate(necka[tap].x * -1, 0, 0);
		neck.Rotate(0, necka[tap].y * -1, 0);
		head.Rotate(0, 0, heada[tap].z * -1);
		head.Rotate(heada[tap].x * -1, 0, 0);
		head.Rotate(0, heada[tap].y * -1, 0);
    }
}
