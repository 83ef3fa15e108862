/*
 * Gathers a tower's numbered child markers and derives its geometry from them. Start allocates
 * arrays sized by nAsmax and then scans the A/B exit pairs, the gab pairs, the centre points and
 * the radius markers. From these it computes the mean centre Ccenter, the enclosing radius R, a
 * plane normal, the centres' bounding box and each centre's normalized position. registerAs picks
 * a pseudo-random unused exit through the deterministic RandomRange, and IsPwithRinside tests a
 * sphere against the centre spheres.
 */
using System;
using UnityEngine;

[Serializable]
public class towerparams : MonoBehaviour
{
	public Transform crA;
	
	public Transform crB;
	
	public Transform crC;
	
	public Transform crD;

	public int RandomSequenceID;

	public int iteration;
	
	public float Rkoef1;
	
	public float Rkoef2;
	
	public int maxexitslist;
	
	public Vector3 lvecmul;
	
	public float CrossLen;
	
	public float CrossLenDy;
	
	public int thisnum;
	
	public int parentnum;
	
	public int swstate;
	
	public int[] Asused;
	
	public int maxfloat;
	
	public int idnum;
	
	public Vector3 phipsiteta;

	public Transform[] As;
	public Transform[] Bs;
	public Transform[] GAs;
	public Transform[] GBs;
	public Transform[] Cs;
	public float[] CsR;

	public Vector3 Csmin;
	public Vector3 Csmax;

	public float[] Csshipfl;
	public Vector3[] Csfl;

	public Vector3 Ccenter;

	public int nAs;
	public int nGAs;
	public int nCs;
	public int nCsR;

	public int nAsmax;

	public float R;

	public int curAs;

	public int maxregattempts_;

	public int[] exitslist;
	
	public int properCsi;

	public float Csmineps;
	
	public Vector3 vecmul2;

	/// <summary>
	/// nAsmax caps every marker scan and array at 19 entries.
	/// </summary>
	public towerparams()
	{
		RandomSequenceID = 0;
		iteration = 0;
		Rkoef1 = 1f;
		Rkoef2 = 1f;
		maxexitslist = 18;
		CrossLen = maxfloat * -1;
		CrossLenDy = maxfloat * -1;
		thisnum = -1;
		parentnum = -1;
		swstate = 0;
		maxfloat = 100000;
		idnum = -1;
		phipsiteta = new Vector3(maxfloat * -1, maxfloat * -1, maxfloat * -1);
		nAs = 0;
		nGAs = 0;
		nCs = 0;
		nCsR = 0;
		nAsmax = 19;
		curAs = -1;
		maxregattempts_ = 20;
		Csmineps = 1e-05f;
	}

	public void Start()
	{
		// Arrays must exist before the scans fill them, and Cs must be filled before GetCsR reads
		// it. Ccenter must be computed before GetR, and Csfl can only be sized once nCs is known.
		exitslist = new int[maxexitslist];
		As = new Transform[nAsmax];
		Bs = new Transform[nAsmax];
		GAs = new Transform[nAsmax];
		GBs = new Transform[nAsmax];
		Cs = new Transform[nAsmax];
		CsR = new float[nAsmax];
		GetAsBs();
		GetGAsGBs();
		GetCs();
		GetCsR();
		Csshipfl = new float[nCs];
		Csfl = new Vector3[nCs];
		Ccenter = calculateCcenter();
		R = GetR();
		Asused = new int[nAs];
		for (int i = 0; i < nAs; i++)
		{
			// -1 marks an exit as unused for registerAs.
			Asused[i] = -1;
		}
		Vector3 midpoint = new Vector3();
		// The midpoint takes its x and z from the middle centre and its height halfway between
		// A000 and B000. lvecmul is the normal of the plane through A000, B000 and this point.
		midpoint = Cs[nCs / 2].position;
		midpoint.y = (As[0].position.y + Bs[0].position.y) * 0.5f;
		lvecmul = vecmul(As[0].position, Bs[0].position, midpoint);
		calculateCsgab();
		calculateCsfl(Csfl, Csmin, Csmax);
	}

	public void Main()
	{
	}

	/// <summary>
	/// Deterministic: the same seed and call count always give the same value. Example: seed 0,
	/// first call, range 0 to 3 gives cos(1) ≈ 0.540, so 0.5 × 1.540 × 2.99999 ≈ 2.31. Lowering b1
	/// keeps results below b1, so a truncated index stays under the count.
	/// </summary>
	public float RandomRange(float a1, float b1)
	{
		b1 -= 0.00001f;
		int randomSequenceID = RandomSequenceID;
		iteration++;
		return a1 + (b1 - a1) * 0.5f * (1f + Mathf.Cos((randomSequenceID + iteration) * iteration));
	}

