/*
 * Warps the child meshes of a crossing model so it spans four supplied points. Start gathers mesh
 * children and named marker children, derives center, radius and bounding-box data from them, and
 * clones BUILDSAMPLE into two six-entry marker sets: hABCD0 for rest positions and ABCD for
 * targets. prilozhitcrossing writes the four targets and two derived midpoints, sets the rest
 * markers from the first two A/B pairs plus E and F, and moves each listed vertex to a
 * distance-weighted blend of the targets. Start must run first, because it allocates the arrays
 * the other methods index.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable] public class ep1292crossings : MonoBehaviour
{
    public Transform[] preABCD;
    /// <summary>
    /// Capacity of list; AnimateWave throws an IndexOutOfRangeException if the hierarchy holds more
    /// mesh children than this.
    /// </summary>
    public int listnprelim=20;
    public Transform BUILDSAMPLE;
    public Transform Etr ;
    public Transform Ftr ;
    /// <summary>
    /// Offset of the derived midpoints as a percentage of the pair's distance along the parent's
    /// local z; -20 lowers them by a fifth of that distance.
    /// </summary>
    public float crheight=-20;
    /// <summary>
    /// Exponent applied to the squared distance in meas, so with 2 the warp weights fall off with
    /// distance to the fourth power.
    /// </summary>
    public int nmeas=2;
    public int nABCD=6;
    public int npreABCD=4;
    public bool shutoffhydravlics=false;
    public float hperc= 15;
    public Transform[] hABCD0;

    public float lt;
    public float ltmin=10000;
    public float ltmax=-10000;

    public float crsplinek1=1;
    public float crsplinek2=1;

    public Transform[] spline;
    public int splinelen;
    public float spline1Dispreps = 0.00001f;
    public float tmpspline1Dlen;
    public float tmpspline1Dlen2;

    public Vector3[] ro;
    public float[] rom;

    public Transform[] ABCD;
    public Vector3[] ABCDv;

    public Transform crossing;

    public int favn=5;
    public float[] times;
    public float alphao=0.5f;
    public Transform[] list;
    public int listcount=0;

    public bool dorecalculatenormals=true;

    public Vector3[] thevertices;
    public int nthevertices=1000;
    public int[] theverticesn1;
    public int ntheverticesn1;

    /// <summary>
    /// Step length in seconds for the fade coroutine.
    /// </summary>
    public float sc3dt=1.0f/30;
    /// <summary>
    /// RandomRange mixes this with iteration, which grows on every call, so each result depends on
    /// how many calls came before.
    /// </summary>
    public int RandomSequenceID=0;
    public int iteration=0;

    public float Rkoef1=1;
    public float Rkoef2=1;

    public int maxexitslist=18;

    public float CrossLen= 0;//global timeline 
    public float CrossLenDy= 0;//local timeline (Dy)
    
    ///////////////////////////////////////////////////
    // serializable params
    public int thisnum=-1;
    public int parentnum=-1;
    public int swstate=0;

    /// <summary>
    /// Fills each slot with a clone of BUILDSAMPLE at its world pose, parented under crossing, so
    /// crossing and BUILDSAMPLE must be set first; BUILDSAMPLE's own parent is restored afterwards.
    /// </summary>
    public void prebuildhABCD0(Transform[] hABCD0) 
    {
            var buildparent=BUILDSAMPLE.parent;
            BUILDSAMPLE.parent=null;
            for (int i=0;i<hABCD0.Length;i++)
            {
                hABCD0[i]=(Transform)Instantiate(BUILDSAMPLE,BUILDSAMPLE.position,BUILDSAMPLE.rotation);
                hABCD0[i].parent=crossing;
            }
            BUILDSAMPLE.parent=buildparent;
    }

    /// <summary>
    /// Blends two guesses: val2 pushed forward along the incoming slope and val3 pulled back along
    /// the outgoing one, so t=0 gives val2 and t=1 gives val3. Example with 0, 1, 3, t=0.5,
    /// k1=k2=1: f1=1, f2=2, tmpval1=1.5, tmpval2=2, result 1.75.
    /// </summary>
    public float spline1Dispr2(float val1,float val2, float val3,float  t, float k1, float k2)
    {
        float f1=val2-val1;
        float f2=val3-val2;
        float tmpval1=val2+f1*t*k1;
        float tmpval2=val3-f2*(1-t)*k2;
        float tmpres=tmpval1*(1-t)+tmpval2*t;
        return tmpres;
    
    }	

    public int nAsmax=19;
    public float R=0;
    /// <summary>
    /// Raises a1 to the nmeas power by repeated multiplication; nmeas of zero or less returns 1,
    /// which makes every warp weight equal.
    /// </summary>
    public float meas(float a1)
    {
        float res=1f;
        for (int i=0;i<nmeas;i++) res*=a1;
        return res;
    }

    /// <summary>
    /// Uses marker as a scratch point to read A and B in the marker's parent frame, then places C
    /// at their midpoint raised along that frame's z by heightperc percent of the A-B distance.
    /// Example: A at (0,0,0), B at (10,0,0), heightperc -20 gives (5,0,-2). The marker is left at
    /// that point.
    /// </summary>
    public void situatethree(
    Transform marker,
    Transform A,
    Transform B,
    Transform C,
    float heightperc
    )
    {
        Vector3 tmpv=Vector3.zero;
        marker.position=A.position;
        Vector3 tmpv1=marker.localPosition;
        tmpv+=tmpv1;
        marker.position=B.position;
        Vector3 tmpv2=marker.localPosition;
        tmpv+=tmpv2;
        tmpv*=0.5f;
        Vector3 tmpv12=tmpv2-tmpv1;

        tmpv.z+=tmpv12.magnitude*0.01f*heightperc;

        marker.localPosition=tmpv;
        (C).position=marker.position;
    }

    public void copytrpos(
    Transform[] preABCD,
    Transform[] ABCD,
    int n
    ) 
    {
            for (int i=0;i<n;i++)ABCD[i].position=preABCD[i].position;
    }

    /// <summary>
    /// Sets exactly the first four entries; n is not read, and ABCD needs at least four elements.
    /// </summary>
    public void copytrposx4(
    Vector3 pA,
    Vector3 pB,
    Vector3 pC,
    Vector3 pD,
    Transform[] ABCD,
    int n
    )
    {
        int i;
        ABCD[0].position=pA;
        ABCD[1].position=pB;
        ABCD[2].position=pC;
        ABCD[3].position=pD;
    
    }

    /// <summary>
    /// ABCD[4] goes between entries 0 and 1, ABCD[5] between entries 2 and 3, both offset by
    /// crheight.
    /// </summary>
    public void situateEF(Transform marker,Transform[] ABCD)
    {
        situatethree(marker,(ABCD[0]),(ABCD[1]),(ABCD[4]),crheight);
        situatethree(marker,(ABCD[2]),(ABCD[3]),(ABCD[5]),crheight);
    }

    public void copytrtov(
    Transform[] ABCD,
    Vector3[] ABCDv,
    int i1,
    int i2
    )
    {
            for (int i=i1;i<i2;i++)ABCDv[i]=ABCD[i].position;
    }

    /// <summary>
    /// Copies tr's vertices into thevertices from index i1 and returns the index just past the last
    /// one; a mesh with no vertices returns i1 unchanged.
    /// </summary>
    public int prehydravlics1(Transform tr, int i1)
    {
        int i=0;
        try
        {
        Mesh mesh = ((MeshFilter)tr.GetComponent(typeof(MeshFilter))).mesh;
        var vertices = mesh.vertices;

        int tmpn=i1;
        for (i = 0; i < vertices.Length; i++)
        {
            tmpn=i+i1+1;
            thevertices[i+i1]=vertices[i];
        }
        return tmpn;
        }
        catch (Exception e)
        {
            print("errr somehow"+i+" "+i1);
            return i1;
        }
    }

    /// <summary>
    /// Reparenting the markers to tr keeps their world positions but makes localPosition use tr's
    /// frame, the same space as the mesh vertices. Each vertex is replaced by a weighted average of
    /// the target markers, where marker j's weight is the product of every other marker's rom,
    /// proportional to 1/rom[j]. It reads the mesh's current vertices, so each call starts from
    /// what the previous call wrote.
    /// </summary>
    public void crhydravlics(Transform tr)
    {
        int nABCDm1=nABCD-1;
        for (int i=0;i<nABCD;i++)
        {
            ABCD[i].parent=tr;
            hABCD0[i].parent=tr;
        }

        Mesh mesh = ((MeshFilter)tr.GetComponent(typeof(MeshFilter))).mesh;
        Vector3[] vertices = mesh.vertices;

        int j=0;
        int j1=0;
        int leng=vertices.Length;

        for (int i = 0; i < leng; i++)
        {
            Vector3 tmppo=vertices[i];
            for (int j2=0;j2<nABCD;j2++)
            {
                ro[j2]=tmppo-hABCD0[j2].localPosition;
                rom[j2]=meas(ro[j2].x*ro[j2].x+ro[j2].y*ro[j2].y+ro[j2].z*ro[j2].z);
            }
            
			Vector3 whsum=Vector3.zero;

			float wdiv=0;

            // Example with two markers at distances 1 and 2 and nmeas 2: rom is 1 and 16, weights
            // 16 and 1, so the vertex lands at (16*P1+P2)/17. A vertex exactly on one rest marker
            // zeroes every other weight and goes straight to that marker's target.
            for (int j2=0;j2<nABCD;j2++)
            {
                float num=1;
                float num1=1;
                for (int j3=0;j3<nABCD;j3++)
                if (j3!=j2)
                {
                    num*=rom[j3];
                    num1*=rom[j3];
                }

                whsum+=(ABCD[j2].localPosition)*num;
                wdiv+=num1;
            }

			vertices[i]=whsum/wdiv;

        }

        // The array from mesh.vertices is a copy, so the warp reaches the mesh only through this
        // assignment.
        mesh.vertices=vertices;

		// Without this step, lighting and culling keep using the pre-warp normals and bounds.
		if (dorecalculatenormals)
        {
		mesh.RecalculateBounds();
		mesh.RecalculateNormals();
        }

    }

    public Vector3 spline3dispr2(Vector3 val1,Vector3 val2,Vector3  val3,float  t, float k1, float k2)
    {
        Vector3 tmpres=Vector3.zero;
        tmpres.x=spline1Dispr2(val1.x,val2.x,val3.x,t,k1,k2);
        tmpres.y=spline1Dispr2(val1.y,val2.y,val3.y,t,k1,k2);
        tmpres.z=spline1Dispr2(val1.z,val2.z,val3.z,t,k1,k2);

        return tmpres;
    }

    public void crhydravlicslist(Transform[] list,int listcount)
    {
        for (int i=0;i<listcount;i++)crhydravlics(list[i]);
    }

    /// <summary>
    /// Depth-first walk adding each child that has a MeshFilter to list and descending into it; a
    /// child without one is skipped with its whole subtree, and the root itself is never added.
    /// </summary>
    public void AnimateWave(Transform transf1) 
    {
        int chch=transf1.childCount;
        for (int i=0;i<chch;i++)
        {
            Transform tmptf=null;
            tmptf=transf1.GetChild(i);
            MeshFilter mf1=(MeshFilter)(tmptf.GetComponent(typeof(MeshFilter)));
            if (mf1!=null)
            {
                list[listcount]=tmptf;
                listcount+=1;
                AnimateWave(tmptf);
            }
        }
    }

    /// <summary>
    /// Runs n steps of sc3dt seconds with n at least 2, so alpha is exactly 1 on the first step and
    /// exactly 0 on the last. Example: time1 of 0 gives n=2, alpha 1 then 0.
    /// </summary>
    public IEnumerator disappearontime(float time1)
    {
        int n=(int)Mathf.Max(2,time1/sc3dt);
        print("in");

        for (int i=0;i<n;i++)
        {
            float tmp=i*1.0f/(n-1);
            setlisttoalpha(1-tmp);
            yield return new WaitForSeconds(sc3dt);
        }
    }
    
    public void setlisttoalpha(float alpha)
    {
        for (int i=0;i<listcount;i++)
        {
            // RGB are set to alpha too, so meshes darken while they fade; entries without a
            // renderer are skipped.
            Color col=new Color(alpha,alpha,alpha);
            col.a=alpha;
            if (list[i].renderer)	list[i].renderer.material.SetColor("_Color",col);
        }
    }

    /// <summary>
    /// 0.5*(1+cos(...)) lies in 0..1, so the result stays between a1 and b1 less 0.00001. Example
    /// with ID 0 on the first call: iteration 1, cos(1)≈0.540, factor ≈0.770, so 0..3 gives ≈2.31.
    /// Shrinking b1 keeps an int cast of the result below b1.
    /// </summary>
    public float RandomRange(float a1,float b1)
    {
        b1-=0.00001f;
        int n=RandomSequenceID;//doubleise
        iteration++;
        return a1+(b1-a1)*0.5f*(1+Mathf.Cos((n+iteration)*iteration));
    }

    //returns if the point R is inside spheree with R
    public bool IsPwithRinsidesphere(Vector3 p,float R,Vector3 SO,float SR)
    {
        float f1=p.x-SO.x;
        float f2=p.y-SO.y;
        float f3=p.z-SO.z;
        // Comparing squares avoids a square root; the test is strict, so a point exactly at
        // distance R*Rkoef2+SR*Rkoef1 counts as outside.
        return f1*f1+f2*f2+f3*f3<(R*Rkoef2+SR*Rkoef1)*(R*Rkoef2+SR*Rkoef1);
    }

    /// <summary>
    /// With several centers, or exactly one centerR, it tests spheres with CsR radii over the first
    /// min(nCs, nCsR) centers and stops at the first hit; several centers with no centerR markers
    /// give false. With one center and nCsR other than 1, R serves as both radii. No centers gives
    /// false.
    /// </summary>
    public bool IsPwithRinside(Vector3 p,float R) 
    {
        bool res=false;
        if (nCs>1||nCsR==1)
        {
            for (int i=0;i<nCs&&i<nCsR&&!res;i++)if (!res)res=IsPwithRinsidesphere(p,R,Cs[i].position,CsR[i]);
            return res;
        }
        else
        if (nCs==1)
        {
            for (int i=0;i<nCs&&!res;i++)if (!res)res=IsPwithRinsidesphere(p,R,Cs[i].position,R);
            return res;
        }
        return res;
    }


    //computes the vector multipliation (y-2) (B-A)x(C-A)=(y-2)((By-Ay)(Cz-Az)-(Bz-Az)(Cy-Ay), -(Bx-Ax)(Cz-Az)+(Bz-Az)(Cx-Ax), (Bx-Ax)(Cy-Ay)-(By-Ay)(Cx-Ax))
    public Vector3 vecmul(Vector3 A,Vector3 B,Vector3 C)
    {
        var f1=B-A;
        var f2=C-A;
        Vector3 res=new Vector3(f1.y*f2.z-f1.z*f2.y,(f1.x*f2.z-f1.z*f2.x)*-1f,f1.x*f2.y-f1.y*f2.x);
        return res;
    }

    public Vector3 vecmul2;

    public Transform[] As;
    public Transform[] Bs;
    public Transform[] GAs;
    public Transform[] GBs;
    //Ccenter is not a transform but xyz position
    public Transform[] Cs;
    public Vector3 Ccenter;
    public int nAs=0;
    public int nGAs=0;
    public int nCs=0;
    public int nCsR=0;

    /// <summary>
    /// Mean of the center marker positions, also stored in Ccenter; with nCs zero every component
    /// is 0/0, which is NaN.
    /// </summary>
    public Vector3 calculateCcenter()
    {
        Vector3 here=Vector3.zero;
        for (int i=0;i<nCs;i++)
        {
            here+=Cs[i].position;
        }
        here/=nCs;
        Ccenter=here;
        return here;
    }

    /// <summary>
    /// Largest distance from p to the first nA transforms, or 0 when nA is not positive.
    /// </summary>
    public float RadiusptoTrArr(Vector3 p, Transform[] A,int nA)
    {

        float maxr=maxfloat*-1;
        if (nA<=0) return 0;
        for (int i=0;i<nA;i++)
        {
            float tmpdist=(p-A[i].position).magnitude;
            if (tmpdist>maxr)maxr=tmpdist;
        }
        return maxr;
    }

    public int curAs=-1;
    /// <summary>
    /// Uses nAs for both arrays because GetAsBs fills them in matched pairs; Ccenter must be
    /// computed first.
    /// </summary>
    public float GetR()
    {
        float Cr=RadiusptoTrArr(Ccenter,As,nAs);
        float Cr2=RadiusptoTrArr(Ccenter,Bs,nAs);
        if (Cr>Cr2) return Cr; else return Cr2;
    }

    //returns eg A001, A010, A013
    public string CreateString03i(string beg,int i)
    {
        string tmpdraw=null;
        if (i<10)
        {
            tmpdraw=beg+"00"+i;
        }
        else
        if (i<100)
        {
            tmpdraw=beg+"0"+i/10+i%10;
        }
        else
        if (i<1000)
        {
            tmpdraw=beg+i/100+i/10%10+i%10;
        }

        return tmpdraw;
    }

    public int maxregattempts_=20;

    /// <summary>
    /// Index i counts only if both children Ai and Bi exist; Transform.Find with a plain name
    /// searches direct children only.
    /// </summary>
    public void GetAsBs()
    {
        Transform tmpA=null;
        Transform tmpB=null;
        nAs=nAsmax;
        for (int i=0;i<nAsmax;i++)
        {
            tmpA=transform.Find(CreateString03i("A",i));
            tmpB=transform.Find(CreateString03i("B",i));
            if (tmpA!=null&&tmpB!=null)
            {
                As[i]=tmpA;
                Bs[i]=tmpB;
            }
            else 
            {
                // Counting stops at the first missing index, so markers after a gap are ignored.
                nAs=i;
                break;//ifnotfound
            }
        }
    }

    /// <summary>
    /// Each field is null when its child is absent, and buildhlist then throws.
    /// </summary>
    public void GetEF()
    {
        Transform tmpE=null;
        Transform tmpF=null;
            Etr=transform.Find("E");
            Ftr=transform.Find("F");
    }

    public void GetBUILDSAMPLE()
    {
        Transform tmpE=null;
        Transform tmpF=null;
            BUILDSAMPLE=transform.Find("BUILDSAMPLE");
    }

    public void GetGAsGBs()
    {
        Transform tmpA=null;
        Transform tmpB=null;
        //gab*
        nGAs=nAsmax;
        for (int i=0;i<nAsmax;i++)
        {
            tmpA=transform.Find(CreateString03i("gabA",i));
            tmpB=transform.Find(CreateString03i("gabB",i));
            if (tmpA!=null&&tmpB!=null)
            {
                GAs[i]=tmpA;
                GBs[i]=tmpB;
            }
            else 
            {
                nGAs=i;
                break;//if not found
            }
        }
    }

    public void GetCs()
    {
        Transform tmpA=null;
        Transform tmpB=null;
        nCs=nAsmax;
        for (int i=0;i<nAsmax;i++)
        {
            tmpA=transform.Find(CreateString03i("center",i));
            if (tmpA!=null)
            {
                Cs[i]=tmpA;
            }
            else 
            {
                nCs=i;
                break;//ifnotfound
            }
        }
    }

    /// <summary>
    /// Radius i is the distance from centerR i to center i, so each centerR index needs a center at
    /// the same index, and GetCs must run first.
    /// </summary>
    public void GetCsR()
    {
        Transform tmpA=null;
        Transform tmpB=null;
        nCsR=nAsmax;
        for (int i=0;i<nAsmax;i++)
        {
            tmpA=transform.Find(CreateString03i("centerR",i));
            if (tmpA!=null)
            {
                CsR[i]=(tmpA.position-Cs[i].position).magnitude;
            }
            else 
            {
                nCsR=i;
                break;//ifnotfound
            }
        }
    }
	
    public void zeroint(int[] a1)
    {
        for (int i=0;i<a1.Length;i++)a1[i]=0;
    }

    public int[] exitslist;
    public int[] Asused;
    public int properCsi;
    /// <summary>
    /// Collects the indices of A markers whose Asused entry is -1 and picks one through
    /// RandomRange, whose cast result stays below n. Returns -1 when none is free. The pick is not
    /// marked as used here. The number of free markers must not exceed maxexitslist.
    /// </summary>
    public int registerAs()
    {
        zeroint(exitslist);
        int nold=0;
        int n=0;
        for (int i=0;i<nAs;i++)if (Asused[i]==-1)
        {
            exitslist[n]=i;
            n++;
        }
        
        if (n==0)
        {
            curAs=-1;
            return curAs;
        }

        int m=(int)RandomRange(0,n);
        curAs=exitslist[m];

        return curAs;
    }

    public Vector3 Csmin;
    public Vector3 Csmax;
    public float[] CsR;
    public float Csmineps = 0.00001f;
    public Vector3[] Csfl;
    public float[] Csshipfl;
    public Vector3 addmin(Vector3 Csmin,Vector3 p)
    {
        if (p.x<Csmin.x)Csmin.x=p.x;
        if (p.y<Csmin.y)Csmin.y=p.y;
        if (p.z<Csmin.z)Csmin.z=p.z;
        return Csmin;
    }

    public Vector3 addmax(Vector3 Csmax,Vector3 p)
    {
        if (p.x>Csmax.x)Csmax.x=p.x;
        if (p.y>Csmax.y)Csmax.y=p.y;
        if (p.z>Csmax.z)Csmax.z=p.z;
        return Csmax;
    }

    /// <summary>
    /// Axis-aligned box around the centers; with no centers, Csmin stays at +maxfloat and Csmax at
    /// -maxfloat on every axis.
    /// </summary>
    public void calculateCsgab()
    {
        Csmin= new Vector3(maxfloat,maxfloat,maxfloat);
        Csmax= new Vector3(maxfloat*-1,maxfloat*-1,maxfloat*-1);

        for (int i=0;i<nCs;i++)
        {
            Csmin=addmin(Csmin,Cs[i].position);
            Csmax=addmax(Csmax,Cs[i].position);
        }

    }

    /// <summary>
    /// Ties keep the lower index; with no centers, or none nearer than maxfloat, it returns 0.
    /// </summary>
    public int FindProperCsi(Vector3 Csflship)
    //find the min distance from the ship and the Csflship
    {
        float mindist=maxfloat;
        int curi=0;
        for (int i=0;i<nCs;i++)
        {
            float tmpdist=(Csflship-Cs[i].position).magnitude;
            if (tmpdist<mindist)
            {
                curi=i;
                mindist=tmpdist;
            }
        }

        properCsi=curi;

        return curi;
    }

    /// <summary>
    /// Maps each center to 0..1 on each axis of the box; an axis thinner than Csmineps maps to 0.5.
    /// Example: x bounds 2 and 6 with a center at 3 give 0.25.
    /// </summary>
    public void calculateCsfl(Vector3[] Csfl,Vector3 Csmin,Vector3 Csmax)
    {
        int i;
        if (Mathf.Abs(Csmax.x-Csmin.x)<Csmineps)
        for (i=0;i<nCs;i++)Csfl[i].x=0.5f;
        else
        for (i=0;i<nCs;i++)Csfl[i].x=(Cs[i].position.x-Csmin.x)/(Csmax.x-Csmin.x);

        if (Mathf.Abs(Csmax.y-Csmin.y)<Csmineps)
        for (i=0;i<nCs;i++)Csfl[i].y=0.5f;
        else
        for (i=0;i<nCs;i++)Csfl[i].y=(Cs[i].position.y-Csmin.y)/(Csmax.y-Csmin.y);

        if (Mathf.Abs(Csmax.z-Csmin.z)<Csmineps)
        for (i=0;i<nCs;i++)Csfl[i].z=0.5f;
        else
        for (i=0;i<nCs;i++)Csfl[i].z=(Cs[i].position.z-Csmin.z)/(Csmax.z-Csmin.z);

    }

    /// <summary>
    /// Places spline point i on segment tmpi of a closed loop through the markers, with n =
    /// splinelen/nABCD points per segment and local t = (i-n*tmpi)/n. Neighbours wrap, so segment 0
    /// uses the last marker as predecessor. Example: splinelen 12, nABCD 6, i=5 gives tmpi 2, n 2,
    /// t 0.5, using markers 1, 2 and 3. It writes the spline field, not spine, and needs splinelen
    /// of at least nABCD so n is not zero.
    /// </summary>
    public void populatespline(Transform[] ABCD,int nABCD,Transform[] spine,int splinelen)
    {
        int tmpi;
        int tmpim1;
        int tmpip1;
        float tmpf;
        int n;
        //time to note that splinelen is never equals nABCD, it is considerale larger 
        for (int i=0;i<splinelen;i++)
        {
            tmpi=i*nABCD/splinelen;//periodically this gives eg 0,0,0,0,,1,1,1,1,2,2,...nABCD-1
        
            n=splinelen/nABCD;
            int tmpbefore=i*nABCD-splinelen*tmpi;
            lt=tmpf=(i-n*tmpi)*1f/n;
            if (lt<ltmin)ltmin=lt;
            if (lt>ltmax)ltmax=lt;
            tmpim1=(tmpi-1);if (tmpim1<0)tmpim1=nABCD-1;
            tmpip1=(tmpi+1);if (tmpip1>=nABCD)tmpip1=0;

            spline[i].position=spline3dispr2(ABCD[tmpim1].position,ABCD[tmpi].position,ABCD[tmpip1].position,lt,crsplinek1,crsplinek2);
        
        }
    }

    /// <summary>
    /// to3 must be at least as long as from3; each clone copies the source's pose, parent and local
    /// scale.
    /// </summary>
    public void copytrarray(Transform[] from3,Transform[] to3)
    {
        for (int i=0;i<from3.Length;i++)
        {
            to3[i]=(Transform)Instantiate(from3[i],from3[i].position,from3[i].rotation);
            to3[i].parent=from3[i].parent;
            to3[i].localScale=from3[i].localScale;
        }
    }

    /// <summary>
    /// Needs nAs of at least 2 and both E and F found.
    /// </summary>
    public void buildhlist()
    {
        hABCD0[0].position=As[0].position;
        hABCD0[1].position=Bs[0].position;
        hABCD0[2].position=As[1].position;
        hABCD0[3].position=Bs[1].position;
        hABCD0[4].position=Etr.position;
        hABCD0[5].position=Ftr.position;
    }

    /// <summary>
    /// crossing is moved to ABCD[0]'s position before the four new points are written, so it takes
    /// the previous first target. BUILDSAMPLE is parented to crossing only while the midpoints are
    /// placed, so the raise follows crossing's local z. The warp runs last, once buildhlist has set
    /// the rest markers.
    /// </summary>
    public void prilozhitcrossing(Vector3 pA,Vector3 pB,Vector3 pC,Vector3 pD)
    {
        crossing.position=ABCD[0].position;

        copytrposx4(pA,pB,pC,pD,ABCD,npreABCD);

        Transform prnt=null;
        prnt=BUILDSAMPLE.parent;
        BUILDSAMPLE.parent=crossing;

        situateEF(BUILDSAMPLE,ABCD);
        situateEF(BUILDSAMPLE,hABCD0);

        BUILDSAMPLE.parent=prnt;

        buildhlist();

        crhydravlicslist(list,listcount);
    }

    /// <summary>
    /// Skipped entirely when shutoffhydravlics is set. The order matters: list before AnimateWave,
    /// GetCs before GetCsR and before the arrays sized by nCs, Ccenter before GetR, and crossing
    /// and BUILDSAMPLE before the marker clones. spline must already hold a transform in slot 0,
    /// which is cloned into every other slot.
    /// </summary>
    public void Start()
    {
        list=new Transform[listnprelim];
    
        if (!shutoffhydravlics){
        for (int i=1;i<spline.Length;i++)spline[i]=(Transform)Instantiate(spline[0],spline[0].position,spline[0].rotation);
        splinelen=spline.Length;
        ro=new Vector3[nABCD];
        rom=new float[nABCD];
        listcount=0;
        AnimateWave(transform);

        exitslist=new int[maxexitslist];

        As=new Transform[nAsmax];
        Bs=new Transform[nAsmax];
        GAs=new Transform[nAsmax];
        GBs=new Transform[nAsmax];
        Cs=new Transform[nAsmax];
        CsR=new float[nAsmax];

        GetAsBs();
        GetEF();
        GetBUILDSAMPLE();
        GetGAsGBs();
        GetCs();
        GetCsR();
        
        Csshipfl=new float[nCs];
        Csfl=new Vector3[nCs];

        Ccenter=calculateCcenter();
        R=GetR();

        Asused=new int[nAs];
        for (int i=0;i<nAs;i++){Asused[i]=-1;}

        calculateCsgab();
        calculateCsfl(Csfl,Csmin,Csmax);

        crossing=transform;

        thevertices=new Vector3[nthevertices];
        theverticesn1=new int[listcount+1];//let the last be zero
        theverticesn1[0]=0;
        // Running vertex offsets: entry i is where mesh i-1's vertices end. The loop stops
        // at listcount-1, so the last listed mesh is never copied. All vertices must fit in
        // nthevertices or the write throws, and the catch then keeps the offset it was given.
        for (int i=1;i<listcount;i++)theverticesn1[i]=prehydravlics1(list[i-1],theverticesn1[i-1]);

        hABCD0=new Transform[nABCD];
        ABCD=new Transform[nABCD];

        prebuildhABCD0(hABCD0);
        prebuildhABCD0(ABCD);

        }
    }

    /// <summary>
    /// Start value for the min and max searches, so distances or coordinates larger than 100000 in
    /// size fall outside it.
    /// </summary>
    public int maxfloat = 100000;
    public int idnum=-1; 
    public Vector3 phipsiteta=new Vector3(-100000,-100000,-100000);
    public void Main()
    {	
    }
}
