/*
 * Generates a level at startup by chaining cloned stairwell towers outward from a ship, then runs
 * the aliens and watches the player. Start prepares templates with populate, indexes the ship's
 * Box children with registership, roots the first tower on a random ship box in makingmove, and
 * lets makingmove3 attach at most one more tower per call; each new tower is tilted, pushed off by
 * a crossing's width, and rejected on overlap or when outside the ship. Bridges and crossings are
 * then laid between joined exits. Every random choice comes from RandomRange, which is keyed by
 * RandomSequenceID and the shared iteration counter, so the same seed and the same call order
 * rebuild the same layout. Three coroutines then walk the aliens, respawn dead ones and reload the
 * level when the player falls.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class levelscript2 : MonoBehaviour
{
	/// <summary>
	/// reviewdyingvalues loads NEXTLEVELNUMBER when currespawn becomes exactly this value.
	/// </summary>
	public int Respawnnotogetnextlevelnumber = 3;
	/// <summary>
	/// Start overwrites this with THISLEVELNUMBER + 24, so any Inspector value is replaced.
	/// </summary>
	public int NEXTLEVELNUMBER = 0;
	public int THISLEVELNUMBER = 0;
	public Transform sealevely;
	/// <summary>
	/// sealevelservice reloads the level once the player is more than this far below sealevely.
	/// </summary>
	public float sealeveldy = 20;
	/// <summary>
	/// Seed for RandomRange; populate also copies it to every cloned tower.
	/// </summary>
	public int RandomSequenceID = 0;

	/// <summary>
	/// alienmoves walks exits alienasfrom through alienasto, then jumps back to exit 0.
	/// </summary>
	public int alienasfrom = 0;
	public int alienasto = 3;
	public float plydeltay = 0;
	public Transform player1;
	/// <summary>
	/// Placement-order index of the tower whose exit 0 moveply puts the player on.
	/// </summary>
	public int favn4 = 2;
	public Vector3 player1dinput;
	public bool player1dinputoverride = false;
	public Vector3 player1upvalv3 = new Vector3(0f, 3f, 0f);
	/// <summary>
	/// Placement-order tower indices, one per respawn, consumed in order through currespawn.
	/// </summary>
	public int[] respawns;
	public ep632danceflamenco[] aliendances;
	public ep1299shootout alienshootout;
	public float aliendepth = -1000;
	public float alienheight = 4;
	public Transform[] aliendetail;
	public float[] aliendetaillen;
	public int[] alienfavn4;
	/// <summary>
	/// alientimes[0] sets the steps per walk segment in alienmoves; index 1 is read too, so at
	/// least two entries are needed.
	/// </summary>
	public float[] alientimes;

	/// <summary>
	/// Step period in seconds for all three coroutines, and the divisor for the alien step count.
	/// </summary>
	public float sc3dt = 0.033333333f;
	public float epsrdv = 0.000001f;
	public int currespawn = 0;
	public bool allbridgesaresamemeas = true;
	public bool maxmodelbridgesshirota = true;
	public float additionalbridgeshirota = 1;

	public int stairwellsused = 0;
	public int confroomsused = 0;
	public int crossingsused = 0;
	public int[] stairwellgrst;
	public int[] stairwellcrst;
	/// <summary>
	/// Length of stairwellcrst; makingmove3 writes indices up to 18, so this must stay at least 19.
	/// </summary>
	public int stairwellcrstmax = 19;
	/// <summary>
	/// RandomRange advances this on every call, and Start resets it to 0, so runs repeat the same
	/// sequence.
	/// </summary>
	public int iteration = 0;
	/// <summary>
	/// Space-separated placement log; indices and coordinates are appended and it only grows.
	/// </summary>
	public string strlout = string.Empty;
	public bool InsideTheShipLooselyVersion = true;
	public float minphipsitetakoef = 1;
	public float Rkoef1 = 1;
	public float Rkoef2 = 1;
	public float ShipRkoef = 1;
	public Transform ShipRA;
	public Transform ShipRB;
	/// <summary>
	/// Set in Start as the ShipRA-ShipRB distance; the radius around each ship box used by the ship
	/// tests.
	/// </summary>
	public float ShipR;

	public int lgrono;

	/// <summary>
	/// Attach attempts made by makingmove; failed attempts count too, so fewer towers may be
	/// placed.
	/// </summary>
	public int howmanymoves3 = 500;
	/// <summary>
	/// True after a makingmove3 call that added no tower.
	/// </summary>
	public bool negativemove3 = false;
	/// <summary>
	/// crpA and crpB mark the parent's exit ends and crpC and crpD the new tower's; makingmove3
	/// moves and reparents all four.
	/// </summary>
	public Transform crpA;
	public Transform crpB;
	public Transform crpC;
	public Transform crpD;
	public Transform pAgl;
	public Transform pBgl;
	public Vector3 lvtokA;
	public Vector3 lvtokB;

	public float gdnsceps = 0.00001f;
	public Transform markerglob;
	public float orientl = 10;

	public Vector3 phipsiteta = Vector3.zero;
	/// <summary>
	/// Degree ranges for the random tilts; Start multiplies both bounds by minphipsitetakoef once.
	/// </summary>
	public Vector3 minphipsiteta = new Vector3(0, -20, -20);
	public Vector3 maxphipsiteta = new Vector3(0, 30, 30);
	public Transform detfuncA;
	public Transform detfuncB;

	public float guidingdetaileps = 0.01f;

	/// <summary>
	/// Horizontal direction that guiddetvec gives near-vertical vectors, scaled by their length.
	/// </summary>
	public Vector3 guidetveccor = new Vector3(0.01f, 0f, 0f);
	public float guidetveccoreps = 0.01f;

	/// <summary>
	/// minarrind ignores values at or above this.
	/// </summary>
	public float maxfloat = 10000;
	public int fillindexsubstitutetimes = 20;

	public Transform[] stairwell;
	public towerparams[] stairwelltp;
	/// <summary>
	/// Per-stairwell scale multipliers drawn in Start between stairwellscmin and stairwellscmax.
	/// </summary>
	public Vector3[] stairwellsc;
	public Vector3 stairwellscmin = new Vector3(0.9f, 0.9f, 0.9f);
	public Vector3 stairwellscmax = new Vector3(1.1f, 1.1f, 1.1f);
	/// <summary>
	/// One id cube clone per stairwell, made by populate and used as a temporary pivot parent
	/// during placement.
	/// </summary>
	public Transform[] sids;
	public Transform[] sidsmarkers;

	/// <summary>
	/// Placement order: entry k holds the stairwell array index of the k-th tower placed, and every
	/// per-tower array in placement is read through it.
	/// </summary>
	public int[] stairwellis;

	/// <summary>
	/// Count of leading non-null stairwell entries before populate clones; these act as the
	/// templates.
	/// </summary>
	public int stairwellrl;

	public Transform[] crossings;
	public int[] crossingsis;
	public ep1292crossings[] crossingstp;
	public int crossingsrl;

	public Transform[] crg2det;
	public int crg2detrl = 1;
	public int[] crg2detis;

	public float crg2detsbrosslestnicivniz = 0.1f;
	public bool sbrosslestnicivnizremovehydraulicslooks = false;

	public Transform pointAgl;
	public Transform pointBgl;

	public Transform tableA;
	public Transform tableB;
	public Transform table;

	public Transform idcube;
	public Transform idcubemarker;
	public Transform idcubeGL;
	public Quaternion idcubesrotGL;
	public Transform idcubemarkerGL;
	public Transform idcubeDET;
	public Quaternion idcubesrotDET;
	public Transform idcubemarkerDET;

	public Transform detail;
	public Transform detailA;
	public Transform detailB;
	public Quaternion strtrot;
	public Quaternion idcubestrot;

	public Transform shipt;
	public Transform[] shiparr;
	/// <summary>
	/// Capacity of shiparr; it must hold every Box child that registership finds below maxshipind.
	/// </summary>
	public int maxshiparr = 210;
	public int nshiparr = 0;
	public int maxshipind = 210;

	public Vector3 shipcsfl;
	public float Csmineps = 0.00001f;

	public float maxfl = 100000;
	public Vector3 shipcm = Vector3.zero;
	/// <summary>
	/// shipmin and shipmax start at opposite extremes so the first box registered sets both.
	/// </summary>
	public Vector3 shipmin = new Vector3(100000, 100000, 100000);
	public Vector3 shipmax = new Vector3(-100000, -100000, -100000);

	/// <summary>
	/// Parent picks makingmove3 tries before giving up on finding a free exit.
	/// </summary>
	public int maxregattemptlevel2 = 50;
	/// <summary>
	/// makingmove3 sets this to 1 when no picked parent offered a free exit.
	/// </summary>
	public int shipcomplete = -1;

	public float dABeps = 0.00001f;

	public Vector3 Csflship;

	public float lenistokeps = 0.00001f;

	/// <summary>
	/// Wait in Start before makingmove runs.
	/// </summary>
	public float makingmovedelay = 0.033333335f;
	public Transform runbat3t;

	/// <summary>
	/// Checks the player's height every sc3dt seconds and loops forever; with the sea at y 0 and
	/// sealeveldy 20, the level reloads once the player is below y -20.
	/// </summary>
	public IEnumerator sealevelservice()
	{
		while (true)
		{
			if (player1.position.y < sealevely.position.y - sealeveldy)
			{
				Application.LoadLevel(THISLEVELNUMBER);
			}

			yield return new WaitForSeconds(sc3dt);
		}
	}

	/// <summary>
	/// Every sc3dt seconds, resets each alien whose dyingvalue has reached 1 (within epsrdv), moves
	/// it to the next tower in respawns, and advances the level after enough respawns.
	/// </summary>
	public IEnumerator reviewdyingvalues()
	{
		int i;
		float h;
		Vector3 ls;

		while (true)
		{
			for (i = 0; i < aliendetail.Length; i += 1)
			{
				// The respawns bound is tested first, so once every respawn is used, dead aliens
				// are no longer reset.
				if (currespawn < respawns.Length)
				if (alienshootout.dyingvalue[i] > 1 - epsrdv)
				{
					alienshootout.dyingvalue[i] = 0;
					alienshootout.healths[i] = 100;
					alienfavn4[i] = respawns[currespawn];
					currespawn += 1;
					// This is an equality test, so the level switch happens only when the counter
					// lands exactly on this value, after this alien has been reset.
					if(currespawn == Respawnnotogetnextlevelnumber)
					{
						Application.LoadLevel(NEXTLEVELNUMBER);
					}

					// Restores the health bar's x scale to its starting value in healthfirstsc.
					h = alienshootout.healthfirstsc[i];
					ls = alienshootout.healthind[i].localScale;
					ls.x = h;
					alienshootout.healthind[i].localScale = ls;
				}
			}

			yield return new WaitForSeconds(sc3dt);
		}
	}


	/// <summary>
	/// Moves every alien along exit midpoints of the tower at its alienfavn4 placement index, one
	/// small step per sc3dt, and adds a height offset from its dying value. It shares dyingvalue
	/// with reviewdyingvalues, and it reads alienfavn4 again on every step.
	/// </summary>
	public IEnumerator alienmoves()
	{
		// Steps per segment are at least 2, so the lna1 - 1 denominator below is never zero;
		// alientimes[0] 1 and sc3dt 1/30 give 30 steps.
		int lna1 = (int)Mathf.Max(2, alientimes[0] / sc3dt);
		int lna2 = (int)Mathf.Max(2, alientimes[1] / sc3dt);

		int i;
		int j;
		int krast = 0;
		int krastto = 0;
		Vector3 zer3 = new Vector3(0, 0, 0);
		Vector3 p1;
		Vector3 p2;
		float fl1;
		float dyingvalue1;
		float tk1;
		float fl2 = 0;
		Vector3 ys = new Vector3(0, 0, 0);

		while (true)
		{
			// Outbound leg across consecutive exits; each tower an alien stands on needs more than
			// alienasto entries in As and Bs.
			if (alienasfrom < alienasto)
			for (krast = alienasfrom; krast <= alienasto - 1; krast += 1)
			{
				for (j = 0; j < lna1; j += 1)
				{
					fl1 = 0;
					for (i = 0; i < aliendetail.Length; i += 1)
					{
						// Segment ends are the midpoints of an exit's A and B points, read again
						// on each step, so a respawn's new tower takes effect mid-walk.
						p1 = (stairwelltp[stairwellis[alienfavn4[i]]].As[krast].position + stairwelltp[stairwellis[alienfavn4[i]]].Bs[krast].position) * 0.5f;
						p2 = (stairwelltp[stairwellis[alienfavn4[i]]].As[krast + 1].position + stairwelltp[stairwellis[alienfavn4[i]]].Bs[krast + 1].position) * 0.5f;
	 					// fl1 runs from 0 to 1 inclusive; with 30 steps, j 29 gives exactly 1.
	 					fl1 = (float)(j) * 1.0f / (lna1 - 1);

						dyingvalue1 = alienshootout.dyingvalue[i];
						tk1 = aliendances[i].totaly * alienheight;

						fl2 = 0;
						ys = new Vector3(0, 0, 0);
						// Below 0.5 the alien rises toward tk1, and above 0.5 it sinks from tk1;
						// with tk1 4 and aliendepth -1000, dying 0.25 lifts it 2 and dying 0.75
						// puts it at 4 - 2000 = -1996. At exactly 0.5, neither branch runs and ys
						// stays zero.
						if (dyingvalue1 < 0.5f) {
							fl2 = dyingvalue1 * 2;
							ys = new Vector3(0, fl2 * tk1, 0);
						}
						if (dyingvalue1 > 0.5f) {
							fl2 = (dyingvalue1 - 0.5f) * 2;
							ys = new Vector3(0, tk1 + aliendepth * tk1 * fl2, 0);
						}
						
						// Adding position minus pointA's position puts the child pointA, not the
						// pivot, on the path point.
						aliendetail[i].position = p1 * (1 - fl1) + p2 * fl1
													+ aliendetail[i].position 
													- aliendetail[i].Find("pointA").position
													+ zer3
													+ ys;   
					}

					yield return new WaitForSeconds(sc3dt);
				}
			}


			// Return leg runs straight from exit alienasto back to exit 0 in the same number of
			// steps, then the cycle repeats.
			krast = alienasto;
			krastto = 0;
			for (j = 0; j < lna1; j += 1)
			{
				fl1 = 0;
				for (i = 0; i < aliendetail.Length; i += 1)
				{
					p1 = (stairwelltp[stairwellis[alienfavn4[i]]].As[krast].position + stairwelltp[stairwellis[alienfavn4[i]]].Bs[krast].position) * 0.5f;
					p2 = (stairwelltp[stairwellis[alienfavn4[i]]].As[krastto].position + stairwelltp[stairwellis[alienfavn4[i]]].Bs[krastto].position) * 0.5f;
 					fl1 = (float)(j) * 1.0f / (lna1 - 1);

					dyingvalue1 = alienshootout.dyingvalue[i];
					tk1 = aliendances[i].totaly * alienheight;

					if (dyingvalue1 < 0.5f) {
						fl2 = dyingvalue1 * 2;
						ys = new Vector3(0, fl2 * tk1, 0);
					}
					if (dyingvalue1 > 0.5f) {
						fl2 = (dyingvalue1 - 0.5f) * 2;
						ys = new Vector3(0, tk1 + aliendepth * tk1 * fl2, 0);
					}
					
					aliendetail[i].position = p1 * (1 - fl1) + p2 * fl1
												+ aliendetail[i].position 
												- aliendetail[i].Find("pointA").position
												+ zer3
												+ ys;   
				}

				yield return new WaitForSeconds(sc3dt);
			}


			yield return new WaitForSeconds(sc3dt);
		}
	}

	/// <summary>
	/// Puts the player at the midpoint of exit 0 of the tower at placement index favn4, raised by
	/// player1upvalv3, unless the override position is set.
	/// </summary>
	public void moveply()
	{
		if (!player1dinputoverride)
			player1.position = (stairwelltp[stairwellis[favn4]].As[0].position + stairwelltp[stairwellis[favn4]].Bs[0].position) * 0.5f + player1upvalv3;
		else
			player1.position = player1dinput;
	}

	/// <summary>
	/// Deterministic pseudo-random value from a1 up to just below b1, driven by RandomSequenceID
	/// and the call counter. Adding, removing or reordering any call shifts every value after it,
	/// and so changes the whole layout.
	/// </summary>
	public float RandomRange(float a1, float b1)
	{
		// At the cosine peak the result is b1 - 0.00001, so (int)RandomRange(0, n) stays within
		// 0..n-1.
		b1 -= 0.00001f;
		int rsid;
		rsid = RandomSequenceID;
		iteration += 1;

		// With RandomSequenceID 0 and iteration 1, cos(1) ≈ 0.540, so RandomRange(0, 10) ≈ 7.70
		// and an int cast gives 7.
		return a1 + (b1 - a1) * 0.5f * (1 + Mathf.Cos((float)((rsid + iteration) * iteration)));
	}

	/// <summary>
	/// Overlap test of two 1D intervals given in any end order; touching ends count, so [0,2] and
	/// [2,5] overlap.
	/// </summary>
	public bool crossPARALLELEPIPEDx(float ax, float bx, float px, float qx)
	{
		float t;
		if (qx < px)
		{
			t = px;
			px = qx;
			qx = t;
		}
		if (bx < ax)
		{
			t = ax;
			ax = bx;
			bx = t;
		}

		if (px > bx) return false;
		if (qx < ax) return false;

		return true;
	}

	/// <summary>
	/// Axis-aligned box overlap from two corner pairs, checked axis by axis and stopping at the
	/// first separated axis.
	/// </summary>
	public bool crossPARALLELEPIPED(Vector3 A, Vector3 B, Vector3 P, Vector3 Q)
	{
		bool overlap = crossPARALLELEPIPEDx(A.x, B.x, P.x, Q.x);
		if (overlap)
		{
			overlap = crossPARALLELEPIPEDx(A.y, B.y, P.y, Q.y);
		}
		if (overlap)
		{
			overlap = crossPARALLELEPIPEDx(A.z, B.z, P.z, Q.z);
		}
		return overlap;
	}

	/// <summary>
	/// True as soon as any C point of the tower is within ShipR*ShipRkoef of any registered ship
	/// box; with no boxes or no C points it returns false.
	/// </summary>
	public bool IsInsideTheShipLoosely(int swi)
	{
		towerparams tower = stairwelltp[stairwellis[swi]];

		bool inside = false;
		for (int i = 0; i < nshiparr; i += 1)
			for (int j = 0; j < tower.nCs; j += 1)
			{
				float px;
				float py;
				float pz;
				px = tower.Cs[j].position.x - shiparr[i].position.x;
				py = tower.Cs[j].position.y - shiparr[i].position.y;
				pz = tower.Cs[j].position.z - shiparr[i].position.z;
				inside = inside || px*px + py*py + pz*pz < ShipR * ShipR * ShipRkoef * ShipRkoef;
				if (inside) return true;
			}
		return false;
	}

	/// <summary>
	/// The strict branch needs every C point to be within that radius of at least one box; a tower
	/// with no C points passes.
	/// </summary>
	public bool IsInsideTheShip(int swi)
	{
		if (InsideTheShipLooselyVersion)
			return IsInsideTheShipLoosely(swi);
		else
		{
			towerparams tower = stairwelltp[stairwellis[swi]];

			bool inside = false;
			for (int j = 0; j < tower.nCs; j += 1)
			{
				inside = false;
				for (int i = 0; i < nshiparr; i += 1)
				{
					float px;
					float py;
					float pz;
					px = tower.Cs[j].position.x - shiparr[i].position.x;
					py = tower.Cs[j].position.y - shiparr[i].position.y;
					pz = tower.Cs[j].position.z - shiparr[i].position.z;
					inside = inside || px*px + py*py + pz*pz < ShipR * ShipR * ShipRkoef * ShipRkoef;
					if (inside)
					{
						break;
					}
				}
				if (!inside) return false;
			}
			return true;
		}
	}


	/// <summary>
	/// Cross product of B-A and C-A; the negated y term equals the usual K1.z*K2.x - K1.x*K2.z. For
	/// A at the origin, B (1,0,0) and C (0,1,0), the result is (0,0,1).
	/// </summary>
	public Vector3 vecmul(Vector3 A, Vector3 B, Vector3 C)
	{
		Vector3 K1;
		Vector3 K2;

		K1 = new Vector3();
		K2 = new Vector3();

		K1 = B - A;
		K2 = C - A;

		Vector3 K;
		K = new Vector3();

		K.x = (K1.y) * (K2.z) - (K1.z) * (K2.y);
		K.y = ((K1.x) * (K2.z) - (K1.z) * (K2.x)) * -1;
		K.z = (K1.x) * (K2.y) - (K1.y) * (K2.x);

		return K;
	}





	/// <summary>
	/// When the horizontal part of v is shorter than guidetveccoreps, v gets a horizontal part
	/// along guidetveccor scaled by |v|, and y is kept; with the default, (0,10,0) becomes
	/// (0.1,10,0), which gives a yaw of 90 degrees.
	/// </summary>
	public Vector3 guiddetvec(Vector3 v)
	{
		Vector3 vp;
		vp = new Vector3();

		vp.y = 0;
		vp.x = v.x;
		vp.z = v.z;

		if (vp.magnitude < guidetveccoreps)
		{
			float lmg;
			lmg = v.magnitude;

			v.x = guidetveccor.x * lmg;
			v.z = guidetveccor.z * lmg;
		}

		return v;
	}




	/// <summary>
	/// Turns detail1 so its pointA-to-pointB heading follows pointAouter to pointBouter, without
	/// scaling, and puts pointA on pointAouter; if the points are too close, detail1 is parked at
	/// -10000 on every axis.
	/// </summary>
	public void guidingdetailnoscalecor(Transform detail1, Vector3 pointAouter, Vector3 pointBouter, Quaternion startingrotations)
	{
		Vector3 direction = guiddetvec(pointBouter - pointAouter);

		// pointBouter is rebuilt from the corrected direction, so the length test and the angles
		// agree.
		pointBouter = pointAouter + direction;

		if ((pointAouter - pointBouter).magnitude < guidingdetaileps)
			detail1.position = new Vector3(-10000f, -10000f, -10000f);
		else
		{
			Transform pointA = detail1.Find("pointA");

			Vector3 horizontal = direction;
			Vector3 pitchaxis = new Vector3();

			horizontal.y = 0;
			// (-dz, 0, dx) is horizontal and perpendicular to the direction, so rotating about it
			// after the yaw tilts the heading up or down.
			pitchaxis.x = direction.z * -1;
			pitchaxis.y = 0;
			pitchaxis.z = direction.x;

			// Yaw in degrees from +Z toward +X. Pitch is the elevation above the horizontal plane.
			float yaw = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
			float pitch = Mathf.Atan2(direction.y, horizontal.magnitude) * Mathf.Rad2Deg;


			// Resetting the rotation first makes the yaw and pitch absolute rather than added to
			// the previous pose.
			detail1.rotation = startingrotations;

			detail1.RotateAround(pointAouter, Vector3.up, yaw);
			detail1.RotateAround(pointAouter, pitchaxis, pitch);

			// Both rotations pivot at pointAouter, but pointA need not sit at the pivot; this
			// shift lands pointA on pointAouter.
			detail1.position = detail1.position + (pointAouter - pointA.position);
		}
	}

	/// <summary>
	/// Same orientation as guidingdetailnoscalecor, but it resets localRotation and takes the yaw
	/// and pitch axes from markerloc's frame; it returns without changes when the points are closer
	/// than gdnsceps.
	/// </summary>
	public void guidingdetailnoscaleloc(Transform detail1, Vector3 pointAouter, Vector3 pointBouter, Quaternion startingrotations, Transform markerloc)
	{
		if ((pointAouter - pointBouter).magnitude < gdnsceps)
			return;

		Transform pointA = detail1.Find("pointA");

		Vector3 direction = pointBouter - pointAouter;
		Vector3 horizontal = direction;
		Vector3 pitchaxis = new Vector3();

		horizontal.y = 0;
		pitchaxis.x = direction.z * -1;
		pitchaxis.y = 0;
		pitchaxis.z = direction.x;

		float yaw = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
		float pitch = Mathf.Atan2(direction.y, horizontal.magnitude) * Mathf.Rad2Deg;

		detail1.localRotation = startingrotations;

		// The marker is moved to local zero, local up and then the local pitch axis, and its world
		// positions turn those local axes into world axes.
		markerloc.localPosition = Vector3.zero;
		Vector3 origin = markerloc.position;

		markerloc.localPosition = new Vector3(0, 1, 0);
		Vector3 up = markerloc.position;

		detail1.RotateAround(pointAouter, up - origin, yaw);

		markerloc.localPosition = pitchaxis;
		Vector3 axisend = markerloc.position;

		detail1.RotateAround(pointAouter, axisend - origin, pitch);

		// The closing shift compares pointAouter with pointA's position expressed in the marker's
		// parent coordinates.
		markerloc.position = pointA.position;

		detail1.localPosition = detail1.localPosition + (pointAouter - markerloc.localPosition);

	}

	/// <summary>
	/// Puts B at distance l from A at pitch phipsiteta.y in degrees, in detfuncA's local Y-Z plane
	/// with the same local x. Example: l 10 and pitch 30 give dz 8.66 and dy 5.
	/// </summary>
	public void setdetfuncAB(Vector3 p, float l, Vector3 phipsiteta)
	{
		detfuncA.position = p;

		Vector3 lp;

		// Transform.localPosition returns a copy, so each component is read, changed and written
		// back.
		lp = detfuncB.localPosition;
		lp.x = detfuncA.localPosition.x;
		detfuncB.localPosition = lp;

		lp = detfuncB.localPosition;
		lp.z = detfuncA.localPosition.z + 
			   l * Mathf.Cos(Mathf.Deg2Rad * phipsiteta.y);
		detfuncB.localPosition = lp;

		lp = detfuncB.localPosition;
		lp.y = detfuncA.localPosition.y +
			   l * Mathf.Sin(Mathf.Deg2Rad * phipsiteta.y);
		detfuncB.localPosition = lp;
	}


	/// <summary>
	/// Identity order with entries 0 and 3 swapped; length 5 gives [3,1,2,0,4]. Arrays shorter than
	/// 4 throw.
	/// </summary>
	public void fillindexsubstitute0(int[] stairwellsis)
	{
		int i;
		for (i = 0; i < stairwellsis.Length; i += 1) stairwellsis[i] = i;

			stairwellsis[0] = 3;
			stairwellsis[3] = 0;
	}

	/// <summary>
	/// Identity order shuffled by fillindexsubstitutetimes random swaps, so the result is always a
	/// permutation; it consumes two RandomRange calls per swap.
	/// </summary>
	public void fillindexsubstitute(int[] stairwellsis)
	{
		int i;
		for (i = 0; i < stairwellsis.Length; i += 1) stairwellsis[i] = i;

		int swap1;
		int swap2;
		
		for (i = 0; i < fillindexsubstitutetimes; i += 1)
		{
			// Drawing the same index twice makes that swap a no-op.
			swap1 = (int)RandomRange(0, stairwellsis.Length);
			swap2 = (int)RandomRange(0, stairwellsis.Length);

			int tem;
			tem = stairwellsis[swap1];
			stairwellsis[swap1] = stairwellsis[swap2];
			stairwellsis[swap2] = tem;
		}
	}

	


	/// <summary>
	/// Index of the first null entry, or the length if there is none; [a, b, null, c] gives 2, and
	/// c is later overwritten by populate.
	/// </summary>
	public int arrayreallen(Transform[] arr)
	{
		int i;
		for (i = 0; i < arr.Length; i += 1)
			if (arr[i] == null) return i;
		return i;
	}

	/// <summary>
	/// Fills every slot after the leading templates with clones, applies the random scales, gives
	/// each stairwell an id cube, and clones crossings and bridges the same way. Start needs
	/// stairwellrl and stairwellsc set before this runs.
	/// </summary>
	public void populate()
	{
		int i;

		for (i = stairwellrl; i < stairwell.Length; i += 1)
		{
			// Slots cycle through the templates: with 3 templates and length 7, slots 3..6 clone
			// templates 0, 1, 2, 0. With no template, i % 0 throws.
			stairwell[i] = (Transform)(Instantiate(stairwell[i % stairwellrl], stairwell[i % stairwellrl].position, stairwell[i % stairwellrl].rotation));
			stairwell[i].localScale = stairwell[i % stairwellrl].localScale;
			towerparams tower = (towerparams)stairwell[i].GetComponent("towerparams");
			stairwelltp[i] = (towerparams)stairwell[i].GetComponent("towerparams");
			tower.Rkoef1 = Rkoef1;
			tower.Rkoef2 = Rkoef2;

			tower.RandomSequenceID = RandomSequenceID;
		}

		// Scaling runs after cloning, so clones copy the template's unscaled scale and then get
		// their own multiplier.
		for (i = 0; i < stairwell.Length; i += 1)
		{
			float lscale;
			Vector3 sc;

			lscale = stairwell[i].localScale.x * stairwellsc[i].x;
			sc = stairwell[i].localScale;
			sc.x = lscale;
			stairwell[i].localScale = sc;

			lscale = stairwell[i].localScale.y * stairwellsc[i].y;
			sc = stairwell[i].localScale;
			sc.y = lscale;
			stairwell[i].localScale = sc;

			lscale = stairwell[i].localScale.z * stairwellsc[i].z;
			sc = stairwell[i].localScale;
			sc.z = lscale;
			stairwell[i].localScale = sc;
		}

		sids = new Transform[stairwell.Length];
		sidsmarkers = new Transform[stairwell.Length];

		for (i = 0; i < stairwell.Length; i += 1)
		{
			// Each id cube starts at its stairwell's position and rotation-independent
			// idcube.rotation, as a child whose "idsmarker" is kept for frame conversions.
			sids[i] = (Transform)(Instantiate(idcube, stairwell[i].position, idcube.rotation));
			sids[i].parent = stairwell[i];
			sidsmarkers[i] = sids[i].Find("idsmarker");
		}

		// At least one leading crossing and one leading bridge are needed whenever clones are
		// made.
		crossingsrl = arrayreallen(crossings);

		for (i = crossingsrl; i < crossings.Length; i += 1)
		{
			crossings[i] = (Transform)(Instantiate(crossings[i % crossingsrl], crossings[i % crossingsrl].position, crossings[i % crossingsrl].rotation));
			crossings[i].localScale = crossings[i % crossingsrl].localScale;
		}

		for (i = 0; i < crossings.Length; i += 1)
			crossingstp[i] = (ep1292crossings)(crossings[i].GetComponent("ep1292crossings"));

		crg2detrl = arrayreallen(crg2det);

		for (i = crg2detrl; i < crg2det.Length; i += 1)
		{
			crg2det[i] = (Transform)(Instantiate(crg2det[i % crg2detrl], crg2det[i % crg2detrl].position, crg2det[i % crg2detrl].rotation));
			crg2det[i].localScale = crg2det[i % crg2detrl].localScale;
		}
	}








	/// <summary>
	/// Like guidingdetailnoscalecor, but it also scales detail1 uniformly so its pointA-pointB span
	/// equals the target span.
	/// </summary>
	public void guidingdetail(Transform detail1, Vector3 pointAouter, Vector3 pointBouter, Quaternion startingrotations)
	{
		Transform pointA = detail1.Find("pointA");
		Transform pointB = detail1.Find("pointB");

		Vector3 direction = pointBouter - pointAouter;
		Vector3 horizontal = direction;
		Vector3 pitchaxis = new Vector3();

		// Model length is measured in world space before the rotation reset, so the current scale
		// is included.
		float modellength = (pointB.position - pointA.position).magnitude;
		float requiredlength = direction.magnitude;

		horizontal.y = 0;
		pitchaxis.x = direction.z * -1;
		pitchaxis.y = 0;
		pitchaxis.z = direction.x;

		float yaw = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
		float pitch = Mathf.Atan2(direction.y, horizontal.magnitude) * Mathf.Rad2Deg;

		detail1.rotation = startingrotations;

		detail1.RotateAround(pointAouter, Vector3.up, yaw);
		detail1.RotateAround(pointAouter, pitchaxis, pitch);

		// Model length 2 and required length 6 scale by 3; the shift comes after because scaling
		// about the pivot moves pointA.
		detail1.localScale = detail1.localScale * (requiredlength / modellength);
		detail1.position = detail1.position + (pointAouter - pointA.position);
	}




	/// <summary>
	/// Scaling orienter that measures the target and model spans in spmarker's parent coordinates,
	/// by moving spmarker to each point and reading localPosition; the rotation axes stay the world
	/// up and the world pitch axis.
	/// </summary>
	public void guidingdetaillocalcootype2(Transform spmarker, Transform detail1, Vector3 pointAouter, Vector3 pointBouter, Quaternion startingrotations)
	{
		Transform pointA = detail1.Find("pointA");
		Transform pointB = detail1.Find("pointB");

		spmarker.position = pointBouter;
		Vector3 localB = spmarker.localPosition;

		spmarker.position = pointAouter;
		Vector3 localA = spmarker.localPosition;

		Vector3 direction = localB - localA;

		spmarker.position = pointA.position;
		Vector3 modelA = spmarker.localPosition;

		spmarker.position = pointB.position;
		Vector3 modelB = spmarker.localPosition;

		Vector3 horizontal = direction;
		Vector3 pitchaxis = new Vector3();

		float modellength = (modelB - modelA).magnitude;
		float requiredlength = direction.magnitude;

		horizontal.y = 0;
		pitchaxis.x = direction.z * -1;
		pitchaxis.y = 0;
		pitchaxis.z = direction.x;

		float yaw = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
		float pitch = Mathf.Atan2(direction.y, horizontal.magnitude) * Mathf.Rad2Deg;

		detail1.localRotation = startingrotations;

		detail1.RotateAround(pointAouter, Vector3.up, yaw);
		detail1.RotateAround(pointAouter, pitchaxis, pitch);

		detail1.localScale = detail1.localScale * (requiredlength / modellength);
		detail1.position = detail1.position + (pointAouter - pointA.position);
	}






	/// <summary>
	/// Scaling orienter working in idcubemarkerGL's frame: spans are read as local positions, and
	/// the yaw and pitch axes are that frame's up and pitch directions mapped to world. The marker
	/// is left at local zero.
	/// </summary>
	public void guidingdetaillocalcootype3(Transform idcubemarkerGL, Transform detail1, Transform detail1A, Transform detail1B, Vector3 pointAouter, Vector3 pointBouter, Quaternion startingrotations)
	{
		idcubemarkerGL.position = pointAouter;
		Vector3 localA = idcubemarkerGL.localPosition;

		idcubemarkerGL.position = pointBouter;
		Vector3 localB = idcubemarkerGL.localPosition;

		Vector3 direction = localB - localA;
		Vector3 horizontal = direction;
		Vector3 pitchaxis = new Vector3();

		idcubemarkerGL.position = detail1A.position;
		Vector3 modelA = idcubemarkerGL.localPosition;

		idcubemarkerGL.position = detail1B.position;
		Vector3 modelB = idcubemarkerGL.localPosition;

		float modellength = (modelB - modelA).magnitude;
		float requiredlength = direction.magnitude;

		horizontal.y = 0;
		pitchaxis.x = direction.z * -1;
		pitchaxis.y = 0;
		pitchaxis.z = direction.x;

		float yaw = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
		float pitch = Mathf.Atan2(direction.y, horizontal.magnitude) * Mathf.Rad2Deg;

		detail1.localRotation = startingrotations;

		// origin is taken after up and again after axisend, so each axis vector is measured from
		// the marker's local zero.
		idcubemarkerGL.localPosition = new Vector3(0, 1, 0);
		Vector3 up = idcubemarkerGL.position;

		idcubemarkerGL.localPosition = Vector3.zero;
		Vector3 origin = idcubemarkerGL.position;

		detail1.RotateAround(pointAouter, up - origin, yaw);

		idcubemarkerGL.localPosition = pitchaxis;
		Vector3 axisend = idcubemarkerGL.position;

		idcubemarkerGL.localPosition = Vector3.zero;
		origin = idcubemarkerGL.position;

		detail1.RotateAround(pointAouter, axisend - origin, pitch);

		detail1.localScale = detail1.localScale * (requiredlength / modellength);
		detail1.position = detail1.position + (pointAouter - detail1A.position);
	}






	/// <summary>
	/// Moves bodyA rigidly so its points bodyApA and bodyApB line up with destA and destB, using
	/// detail as a carrier and id cubes as pivots. The first alignment fits detail onto bodyA's
	/// points; bodyA then becomes detail's child, and the second alignment carries it to the
	/// destination. Hierarchy and rotations of the cubes are restored at the end.
	/// </summary>
	public void pereprilozhit(Transform idcubeDET, Quaternion idcubestrotDET, Transform idcubemarkerDET, Transform idcubeGL, Quaternion idcubestrotGL, Transform idcubemarkerGL, Transform idcube, Quaternion idcubestrot, Transform idcubemarker, Transform detail, Transform detailA, Transform detailB, Quaternion detailstrot, Transform bodyA, Transform bodyApA, Transform bodyApB, Vector3 destA, Vector3 destB)
	{
		detail.rotation = detailstrot;

		Transform bodyAparent = null;
		bodyAparent = bodyA.parent;


		// idcubeDET is pivoted at detailA and turned to idcubeGL's rotation with detail, bodyA and
		// idcube as children, which carries all three into that frame.
		idcubeDET.position = detailA.position;
		detail.parent = idcubeDET;
		bodyA.parent = idcubeDET;
		idcube.parent = idcubeDET;
		idcubeDET.rotation = idcubeGL.rotation;
		bodyA.parent = idcubeGL;
		idcube.parent = null;
		detail.parent = null;


		// idcube's scale is reset before detail is parented to it, so its scale does not distort
		// the alignment.
		idcube.localScale = new Vector3(1, 1, 1);

		idcube.position = detail.Find("pointA").position;
		idcube.parent = detail;
		// detail is fitted onto bodyA's two points in idcubeGL's frame, starting from its current
		// local rotation.
		guidingdetaillocalcootype3(idcubemarkerGL, detail, detailA, detailB, bodyApA.position, bodyApB.position, detail.localRotation);
		detail.parent = null;
		idcube.parent = null;
		// Attaching bodyA now makes it follow detail, including any scale change in the next
		// alignment.
		bodyA.parent = detail;





		detail.parent = idcube;
		// The second alignment starts from the strtrot field rather than detailstrot.
		guidingdetaillocalcootype3(idcubemarker, detail, detailA, detailB, destA, destB, strtrot);

		// bodyA returns to its saved parent, and the cubes get back their stored rotations and
		// unit scale.
		bodyA.parent = bodyAparent;
		idcube.parent = null;
		detail.parent = null;
		idcube.rotation = idcubestrot;
		idcubeDET.localScale = idcube.localScale = new Vector3(1, 1, 1);
		idcubeDET.rotation = idcubestrotDET;
		idcubeDET.parent = null;
	}

	/// <summary>
	/// Normalises p inside the box per axis: 0 at Csmin, 1 at Csmax, and 0.5 on an axis thinner
	/// than Csmineps; x 5 in 0..10 gives 0.5. Points outside give values below 0 or above 1.
	/// </summary>
	public Vector3 calculateCsflp(Vector3 p, Vector3 Csmin, Vector3 Csmax)
	{
		int i;
		Vector3 zln; zln = new Vector3();

		if (Mathf.Abs(Csmax.x - Csmin.x) < Csmineps) zln.x = 0.5f;
		else zln.x = (p.x - Csmin.x) / (Csmax.x - Csmin.x);

		if (Mathf.Abs(Csmax.y - Csmin.y) < Csmineps) zln.y = 0.5f;
		else zln.y = (p.y - Csmin.y) / (Csmax.y - Csmin.y);

		if (Mathf.Abs(Csmax.z - Csmin.z) < Csmineps) zln.z = 0.5f;
		else zln.z = (p.z - Csmin.z) / (Csmax.z - Csmin.z);

		return zln;
	}





	/// <summary>
	/// Appends i padded to three digits: ("Box", 7) gives "Box007", 42 gives "Box042" and 123 gives
	/// "Box123"; 1000 or more returns null.
	/// </summary>
	public string CreateString03i(string beg, int i)
	{
		string zln; zln = null;
		if (i < 10) zln = beg + "00" + i;
		else if (i < 100) zln = beg + "0" + i / 10 + i % 10;
		else if (i < 1000) zln = beg + "" + i / 100 + (i / 10 % 10) + (i % 10);
		return zln;
	}

	/// <summary>
	/// Per-axis minimum; Vector3 is passed by value, so callers must assign the returned value.
	/// </summary>
	public Vector3 checkvsshipmin(Vector3 a1, Vector3 shipmin)
	{
		if (a1.x < shipmin.x) shipmin.x = a1.x;
		if (a1.y < shipmin.y) shipmin.y = a1.y;
		if (a1.z < shipmin.z) shipmin.z = a1.z;

		return shipmin;
	}

	/// <summary>
	/// Per-axis maximum, also returned by value.
	/// </summary>
	public Vector3 checkvsshipmax(Vector3 a1, Vector3 shipmin)
	{
		if (a1.x > shipmin.x) shipmin.x = a1.x;
		if (a1.y > shipmin.y) shipmin.y = a1.y;
		if (a1.z > shipmin.z) shipmin.z = a1.z;

		return shipmin;
	}

	/// <summary>
	/// Collects children of shipt named Box000 up to maxshipind - 1, compacted into shiparr in name
	/// order, adding each to the centre sum and the bounds. shipcm, shipmin and shipmax are not
	/// reset here, so a second call adds to them.
	/// </summary>
	public void registership()
	{
		int i;
		int j = 0;

		Transform zln;
		string bb = "";
		shiparr = new Transform[maxshiparr];

		for (i = 0; i < maxshipind; i += 1)
		{
			bb = "";
			zln = null;
			bb = CreateString03i("Box", i);
			zln = shipt.Find(bb);
			if (zln != null)
			{
				shiparr[j] = zln;
				shipcm += zln.position;
				shipmax = checkvsshipmax(zln.position, shipmax);
				shipmin = checkvsshipmin(zln.position, shipmin);
				j += 1;
			}
		}
		nshiparr = j;
		// With no box found, j is 0 and the float division leaves shipcm non-finite.
		shipcm /= j;
	}




	public float ydiff(Vector3 v1, Vector3 v2)
	{
		return Mathf.Abs(v1.y - v2.y);
	}


	/// <summary>
	/// Index of the smallest value below maxfloat, keeping the first of ties; -1 for an empty array
	/// or when all values reach maxfloat.
	/// </summary>
	public int minarrind(float[] arr)
	{
		float fl = maxfloat;
		int ind = -1;
		int i;
		for (i = 0; i < arr.Length; i += 1)
			if (arr[i] < fl)
			{
				fl = arr[i];
				ind = i;
			}
		return ind;
	}

	/// <summary>
	/// Restores the hierarchy after an attempt: both towers are detached, their id cubes go back
	/// under them, the parent's claimed exit is optionally released, and the new tower is put at
	/// swupos and swuq. On failure these are the saved start pose; on success they are its current
	/// pose.
	/// </summary>
	public void finalizemove3(int grono, int stairwellsused, Vector3 swupos, Quaternion swuq, Vector3 swusc, bool tpscrgcurAsdone)
	{
		stairwell[stairwellis[grono]].parent = null;
		stairwell[stairwellis[stairwellsused]].parent = null;
		sids[stairwellis[grono]].parent = stairwell[stairwellis[grono]];
		sids[stairwellis[stairwellsused]].parent = stairwell[stairwellis[stairwellsused]];

		if (tpscrgcurAsdone)
		{
			stairwelltp[stairwellis[grono]].curAs = -1;
		}

		stairwell[stairwellis[stairwellsused]].parent = null;

		stairwell[stairwellis[stairwellsused]].position = swupos;
		stairwell[stairwellis[stairwellsused]].rotation = swuq;
	}

	/// <summary>
	/// One attempt to attach the tower at placement index stairwellsused to a random placed tower;
	/// on success both counters advance, otherwise the next call retries the same tower. The steps
	/// are: claim a free exit on a parent, join the new tower's exit onto it, tilt the new tower,
	/// push it off by the crossing width, and then reject it on any overlap or on failing the ship
	/// test.
	/// </summary>
	public void makingmove3()
	{

		negativemove3 = false;
		if (stairwellsused == stairwell.Length) negativemove3 = true;
		else
		{
			Vector3 swupos;
			Quaternion swuq;
			Vector3 swusc = Vector3.zero;

			// The pose is saved so every failure path can return the tower to where it was.
			stairwell[stairwellis[stairwellsused]].parent = null;
			swupos = stairwell[stairwellis[stairwellsused]].position;
			swuq = stairwell[stairwellis[stairwellsused]].rotation;

			bool tpscrgcurAsdone = false;
			int donewith;
			donewith = 0;

			int stpii;
			// This first pick only feeds stairwellgrst and lgrono; the loop below always runs at
			// least once because curAs is reset, and it draws its own parent.
			stpii = (int)RandomRange(0, stairwellsused);
			stairwellgrst[stpii] += 1;
			lgrono = stpii;

				towerparams parenttower = stairwelltp[stairwellis[stpii]];
				parenttower.curAs = -1;

				int pop; pop = 0;
				while ((pop < maxregattemptlevel2) && (parenttower.curAs == -1))
				{
					stpii = (int)RandomRange(0, stairwellsused);
					parenttower = stairwelltp[stairwellis[stpii]];
					parenttower.curAs = parenttower.registerAs();
					// Claimed exits 0..17 are tallied by index, and failures in slot 18.
					if ((parenttower.curAs >= 0) && (parenttower.curAs < 18)) stairwellcrst[parenttower.curAs] += 1;
					if (parenttower.curAs == -1) stairwellcrst[18] += 1;
					pop += 1;
				}

				// No free exit after maxregattemptlevel2 tries marks the ship complete.
				if (parenttower.curAs == -1)
				{
					finalizemove3(stpii, stairwellsused, swupos, swuq, swusc, tpscrgcurAsdone);
					shipcomplete = 1;
					negativemove3 = true;

				}
				else
				{
					strlout = strlout + stpii + " ";
					strlout = strlout + parenttower.curAs + " ";
					donewith = 1;
					tpscrgcurAsdone = true;

					sids[stairwellis[stpii]].parent = null;
					stairwell[stairwellis[stpii]].parent = sids[stairwellis[stpii]];

					crpA.parent = sids[stairwellis[stpii]];
					crpB.parent = sids[stairwellis[stpii]];
					crpA.position = parenttower.As[parenttower.curAs].position;
					crpB.position = parenttower.Bs[parenttower.curAs].position;
					// Both exit ends get their mean local y in the id cube's frame, so the edge
					// crpA-crpB is level there; later this makes the perpendicular push
					// horizontal.
					if (donewith == 1)
					{
						Vector3 SA;
						Vector3 SB;
						SA = crpA.localPosition;
						SB = crpB.localPosition;
						float sy;
						sy = 0.5f * (SA.y + SB.y);
						SA.y = sy;
						SB.y = sy;
						crpA.localPosition = SA;
						crpB.localPosition = SB;
					}

					detail.parent = null;
					towerparams newtower = stairwelltp[stairwellis[stairwellsused]];
					newtower.thisnum = stairwellsused;
					newtower.parentnum = stpii;
					newtower.phipsiteta.x = RandomRange(minphipsiteta.x, maxphipsiteta.x);
					newtower.phipsiteta.y = RandomRange(minphipsiteta.y, maxphipsiteta.y);
					newtower.phipsiteta.z = RandomRange(minphipsiteta.z, maxphipsiteta.z);

					// The new tower's own exit is claimed; a negative result aborts and frees the
					// parent's exit.
					newtower.curAs = newtower.registerAs();
					int newexit = newtower.curAs;
					if (newexit < 0) negativemove3 = true;

					if (negativemove3)
					{
						finalizemove3(stpii, stairwellsused, swupos, swuq, swusc, donewith == 1);
						return;
					}

					// The new tower takes the parent cube's rotation and position, rides under
					// detail with detailA at its origin, and has its exit ends marked as crpC and
					// crpD.
					sids[stairwellis[stairwellsused]].parent = null;
					stairwell[stairwellis[stairwellsused]].parent = sids[stairwellis[stairwellsused]];
					sids[stairwellis[stairwellsused]].rotation = sids[stairwellis[stpii]].rotation;
					stairwell[stairwellis[stairwellsused]].position = stairwell[stairwellis[stpii]].position;
					detail.parent = null;
					detail.position = stairwell[stairwellis[stairwellsused]].position + detail.position - detailA.position;
					detail.rotation = strtrot;
					stairwell[stairwellis[stairwellsused]].parent = detail;
					sids[stairwellis[stairwellsused]].parent = stairwell[stairwellis[stairwellsused]];

					crpC.position = newtower.As[newexit].position;
					crpD.position = newtower.Bs[newexit].position;
					crpC.parent = sids[stairwellis[stairwellsused]];
					crpD.parent = sids[stairwellis[stairwellsused]];
					if (donewith == 1)
					{
						Vector3 SC;
						Vector3 SD;
						SC = crpC.localPosition;
						SD = crpD.localPosition;
						float sy;
						sy = 0.5f * (SC.y + SD.y);
						SC.y = sy;
						SD.y = sy;
						crpC.localPosition = SC;
						crpD.localPosition = SD;

						// crpC and crpD are reparented into the new tower's exit hierarchy, so
						// they travel with the tower when pereprilozhit moves it.
						crpC.parent = newtower.As[newexit].parent;
						crpD.parent = newtower.Bs[newexit].parent;
					}

					detail.parent = null;
					detail.rotation = strtrot;
					stairwell[stairwellis[stairwellsused]].parent = sids[stairwellis[stpii]];

					Vector3 pA;
					Vector3 pB;
					pA = crpA.position;
					pB = crpB.position;

						float length1;
						float length2;
						Vector3 pointScenter;
						float scl;
						Vector3 ptAnew;
						Vector3 ptBnew;
						// crpA and crpB are stretched about their midpoint to the length of
						// crpC-crpD; with |CD| 4 and |AB| 2, scl is 2. Equal spans keep the length
						// ratio in pereprilozhit's alignments near one when the marker frames are
						// unscaled.
						length1 = (crpD.position - crpC.position).magnitude;
						length2 = (pA - pB).magnitude;
						pointScenter = 0.5f * (pA + pB);
						scl = length1 / length2;
						ptAnew = pointScenter + (pA - pointScenter) * scl;
						ptBnew = pointScenter + (pB - pointScenter) * scl;
						crpA.position = ptAnew;
						crpB.position = ptBnew;

						Vector3 en, nm;
						en = crpD.position;
						nm = crpC.position;
						strlout = strlout + en.x + " " + en.y + " " + en.z + " " + nm.x + " " + nm.y + " " + nm.z + " ";

					Vector3 en2, nm2;
					en2 = crpA.position;
					nm2 = crpB.position;
					strlout = strlout + en2.x + " " + en2.y + " " + en2.z + " " + nm2.x + " " + nm2.y + " " + nm2.z + " ";

					// Moves the new tower so that crpD lands on crpA and crpC lands on crpB, which
					// turns its exit to face the parent's.
					pereprilozhit(idcubeDET,
								  idcubesrotDET,
								  idcubemarkerDET,
								  sids[stairwellis[stpii]],
								  idcubestrot,
								  sidsmarkers[stairwellis[stpii]],

								  idcube,
								  idcubestrot,
								  idcubemarker,
								  detail,
								  detailA,
								  detailB,
								  strtrot,
								  stairwell[stairwellis[stairwellsused]],
								  crpD,
								  crpC,
								  crpA.position,
								  crpB.position);

					detail.parent = null;
					// detail is re-centred at the midpoint of the joined exit, with the tower as
					// its child, so the tilts below pivot about the joint.
					detail.position = 0.5f * (crpC.position + crpD.position) + (detail.position - detailA.position);

					detail.rotation = strtrot;

					stairwell[stairwellis[stairwellsused]].parent = detail;

					sids[stairwellis[stairwellsused]].parent = stairwell[stairwellis[stairwellsused]];

					// detfuncA and detfuncB set the random pitch phipsiteta.y over length orientl,
					// and guidingdetailnoscalecor turns detail to match.
					setdetfuncAB(detailA.position, orientl, newtower.phipsiteta);

					Vector3 df1;
					Vector3 df2;

					df1 = detfuncA.position;
					df2 = detfuncB.position;

					strlout = strlout + df1.x + " " + df1.y + " " + df1.z + " "
									  + df2.x + " " + df2.y + " " + df2.z + " ";

					guidingdetailnoscalecor(detail, detfuncA.position, detfuncB.position, strtrot);

					// Roll by phipsiteta.z about detail's A-to-B axis, which the tower follows as
					// a child.
					detail.RotateAround(detailA.position, detailB.position - detailA.position, newtower.phipsiteta.z);


					ep1292crossings tobecrossings = null;
					tobecrossings = (ep1292crossings)(crossings[crossingsis[crossingsused]].GetComponent("ep1292crossings"));
					tobecrossings.thisnum = crossingsused;

					float ldgb;
					ldgb = 2 * tobecrossings.R;

					Vector3 v1;
					v1 = new Vector3();
					// Swapping x and z with a sign change turns the edge 90 degrees in the cube's
					// horizontal plane; (2,0,0) becomes (0,0,-2).
					v1 = crpB.localPosition - crpA.localPosition;
					float tgp;
					tgp = v1.z;
					v1.z = v1.x * -1;
					v1.x = tgp;


					Vector3 vn1;

					vn1 = new Vector3();
					vn1.z = 1;
					vn1.x = 0;
					vn1.y = 0;


					Vector3 vna;
					vna = new Vector3();
					vna = Vector3.zero;

					Vector3 posl1;
					Vector3 posl2;

					// The world length of one local z unit of the marker gives the frame's scale.
					sidsmarkers[stairwellis[stpii]].localPosition = vn1;
					posl1 = sidsmarkers[stairwellis[stpii]].position;

					sidsmarkers[stairwellis[stpii]].localPosition = vna;
					posl2 = sidsmarkers[stairwellis[stpii]].position;

					// v1 is rescaled so its world length is ldgb = 2R; with R 1.5 and unit scale,
					// (0,0,-2) becomes (0,0,-3).
					v1 *= ldgb / ((posl1 - posl2).magnitude * v1.magnitude);
					sidsmarkers[stairwellis[stpii]].localPosition = v1;
					posl1 = sidsmarkers[stairwellis[stpii]].position;

					Vector3 summm;
					summm = new Vector3();
					summm = posl1 - posl2;

					// The tower moves away from the parent's exit by the crossing's diameter,
					// leaving room for the crossing.
					stairwell[stairwellis[stairwellsused]].position = stairwell[stairwellis[stairwellsused]].position + summm;


					// Each C point of the new tower is tested against every placed tower except
					// the parent, using its own CsR radius when nCsR covers all points and the
					// shared R otherwise. The first hit restores the tower and returns.
					for (int auxi = 0; auxi < newtower.nCs; auxi += 1)
						if (!(newtower.nCsR < newtower.nCs))
						{
							for (int stij = 0; stij < stairwellsused; stij += 1)
								if (!(stpii == stij))
								{
									negativemove3 = negativemove3 || stairwelltp[stairwellis[stij]].IsPwithRinside(newtower.Cs[auxi].position, newtower.CsR[auxi]);

									if (negativemove3)
									{
										finalizemove3(stpii, stairwellsused, swupos, swuq, swusc, tpscrgcurAsdone);
										return;
									}
								}
						}
						else
							{
							for (int stij = 0; stij < stairwellsused; stij += 1)
								if (!(stpii == stij))
								{
									negativemove3 = negativemove3 || stairwelltp[stairwellis[stij]].IsPwithRinside(newtower.Cs[auxi].position, newtower.R);

									if (negativemove3)
									{
										finalizemove3(stpii, stairwellsused, swupos, swuq, swusc, tpscrgcurAsdone);
										return;
									}
								}
							}

				if (negativemove3)
					finalizemove3(stpii, stairwellsused, swupos, swuq, swusc, tpscrgcurAsdone);
				else
				{
					// After passing the overlap test, the tower must also pass IsInsideTheShip.
					negativemove3 = !IsInsideTheShip(stairwellsused);
					if (negativemove3)
						finalizemove3(stpii, stairwellsused, swupos, swuq, swusc, tpscrgcurAsdone);
					else
					{
							// On success the tower stays where it is, and false keeps the parent's
							// exit claimed.
							finalizemove3(stpii,
								  stairwellsused,
								  stairwell[stairwellis[stairwellsused]].position,
								  stairwell[stairwellis[stairwellsused]].rotation,
								  stairwell[stairwellis[stairwellsused]].localScale, false);

							// crA/crB (the new tower's exit, in reversed order) and crC/crD (the
							// parent's) become the bridge and crossing corners used in Start.
							newtower.crA = newtower.Bs[newexit];
							newtower.crB = newtower.As[newexit];

							newtower.crC = parenttower.Bs[parenttower.curAs];
							newtower.crD = parenttower.As[parenttower.curAs];
							// Asused records the tower at the other end of each exit.
							parenttower.Asused[parenttower.curAs] = stairwellsused;
							newtower.Asused[newexit] = stpii;

							// crossingsused advances with every attached tower, so the tower
							// placed k-th used crossingsis[k-1].
							stairwellsused += 1;
							crossingsused += 1;
					}
				}
			}
		}
	}


	/// <summary>
	/// Roots the first tower of the placement order on a random ship box, tilts it randomly, and
	/// then makes howmanymoves3 attach attempts.
	/// </summary>
	public void makingmove()
	{
		int i;
		strlout = strlout + stairwellis.Length + " ";
		for (i = 0; i < stairwellis.Length; i += 1) strlout = strlout + stairwellis[i] + " ";

		detail.parent = null;

		int shind;
		shind = (int)RandomRange(0, nshiparr);
		strlout = strlout + shind + " ";

		towerparams firsttower = stairwelltp[stairwellis[stairwellsused]];
		firsttower.thisnum = stairwellsused;
		firsttower.phipsiteta.x = RandomRange(minphipsiteta.x, maxphipsiteta.x);
		firsttower.phipsiteta.y = RandomRange(minphipsiteta.y, maxphipsiteta.y);
		firsttower.phipsiteta.z = RandomRange(minphipsiteta.z, maxphipsiteta.z);

		int curcsi;
		// The C point used is read from properCsi after the call, not from the return value.
		curcsi = firsttower.FindProperCsi(shiparr[shind].position);
		curcsi = firsttower.properCsi;


		// The tower is hung under its chosen C point, and that point is carried to detailA under
		// detail, so the orientation below turns the tower about the point sitting on the ship
		// box.
		firsttower.Cs[curcsi].parent = null;
		stairwell[stairwellis[stairwellsused]].parent = firsttower.Cs[curcsi];

		detail.position = shiparr[shind].position + (detail.position - detailA.position);
		firsttower.Cs[curcsi].position = detailA.position;
		firsttower.Cs[curcsi].parent = detail;

		setdetfuncAB(detailA.position, orientl, firsttower.phipsiteta);

				Vector3 df1;
				Vector3 df2;

				df1 = detfuncA.position;
				df2 = detfuncB.position;

				strlout = strlout + df1.x + " " + df1.y + " " + df1.z + " "
								  + df2.x + " " + df2.y + " " + df2.z + " ";

		guidingdetailnoscalecor(detail, detfuncA.position, detfuncB.position, strtrot);

				strlout = strlout + firsttower.phipsiteta.z + " ";
		detail.RotateAround(detailA.position, detailB.position - detailA.position, firsttower.phipsiteta.z);

		// The hierarchy is flipped back so the C point is again a child of its tower.
		stairwell[stairwellis[stairwellsused]].parent = null;
		firsttower.Cs[curcsi].parent = stairwell[stairwellis[stairwellsused]];

		stairwellsused += 1;

		for (i = 0; i < howmanymoves3; i += 1)
			makingmove3();
	}

	public void zeroint(int[] a1)
	{
		int i;
		for (i = 0; i < a1.Length; i += 1) a1[i] = 0;
	}


	/// <summary>
	/// Builds the level in order: random scales, templates, index orders, clones, ship boxes, tower
	/// chain, then bridges and crossings, and finally the player and the coroutines. RandomRange
	/// calls happen in a fixed order from iteration 0, so the layout depends only on the seed and
	/// the inputs.
	/// </summary>
	public IEnumerator Start()
	{
		NEXTLEVELNUMBER = THISLEVELNUMBER + 24;

		iteration = 0;
		stairwellsc = new Vector3[stairwell.Length];
		for (int ii = 0; ii < stairwell.Length; ii += 1)
		{
			stairwellsc[ii].x = RandomRange(stairwellscmin.x, stairwellscmax.x);
			stairwellsc[ii].y = RandomRange(stairwellscmin.y, stairwellscmax.y);
			stairwellsc[ii].z = RandomRange(stairwellscmin.z, stairwellscmax.z);
		}
		// Both bounds are scaled on every Start, so the Inspector values are multiplied once per
		// run.
		minphipsiteta = minphipsiteta * minphipsitetakoef;
		maxphipsiteta = maxphipsiteta * minphipsitetakoef;
		stairwellrl = arrayreallen(stairwell);

		stairwelltp = new towerparams[stairwell.Length];
		// Only template entries get their towerparams here; populate fills the cloned slots.
		for (int ii = 0; ii < stairwellrl; ii += 1)
			stairwelltp[ii] = (towerparams)(stairwell[ii].GetComponent("towerparams"));

		ShipR = (ShipRA.position - ShipRB.position).magnitude;

		strtrot = detail.rotation;

		idcubestrot = idcube.rotation;
		idcubesrotGL = idcubeGL.rotation;
		idcubesrotDET = idcubeDET.rotation;


		crossingsis = new int[crossings.Length];
		crossingstp = new ep1292crossings[crossings.Length];
		// Crossings and bridges use the fixed 0-3 swap order, while the towers get a random
		// permutation.
		fillindexsubstitute0(crossingsis);



		Quaternion bridgestrot = crg2det[0].rotation;

		crg2detis = new int[crg2det.Length];
		fillindexsubstitute0(crg2detis);
		
		stairwellis = new int[stairwell.Length];
		stairwellgrst = new int[stairwell.Length];
		zeroint(stairwellgrst);
		stairwellcrst = new int[stairwellcrstmax];
		zeroint(stairwellcrst);
		fillindexsubstitute(stairwellis);




		// detailA and detailB are fetched here because every orientation and placement step
		// measures from them.
		strtrot = detail.rotation;
		detailA = detail.Find("pointA");
		detailB = detail.Find("pointB");




		populate();
		registership();

		// Placement runs after this wait, not in the first frame.
		yield return new WaitForSeconds(makingmovedelay);
		makingmove();

		// Tower ii was joined to its parent by makingmove3, so a bridge runs from the midpoint of
		// its exit to the midpoint of the parent's exit; towers beyond crg2det.Length get no
		// bridge.
		for (int ii = 1;
				 ii < Mathf.Min(stairwellsused, crg2det.Length);
				 ii += 1)
		{
			towerparams tower = stairwelltp[stairwellis[ii]];

			float widthAB = (tower.crA.position - tower.crB.position).magnitude;
			float widthCD = (tower.crC.position - tower.crD.position).magnitude;

			float bridgewidth;
			// The widest or narrowest of the two exits is chosen, but it is only used when bridges
			// are not all the same width.
			if (maxmodelbridgesshirota) bridgewidth = Mathf.Max(widthAB, widthCD);
			else bridgewidth = Mathf.Min(widthAB, widthCD);

			// Drops the new tower's end by widthAB*crg2detsbrosslestnicivniz, so the bridge slopes
			// slightly down toward that tower.
			guidingdetail(crg2det[crg2detis[ii]],
					 0.5f * (tower.crA.position + tower.crB.position)
					 - new Vector3(0, widthAB * crg2detsbrosslestnicivniz, 0),
					 0.5f * (tower.crC.position + tower.crD.position),
					 bridgestrot);



			// The bridge's x scale is set so its A001-B001 span equals the width times
			// additionalbridgeshirota; model 2 and width 3 give x scale ×1.5.
			if (!allbridgesaresamemeas)
			{

				Transform pointA = crg2det[crg2detis[ii]].Find("crg2/A001");
				Transform pointB = crg2det[crg2detis[ii]].Find("crg2/B001");

				float modellength = (pointA.position - pointB.position).magnitude;
				float requiredlength = bridgewidth * additionalbridgeshirota;

				Vector3 bsc = crg2det[crg2detis[ii]].localScale;
				bsc.x = crg2det[crg2detis[ii]].localScale.x * (requiredlength / modellength);
				crg2det[crg2detis[ii]].localScale = bsc;
			}

			// crossingsis[ii - 1] matches the crossing index this tower used during placement.
			if (!sbrosslestnicivnizremovehydraulicslooks)
			crossingstp[crossingsis[ii - 1]].prilozhitcrossing(tower.crA.position,
													tower.crB.position,
													tower.crC.position,
													tower.crD.position);
		}



		// The player is placed only after the chain exists, because moveply reads a placed tower's
		// exit.
		moveply();


		StartCoroutine(alienmoves());
		StartCoroutine(reviewdyingvalues());
		StartCoroutine(sealevelservice());
	}

	public void Main()
	{
	}
}
