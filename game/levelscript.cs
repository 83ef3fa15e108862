/*
 * Builds a level around a ship at startup. It fills the empty tail slots of the stairwell,
 * confrooms and crossings arrays with clones of the assigned pieces, and gathers the ship's Box
 * children with their mean position and bounds. It then indexes each piece's numbered A/B and
 * centre child points into the shared As, Bs and Cs pools, whose counters nAs and nCs keep growing
 * across pieces; each kind keeps flat per-piece index tables into those pools. Start runs these
 * steps in order because makingmove reads both the ship data and the stairwell centre tables. The
 * guiding methods rotate, scale and move a piece so its pointA–pointB segment lands on a target
 * segment, and pereprilozhit chains two such alignments.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class levelscript : MonoBehaviour
{
	public float maxfloat;
	/// <summary>
	/// As, Bs and Cs are shared pools filled by getAsBs and getCs in discovery order across all
	/// piece kinds; nAs and nCs count the filled slots.
	/// </summary>
	public Transform[] As;
	public Transform[] Bs;
	public Transform[] Cs;
	/// <summary>
	/// These set the pool capacity: Start sizes As, Bs, Cs and every flat Ai/Ci table from them.
	/// </summary>
	public int nAimax;
	public int nAsmax;
	public int nAs;
	public int nCs;
	/// <summary>
	/// nAi and nCi are the most A/B pairs and centres looked up per piece, and also the strides of
	/// the flat tables, so entry k of piece i sits at nAi*i+k or nCi*i+k.
	/// </summary>
	public int nAi;
	public int nCi;
	public Transform[] stairwell;
	/// <summary>
	/// stairwellAi holds pool indices into As/Bs, and stairwellNAi holds how many pairs each
	/// stairwell piece actually has.
	/// </summary>
	public int[] stairwellAi;
	public int[] stairwellNAi;
	public int[] stairwellCi;
	public int[] stairwellNCi;
	public float[] stairwellRs;
	/// <summary>
	/// Each ...rl field holds how many leading slots were assigned before populate filled the rest
	/// with clones.
	/// </summary>
	public int stairwellrl;
	public Transform[] crossings;
	public int[] crossingsAi;
	public int[] crossingsNAi;
	public int[] crossingsCi;
	public int[] crossingsNCi;
	public int crossingsrl;
	public Transform[] confrooms;
	public int[] confroomsAi;
	public int[] confroomsNAi;
	public int[] confroomsCi;
	public int[] confroomsNCi;
	public int confroomsrl;
	public Transform pointAgl;
	public Transform pointBgl;
	public Transform tableA;
	public Transform tableB;
	public Transform table;
	public Transform idcube;
	public Transform idcubemarker;
	public Transform detail;
	public Quaternion strtrot;
	public Quaternion idcubestrot;
	public Transform shipt;
	public Transform[] shiparr;
	public int maxshiparr;
	public int nshiparr;
	public int maxshipind;
	public float maxfl;
	public Vector3 shipcm;
	public Vector3 shipmin;
	public Vector3 shipmax;
	/// <summary>
	/// Exclusive upper bound for the random choice in makingmove.
	/// </summary>
	public int nswitchstates;
	public int stairwellsused;
	public int confroomsused;
	public int crossingsused;

	public levelscript() 
	{
		this.maxfloat = 10000;
		this.nAimax = 1000;
		this.nAsmax = 1000;
		this.nAs = 0;
		this.nCs = 0;
		this.nAi = 19;
		this.nCi = 4;
		this.maxshiparr = 210;
		this.nshiparr = 0;
		this.maxshipind = 210;
		this.maxfl = 100000f;
		this.shipcm = Vector3.zero;
		// shipmin starts at +maxfl and shipmax at -maxfl, so the first registered box replaces
		// every component of both.
		this.shipmin = new Vector3(this.maxfl, this.maxfl, this.maxfl);
		this.shipmax = new Vector3(this.maxfl*-1f, this.maxfl*-1f, this.maxfl*-1f);
		this.nswitchstates = 2;
		this.stairwellsused = 0;
		this.confroomsused = 0;
		this.crossingsused = 0;
	}

	/// <summary>
	/// Unity calls Start once before the first frame. populate must run before the scans so cloned
	/// pieces get their points indexed, and the pools must be allocated before getAsBs and getCs
	/// write into them.
	/// </summary>
	public void Start()
	{
		this.populate();
		this.registership();
		this.As = new Transform[this.nAsmax];
		this.Bs = new Transform[this.nAsmax];
		this.Cs = new Transform[this.nAsmax];
		this.stairwellAi = new int[this.nAimax];
		this.stairwellNAi = new int[this.stairwell.Length];
		this.stairwellCi = new int[this.nAimax];
		this.stairwellNCi = new int[this.stairwell.Length];
		this.stairwellRs = new float[this.stairwell.Length];
		this.getAsBs(this.stairwell, this.stairwellAi, this.stairwellNAi);
		this.getCs(this.stairwell, this.stairwellCi, this.stairwellNCi);
		this.confroomsAi = new int[this.nAimax];
		this.confroomsNAi = new int[this.confrooms.Length];
		this.confroomsCi = new int[this.nAimax];
		this.confroomsNCi = new int[this.confrooms.Length];
		this.getAsBs(this.confrooms, this.confroomsAi, this.confroomsNAi);
		this.crossingsAi = new int[this.nAimax];
		this.crossingsNAi = new int[this.crossings.Length];
		this.crossingsCi = new int[this.nAimax];
		this.crossingsNCi = new int[this.crossings.Length];
		this.getAsBs(this.crossings, this.crossingsAi, this.crossingsNAi);
		this.makingmove();
	}

	public void Main()
	{
	}

	/// <summary>
	/// For each piece, looks up children "A000","B000","A001"... and stops at the first index where
	/// either is missing, storing that count in arrNAi. Pairs after a gap are never found, and a
	/// piece with all nAi pairs counts nAi.
	/// </summary>
	public void getAsBs(Transform[] arr, int[] arrAi, int[] arrNAi)
	{
		int i;
		int ii;
		Transform A = null;
		Transform B = null;
		i = 0;
		for (; i < arr.Length; i = checked(i + 1))
		{
			ii = 0;
			arrNAi[RuntimeServices.NormalizeArrayIndex(arrNAi, i)] = this.nAi;
			for (; ii < this.nAi; ii = checked(ii + 1))
			{
				A = arr[RuntimeServices.NormalizeArrayIndex(arr, i)].Find(this.CreateString03i("A", ii));
				B = arr[RuntimeServices.NormalizeArrayIndex(arr, i)].Find(this.CreateString03i("B", ii));
				if (A != null && B != null)
				{
					this.As[RuntimeServices.NormalizeArrayIndex(this.As, this.nAs)] = A;
					this.Bs[RuntimeServices.NormalizeArrayIndex(this.Bs, this.nAs)] = B;
					// With nAi at 19, pair 3 of piece 2 goes to slot 19*2+3 = 41, which holds that
					// pair's index in As/Bs.
					arrAi[RuntimeServices.NormalizeArrayIndex(arrAi, this.nAi * i + ii)] = this.nAs;
					this.nAs = checked(this.nAs + 1);
				}
				else
				{
					arrNAi[RuntimeServices.NormalizeArrayIndex(arrNAi, i)] = ii;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Returns the farthest distance from p1 to any A point of piece i1, reading that piece's pool
	/// indices from the flat table; a piece with no pairs returns -maxfl.
	/// </summary>
	public float distparray(Vector3 p1, int i1, Transform[] arrA, int[] arrAi, int[] arrNAi)
	{
		int i;
		float d = this.maxfl*-1f;
		i = 0;
		for (; i < arrNAi[RuntimeServices.NormalizeArrayIndex(arrNAi, i1)]; i = checked(i + 1))
		{
			float di;
			di = (arrA[RuntimeServices.NormalizeArrayIndex(arrA, arrAi[RuntimeServices.NormalizeArrayIndex(arrAi, this.nAi * i1 + i)])].position - p1).magnitude;
			if (di > d)
			{
				d = di;
			}
		}
		return d;
	}

	/// <summary>
	/// c1 is the centre at flat slot cindex of arrCi, so the caller passes nCi*i+k itself. The
	/// result is the larger of the farthest A and farthest B distance from c1. If piece i has no A
	/// and no B points, neither loop runs and -maxfloat (-10000) comes back. Each loop calls
	/// distparray with the same arguments on every pass, so the count only decides whether it runs.
	/// </summary>
	public float calculateRadius(int i, float[] arrR, Transform[] arrA, int[] arrAi, int[] arrNAi, Transform[] arrB, int[] arrBi, int[] arrNBi, Transform[] arrC, int[] arrCi, int[] arrNCi, int cindex)
	{
		float d = this.maxfloat*-1f;
		Vector3 c1;
		c1 = arrC[RuntimeServices.NormalizeArrayIndex(arrC, arrCi[RuntimeServices.NormalizeArrayIndex(arrCi, cindex)])].position;
		int ip;
		ip = 0;
		float dtmp;
		for (; ip < arrNAi[RuntimeServices.NormalizeArrayIndex(arrNAi, i)]; ip = checked(ip + 1))
		{
			dtmp = this.distparray(c1, i, arrA, arrAi, arrNAi);
			if (dtmp > d)
			{
				d = dtmp;
			}
		}
		ip = 0;
		for (; ip < arrNBi[RuntimeServices.NormalizeArrayIndex(arrNBi, i)]; ip = checked(ip + 1))
		{
			dtmp = this.distparray(c1, i, arrB, arrBi, arrNBi);
			if (dtmp > d)
			{
				d = dtmp;
			}
		}
		return d;
	}

	/// <summary>
	/// Same scan as getAsBs but for "center000"... up to nCi children; a piece with all nCi centres
	/// counts nCi.
	/// </summary>
	public void getCs(Transform[] arr, int[] arrCi, int[] arrNCi)
	{
		int i;
		int ii;
		Transform center = null;
		i = 0;
		for (; i < arr.Length; i = checked(i + 1))
		{
			ii = 0;
			arrNCi[RuntimeServices.NormalizeArrayIndex(arrNCi, i)] = this.nCi;
			for (; ii < this.nCi; ii = checked(ii + 1))
			{
				center = (arr[RuntimeServices.NormalizeArrayIndex(arr, i)].Find(this.CreateString03i("center", ii)));
				if (center != null)
				{
					this.Cs[RuntimeServices.NormalizeArrayIndex(this.Cs, this.nCs)] = center;
					// With nCi at 4, centre 2 of piece 3 lands at slot 4*3+2 = 14.
					arrCi[RuntimeServices.NormalizeArrayIndex(arrCi, this.nCi * i + ii)] = this.nCs;
					this.nCs = checked(this.nCs + 1);
				}
				else
				{
					arrNCi[RuntimeServices.NormalizeArrayIndex(arrNCi, i)] = ii;
					break;
				}
			}
		}
	}

	public float getRs(int[] Ai, int[] Ci, int nAi, int nCi)
	{
		float R = default(float);
		return R;
	}

	/// <summary>
	/// Returns the index of the first null slot, or the full length if there is none: [a, b, null,
	/// c] gives 2, so later non-null entries are ignored.
	/// </summary>
	public int arrayreallen(Transform[] arr)
	{
		int i;
		i = 0;
		int reallen = arr.Length;
		for (; i < arr.Length; i = checked(i + 1))
		{
			if (arr[RuntimeServices.NormalizeArrayIndex(arr, i)] == null)
			{
				reallen = i;
				break;
			}
		}
		return reallen;
	}

	/// <summary>
	/// For each kind, the slots from its real length onward are filled by cloning the real entries
	/// in turn, at the same pose and local scale. With 5 slots and 2 assigned, slots 2, 3 and 4
	/// copy entries 0, 1 and 0. The modulo needs at least one assigned entry.
	/// </summary>
	public void populate()
	{
		int i;
		this.stairwellrl = this.arrayreallen(this.stairwell);
		i = this.stairwellrl;
		for (; i < this.stairwell.Length; i = checked(i + 1))
		{
			Transform t = this.stairwell[i % this.stairwellrl];
			this.stairwell[i] = (Transform)UnityEngine.Object.Instantiate(t, t.position, t.rotation);
			this.stairwell[i].localScale = t.localScale;
		}
		this.confroomsrl = this.arrayreallen(this.confrooms);
		i = this.confroomsrl;
		for (; i < this.confrooms.Length; i = checked(i + 1))
		{
			Transform t1 = this.confrooms[i % this.confroomsrl];
			this.confrooms[i] = (Transform)UnityEngine.Object.Instantiate(t1, t1.position, t1.rotation);
			this.confrooms[i].localScale = t1.localScale;
		}
		this.crossingsrl = this.arrayreallen(this.crossings);
		i = this.crossingsrl;
		for (; i < this.crossings.Length; i = checked(i + 1))
		{
			Transform t2 = this.crossings[i % this.crossingsrl];
			this.crossings[i] = (Transform)UnityEngine.Object.Instantiate(t2, t2.position, t2.rotation);
			this.crossings[i].localScale = t2.localScale;
		}
	}

	/// <summary>
	/// Aligns detail1 so that its child points pointA→pointB run along pointAouter→pointBouter;
	/// both children must exist.
	/// </summary>
	public void guidingdetail(Transform detail1, Vector3 pointAouter, Vector3 pointBouter, Quaternion startingrotations)
	{
		Transform pointA = null;
		Transform pointB = null;
		float lm1;
		float lg;
		Vector3 l;
		Vector3 lh;
		Vector3 axRot;
		axRot = default(Vector3);
		pointA = detail1.Find("pointA");
		pointB = detail1.Find("pointB");
		Vector3 lj2;
		lj2 = pointBouter - pointAouter;
		l = lj2;
		//dest vector
		lh = lj2;
		//idcube source random vector
		lm1 = (pointB.position - pointA.position).magnitude;
		lg = (l).magnitude;
		lh.y = 0;
		// axRot is l turned 90 degrees in the horizontal plane, and it is the axis for tilting
		// after the yaw.
		axRot.x = l.z * -1;
		axRot.y = 0;
		axRot.z = l.x;
		float horizontaldiff;
		float verticaldiff;
		// The yaw comes from the horizontal direction and the pitch from rise over horizontal run.
		// For l = (0, 3, 4), horizontaldiff is 0 and verticaldiff is about 36.87 degrees.
		horizontaldiff = Mathf.Atan2(l.x, l.z) * Mathf.Rad2Deg;
		verticaldiff = Mathf.Atan2(l.y, lh.magnitude) * Mathf.Rad2Deg;
		//turning
		detail1.rotation = startingrotations;
		detail1.RotateAround(pointAouter, Vector3.up, horizontaldiff);
		detail1.RotateAround(pointAouter, axRot, verticaldiff);
		//careful about RotateAround
		//rescaling
		detail1.localScale = (detail1.localScale) * (lg / lm1);
		//translating
		detail1.position = detail1.position + (pointAouter - pointA.position);
	}

	/// <summary>
	/// Performs the same alignment, but lengths and angles are measured in the local space of
	/// spmarker's parent, by moving spmarker onto each point and reading its localPosition.
	/// spmarker is left at pointB's position.
	/// </summary>
	public void guidingdetaillocalcootype2(Transform spmarker, Transform detail1, Vector3 pointAouter, Vector3 pointBouter, Quaternion startingrotations)
	{
		Transform pointA = null;
		Transform pointB = null;
		float lm1;
		float lg;
		Vector3 l;
		Vector3 lh;
		Vector3 axRot;
		axRot = default(Vector3);
		pointA = detail1.Find("pointA");
		pointB = detail1.Find("pointB");
		Vector3 l0;
		Vector3 lbA;
		//primitive
		spmarker.position = pointBouter;
		lbA = spmarker.localPosition;
		spmarker.position = pointAouter;
		l0 = spmarker.localPosition;
		Vector3 lbB;
		Vector3 lbC;
		spmarker.position = pointA.position;
		lbB = spmarker.localPosition;
		spmarker.position = pointB.position;
		lbC = spmarker.localPosition;
		Vector3 lj2;
		lj2 = lbA - l0;
		l = lj2;
		//dest vector
		lh = lj2;
		//idcube source random vector
		lm1 = (lbC - lbB).magnitude;
		lg = (l).magnitude;
		lh.y = 0;
		axRot.x = l.z * -1;
		axRot.y = 0;
		axRot.z = l.x;
		float horizontaldiff;
		float verticaldiff;
		horizontaldiff = Mathf.Atan2(l.x, l.z) * Mathf.Rad2Deg;
		verticaldiff = Mathf.Atan2(l.y, lh.magnitude) * Mathf.Rad2Deg;
		//turning
		detail1.localRotation = startingrotations;
		detail1.RotateAround(pointAouter, Vector3.up, horizontaldiff);
		detail1.RotateAround(pointAouter, axRot, verticaldiff);
		//careful about RotateAround
		//rescaling
		detail1.localScale = (detail1.localScale) * (lg / lm1);
		//translating
		detail1.position = detail1.position + (pointAouter - pointA.position);
	}

	/// <summary>
	/// Chains two alignments. First idcube rides on detail while detail's pointA/pointB is fitted
	/// onto bodyApA/bodyApB. Then bodyA rides on detail while it is fitted onto destA/destB in the
	/// local space of idcubemarker's parent.
	/// </summary>
	public void pereprilozhit(Transform idcube, Quaternion idcubestrot, Transform idcubemarker, Transform detail, Quaternion detailstrot, Transform bodyA, Transform bodyApA, Transform bodyApB, Transform destA, Transform destB)
	{
		Transform parentdefault = null;
		parentdefault = bodyA.parent;
		// Assigning parent keeps the world pose, so clearing both parents first lets idcube's
		// rotation and unit scale be reset in world terms.
		idcube.parent = null;
		detail.parent = null;
		idcube.rotation = idcubestrot;
		idcube.localScale = new Vector3(1, 1, 1);
		//vinimaem
		//Import the idcube to detail room
		idcube.parent = detail;
		this.guidingdetail(detail, bodyApA.position, bodyApB.position, this.strtrot);
		// Unparenting here leaves idcube where the first alignment put it, so the second alignment
		// moves only detail and bodyA.
		idcube.parent = null;
		bodyA.parent = detail;
		this.guidingdetaillocalcootype2(idcubemarker, detail, destA.position, destB.position, detailstrot);
		// bodyA returns to its original parent and keeps the pose the second alignment gave it.
		bodyA.parent = parentdefault;
		idcube.parent = null;
		detail.parent = null;
		idcube.rotation = idcubestrot;
		idcube.localScale = new Vector3(1, 1, 1);
		//vinimaem
	}

	/// <summary>
	/// Builds beg followed by i as three zero-padded digits: ("A", 7) gives "A007", ("A", 42) gives
	/// "A042" and ("Box", 123) gives "Box123"; an i of 1000 or more returns null.
	/// </summary>
	public string CreateString03i(string beg, int i)
	{
		string siter = null;
		if (i < 10)
		{
			siter = RuntimeServices.op_Addition(RuntimeServices.op_Addition(beg, "00"), i);
		}
		else if (i < 100)
		{
			siter = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(beg, "0"), i / 10), i % 10);
		}
		else if (i < 1000)
		{
			siter = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(beg, i / 100), i / 10 % 10), i % 10);
		}
		return siter;
	}

	/// <summary>
	/// Takes the componentwise minimum, and checkvsshipmax takes the maximum the same way. Vector3
	/// is a value type, so the caller must store the result: (1,5,2) against (3,3,3) gives (1,3,2)
	/// here and (3,5,3) there.
	/// </summary>
	public Vector3 checkvsshipmin(Vector3 a1, Vector3 shipmin)
	{
		if (a1.x < shipmin.x)
		{
			shipmin.x = a1.x;
		}
		if (a1.y < shipmin.y)
		{
			shipmin.y = a1.y;
		}
		if (a1.z < shipmin.z)
		{
			shipmin.z = a1.z;
		}
		return shipmin;
	}

	public Vector3 checkvsshipmax(Vector3 a1, Vector3 shipmin)
	{
		if (a1.x > shipmin.x)
		{
			shipmin.x = a1.x;
		}
		if (a1.y > shipmin.y)
		{
			shipmin.y = a1.y;
		}
		if (a1.z > shipmin.z)
		{
			shipmin.z = a1.z;
		}
		return shipmin;
	}

	/// <summary>
	/// Unlike getAsBs, this scan skips gaps: every child from "Box000" to "Box209" that is present
	/// is packed densely into shiparr, added to the position sum and folded into the bounds. With
	/// the constructor values both at 210, every found box fits.
	/// </summary>
	public void registership()
	{
		int i;
		int j = 0;
		this.shiparr = new Transform[this.maxshiparr];
		i = 0;
		for (; i < this.maxshipind; i = checked(i + 1))
		{
			string baxi = null;
			Transform bx = null;
			baxi = this.CreateString03i("Box", i);
			bx = (this.shipt.Find(baxi));
			if (bx != null)
			{
				this.shiparr[RuntimeServices.NormalizeArrayIndex(this.shiparr, j)] = bx;
				this.shipcm += bx.position;
				this.shipmax = this.checkvsshipmax(bx.position, this.shipmax);
				this.shipmin = this.checkvsshipmin(bx.position, this.shipmin);
				j = checked(j + 1);
			}
		}
		this.nshiparr = j;
		// Dividing the sum by the box count gives the mean box position.
		this.shipcm /= j;
	}

	public float ydiff(Vector3 v1, Vector3 v2)
	{
		return Mathf.Abs(v1.y - v2.y);
	}

	/// <summary>
	/// Returns the index of the first smallest value below maxfloat, so [3, 1, 1] gives 1. An empty
	/// array, or one whose values are all at least 10000, gives -1.
	/// </summary>
	public int minarrind(float[] arr)
	{
		float m = this.maxfloat;
		int iret = -1;
		int i;
		i = 0;
		for (; i < arr.Length; i = checked(i + 1))
		{
			if (arr[RuntimeServices.NormalizeArrayIndex(arr, i)] < m)
			{
				m = arr[RuntimeServices.NormalizeArrayIndex(arr, i)];
				iret = i;
			}
		}
		return iret;
	}

	public void makingmove()
	{
		//choosing random object and targetshipel
		int objind = UnityEngine.Random.Range(0, this.nshiparr);
		int shipelind = UnityEngine.Random.Range(0, this.nswitchstates);
		// Because this overrides the random draw, only the stairwell branch runs and stairwell 0
		// is the piece that moves.
		shipelind = 0;
		if (shipelind == 0)
		{
			float[] dists = null;
			dists = new float[3];
			// Each distance is vertical, measured from centre 1 of stairwell 0 (flat slot 0*nCi+1)
			// to the ship's lowest, mean and highest y. If the centre's y is 5 and the ship's y is
			// 0, 4 and 9, dists is [5, 1, 4], so retind is 1. The comparison always measures from
			// centre 1, while the placement below uses centre retind.
			dists[0] = this.ydiff(this.Cs[RuntimeServices.NormalizeArrayIndex(this.Cs, this.stairwellCi[RuntimeServices.NormalizeArrayIndex(this.stairwellCi, shipelind * this.nCi + 1)])].position, this.shipmin);
			//left
			dists[1] = this.ydiff(this.Cs[RuntimeServices.NormalizeArrayIndex(this.Cs, this.stairwellCi[RuntimeServices.NormalizeArrayIndex(this.stairwellCi, shipelind * this.nCi + 1)])].position, this.shipcm);
			//center
			dists[2] = this.ydiff(this.Cs[RuntimeServices.NormalizeArrayIndex(this.Cs, this.stairwellCi[RuntimeServices.NormalizeArrayIndex(this.stairwellCi, shipelind * this.nCi + 1)])].position, this.shipmax);
			//right
			int retind = this.minarrind(dists);

			// The offset is from stairwell 0's chosen point back to its position, so that point
			// lands on the ship box.
			this.stairwell[RuntimeServices.NormalizeArrayIndex(this.stairwell, shipelind)].position = this.shiparr[RuntimeServices.NormalizeArrayIndex(this.shiparr, objind)].position + (this.stairwell[RuntimeServices.NormalizeArrayIndex(this.stairwell, shipelind)].position - this.Cs[RuntimeServices.NormalizeArrayIndex(this.Cs, this.stairwellCi[RuntimeServices.NormalizeArrayIndex(this.stairwellCi, shipelind * this.nCi + retind)])].position);
		}
	}
}