	/// <summary>
	/// Compares squared distances, so no square root is needed; Rkoef1 and Rkoef2 weight the two
	/// radii.
	/// </summary>
	public bool IsPwithRinsidesphere(Vector3 p, float R, Vector3 SO, float SR)
	{
		float dx = p.x - SO.x;
		float dy = p.y - SO.y;
		float dz = p.z - SO.z;
		return dx * dx + dy * dy + dz * dz < (R * Rkoef2 + SR * Rkoef1) * (R * Rkoef2 + SR * Rkoef1);
	}

	/// <summary>
	/// With several centres, or with exactly one radius marker, each centre uses its own measured
	/// radius, up to the smaller of the two counts. With a single centre and no radius marker, the
	/// probe radius is used for both spheres. With several centres and no radius markers, the
	/// result is false.
	/// </summary>
	public bool IsPwithRinside(Vector3 p, float R)
	{
		bool result = false;
		if (nCs > 1 || nCsR == 1)
		{
			for (int i = 0; i < nCs && i < nCsR && !result; i++)
			{
				if (!result)
				{
					result = IsPwithRinsidesphere(p, R, Cs[i].position, CsR[i]);
				}
			}
		}
		else if (nCs == 1)
		{
			for (int j = 0; j < nCs && !result; j++)
			{
				if (!result)
				{
					result = IsPwithRinsidesphere(p, R, Cs[j].position, R);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Cross product of B-A and C-A. Example: A=0, B=(1,0,0), C=(0,1,0) gives (0,0,1).
	/// </summary>
	public Vector3 vecmul(Vector3 A, Vector3 B, Vector3 C)
	{
		Vector3 result = new Vector3();
		Vector3 rhs = B - A;
		Vector3 rhs2 = C - A;
		result.x = rhs.y * rhs2.z - rhs.z * rhs2.y;
		result.y = (rhs.x * rhs2.z - rhs.z * rhs2.x) * -1f;
		result.z = rhs.x * rhs2.y - rhs.y * rhs2.x;
		return result;
	}

	public Vector3 calculateCcenter()
	{
		int i = 0;
		Vector3 sum = Vector3.zero;
		for (i = 0; i < nCs; i++)
		{
			sum += Cs[i].position;
		}
		sum /= nCs;
		Ccenter = sum;
		return sum;
	}

	/// <summary>
	/// Largest distance from p to the first nA transforms; returns 0 when nA is 0.
	/// </summary>
	public float RadiusptoTrArr(Vector3 p, Transform[] A, int nA)
	{
		float maxRadius = maxfloat * -1;
		float result = 0f;
		for (int i = 0; i < nA; i++)
		{
			float dist = (p - A[i].position).magnitude;
			if (dist > maxRadius)
			{
				maxRadius = dist;
			}
			result = maxRadius;
		}
		return result;
	}

	public float GetR()
	{
		float radiusA = RadiusptoTrArr(Ccenter, As, nAs);
		float radiusB = RadiusptoTrArr(Ccenter, Bs, nAs);
		if (radiusA > radiusB)
		{
			return radiusA;
		}
		return radiusB;
	}

	/// <summary>
	/// Example: ("A", 7) gives "A007", 42 gives "A042" and 123 gives "A123"; 1000 or more gives
	/// null.
	/// </summary>
	public string CreateString03i(string beg, int i)
	{
		string result = null;
		if (i < 10)
		{
			result = beg + "00" + i;
		}
		else if (i < 100)
		{
			result = beg + "0" + i / 10 + i % 10;
		}
		else if (i < 1000)
		{
			result = beg + i / 100 + i / 10 % 10 + i % 10;
		}
		return result;
	}

	/// <summary>
	/// Stops at the first index where either marker is missing. Example: if A000 through A004 exist
	/// but B004 does not, nAs becomes 4 and later pairs are ignored.
	/// </summary>
	public void GetAsBs()
	{
		Transform pointA = null;
		Transform pointB = null;
		nAs = nAsmax;
		for (int i = 0; i < nAsmax; i++)
		{
			pointA = transform.Find(CreateString03i("A", i));
			pointB = transform.Find(CreateString03i("B", i));
			if (pointA != null && pointB != null)
			{
				As[i] = pointA;
				Bs[i] = pointB;
				continue;
			}
			nAs = i;
			break;
		}
	}

	public void GetGAsGBs()
	{
		Transform pointA = null;
		Transform pointB = null;
		nGAs = nAsmax;
		for (int i = 0; i < nAsmax; i++)
		{
			pointA = transform.Find(CreateString03i("gabA", i));
			pointB = transform.Find(CreateString03i("gabB", i));
			if (pointA != null && pointB != null)
			{
				GAs[i] = pointA;
				GBs[i] = pointB;
				continue;
			}
			nGAs = i;
			break;
		}
	}

	public void GetCs()
	{
		Transform center = null;
		nCs = nAsmax;
		for (int i = 0; i < nAsmax; i++)
		{
			center = transform.Find(CreateString03i("center", i));
			if (center != null)
			{
				Cs[i] = center;
				continue;
			}
			nCs = i;
			break;
		}
	}

	public void GetCsR()
	{
		Transform centerR = null;
		nCsR = nAsmax;
		for (int i = 0; i < nAsmax; i++)
		{
			centerR = transform.Find(CreateString03i("centerR", i));
			if (centerR != null)
			{
				// The radius is the distance from centerRnnn to centernnn.
				CsR[i] = (centerR.position - Cs[i].position).magnitude;
				continue;
			}
			nCsR = i;
			break;
		}
	}

	public void zeroint(int[] a1)
	{
		for (int i = 0; i < a1.Length; i++)
		{
			a1[i] = 0;
		}
	}

	/// <summary>
	/// Lists the indices still marked -1 and picks one with RandomRange truncated to an int;
	/// returns -1 when none are left. Asused is not changed here, so repeated calls can return the
	/// same exit.
	/// </summary>
	public int registerAs()
	{
		zeroint(exitslist);
		int count = 0;
		int index = 0;
		for (int i = 0; i < nAs; i++)
		{
			if (Asused[i] == -1)
			{
				exitslist[count] = i;
				count++;
			}
		}
		if (count == 0)
		{
			curAs = -1;
		}
		else
		{
			index = (int)RandomRange(0f, count);
			curAs = exitslist[index];
		}
		return curAs;
	}

	/// <summary>
	/// Component-wise minimum. Vector3 is a struct, so the argument is a copy and the result must
	/// be assigned back.
	/// </summary>
	public Vector3 addmin(Vector3 Csmin, Vector3 p)
	{
		if (p.x < Csmin.x)
		{
			Csmin.x = p.x;
		}
		if (p.y < Csmin.y)
		{
			Csmin.y = p.y;
		}
		if (p.z < Csmin.z)
		{
			Csmin.z = p.z;
		}
		return Csmin;
	}

	public Vector3 addmax(Vector3 Csmax, Vector3 p)
	{
		if (p.x > Csmax.x)
		{
			Csmax.x = p.x;
		}
		if (p.y > Csmax.y)
		{
			Csmax.y = p.y;
		}
		if (p.z > Csmax.z)
		{
			Csmax.z = p.z;
		}
		return Csmax;
	}

	public void calculateCsgab()
	{
		// Starting at ±maxfloat lets the first centre set both bounds.
		Csmin = new Vector3(maxfloat, maxfloat, maxfloat);
		Csmax = new Vector3(maxfloat * -1, maxfloat * -1, maxfloat * -1);
		for (int i = 0; i < nCs; i++)
		{
			Csmin = addmin(Csmin, Cs[i].position);
			Csmax = addmax(Csmax, Cs[i].position);
		}
	}

	/// <summary>
	/// Nearest centre to the given point; returns 0 when there are no centres.
	/// </summary>
	public int FindProperCsi(Vector3 Csflship)
	{
		float minDist = maxfloat;
		int best = 0;
		for (int i = 0; i < nCs; i++)
		{
			float dist = (Csflship - Cs[i].position).magnitude;
			if (dist < minDist)
			{
				best = i;
				minDist = dist;
			}
		}
		properCsi = best;
		return best;
	}

	/// <summary>
	/// Maps each centre into 0 to 1 across the bounding box on each axis. Example: x ranging from 2
	/// to 6 and a centre at 3 gives 0.25. Axes with an extent below Csmineps get 0.5, which avoids
	/// dividing by zero.
	/// </summary>
	public void calculateCsfl(Vector3[] Csfl, Vector3 Csmin, Vector3 Csmax)
	{
		int i = 0;
		if (Mathf.Abs(Csmax.x - Csmin.x) < Csmineps)
		{
			for (i = 0; i < nCs; i++)
			{
				Csfl[i].x = 0.5f;
			}
		}
		else
		{
			for (i = 0; i < nCs; i++)
			{
				Csfl[i].x = (Cs[i].position.x - Csmin.x) / (Csmax.x - Csmin.x);
			}
		}
		if (Mathf.Abs(Csmax.y - Csmin.y) < Csmineps)
		{
			for (i = 0; i < nCs; i++)
			{
				Csfl[i].y = 0.5f;
			}
		}
		else
		{
			for (i = 0; i < nCs; i++)
			{
				Csfl[i].y = (Cs[i].position.y - Csmin.y) / (Csmax.y - Csmin.y);
			}
		}
		if (Mathf.Abs(Csmax.z - Csmin.z) < Csmineps)
		{
			for (i = 0; i < nCs; i++)
			{
				Csfl[i].z = 0.5f;
			}
		}
		else
		{
			for (i = 0; i < nCs; i++)
			{
				Csfl[i].z = (Cs[i].position.z - Csmin.z) / (Csmax.z - Csmin.z);
			}
		}
	}
}
