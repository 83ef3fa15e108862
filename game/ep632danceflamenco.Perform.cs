/*
 * Animates a dance on a rigged character. preparedancesequence fills a list of pose codes, and
 * perform5 walks that list three keys at a time. Each key is decoded through workdancecode, and
 * testframe5 and testframe5back are called around each frame's wait. adjustylocally can run
 * alongside, moving lowerbody2 so the lowest extremity stays at a floor level sampled once at
 * start.
 */
using UnityEngine;
using System.Collections;


public partial class ep632danceflamenco : MonoBehaviour {


/// <summary>
/// dancesequenceskipped holds inclusive start/end index pairs, so {3,5} skips indices 3, 4 and 5;
/// an odd trailing entry is ignored by Length/2.
/// </summary>
public bool isnumberindancesequenceskipped(int n)
{  int i;
	for (i=0; i<dancesequenceskipped.Length/2; i++)
		if ( n>=dancesequenceskipped[2*i] && n<= dancesequenceskipped[2*i+1]) 
			return true;
		return false;
}

/// <summary>
/// A code above 40000 is a mirrored pose, so 40007 passes 7 to symmetry for the trunk parts and to
/// switchsymmetry for each left/right hand and foot pair. A non-negative code is passed straight to
/// straightcopy. A negative code returns the sentinel -10000, which spline1D reads as having no
/// previous key.
/// </summary>
public int workdancecode(int tap
 ,int tap2)  // new call of tap
{

 if (tap > 40000)
 {
   tap = tap - 40000;
   symmetry(upperbodya,tap,tap2);
   symmetry(lowerbodya,tap,tap2);
   symmetry(heada,tap,tap2);
   symmetry(necka,tap,tap2);

   switchsymmetry(hand0la,hand0ra,tap,tap2);
   switchsymmetry(hand1la,hand1ra,tap,tap2);
   switchsymmetry(hand2la,hand2ra,tap,tap2);
   switchsymmetry(foot0la,foot0ra,tap,tap2);
   switchsymmetry(foot1la,foot1ra,tap,tap2);
   switchsymmetry(foot2la,foot2ra,tap,tap2);
 }

   else if (tap >=0)
   {
   	straightcopy(upperbodya,tap,tap2);
   	straightcopy(lowerbodya,tap,tap2);
   	straightcopy(heada,tap,tap2);
   	straightcopy(necka,tap,tap2);
   	straightcopy(hand0la,tap,tap2);
   	straightcopy(hand0ra,tap,tap2);
   	straightcopy(hand1la,tap,tap2);
   	straightcopy(hand1ra,tap,tap2);
   	straightcopy(hand2la,tap,tap2);
   	straightcopy(hand2ra,tap,tap2);
   	straightcopy(foot0la,tap,tap2);
   	straightcopy(foot0ra,tap,tap2);
   	straightcopy(foot1la,tap,tap2);
   	straightcopy(foot1ra,tap,tap2);
   	straightcopy(foot2la,tap,tap2);
   	straightcopy(foot2ra,tap,tap2);
   }
   else tap2 = -10000;
 
return tap2;
}





public IEnumerator perform5( float k1,float k2 ,bool sharpstart) {
 

 int i = 0;
 // These start one step back so the loop's first shift gives startdancesequence-1,
 // startdancesequence and i; with startdancesequence 0, previoustap is -1 and key1x becomes the
 // -10000 sentinel. Skipped indices never enter the window.
 int previoustap = startdancesequence-2;
  int previoustap2 = startdancesequence-1;
  int previoustap3 = startdancesequence;
 int key1x = 0;
 int key1y = 0;
 int nexttap4 = -10000;

 
 int index;
 int i1 ;
 int i2 ;
 int i3 ;
	int spd ;
	 //# of frames between two keyframe
 for (i=startdancesequence+1; i<dancesequence.Length; i=i+1) {


  if (isnumberindancesequenceskipped(i))
  ; else
  {


   previoustap = previoustap2 ;
    previoustap2 = previoustap3 ;
 previoustap3 = i;




   // The count is kept at least 2 so spd-1 is never zero; basetime 0.5 and sc3dt 0.1 give 5 frames
   // with t1 = 0, 0.25, 0.5, 0.75, 1.
   spd = (int)Mathf.Max(2,basetime/sc3dt) ;

 for (index = 0; index<spd; index=index+1) // frames between two keyframes
 {
 float t1;
 t1 = index*1f/(spd-1);

if (previoustap<0) key1x = -10000;else key1x = dancesequence[previoustap];
     key1y = dancesequence[previoustap2];
 nexttap4 = dancesequence[previoustap3] ;
 i1 = key1x;
 i2 = key1y;
 i3 = nexttap4;


 // Each of the three keys is decoded again on every frame, into its own slot index:
 // lowerbodya.Length-3, -2 and -1.
 key1x = workdancecode(key1x,lowerbodya.Length-3);
key1y = workdancecode(key1y,lowerbodya.Length-2);
nexttap4 = workdancecode(nexttap4,lowerbodya.Length-1);

  testframe5(key1x,key1y,nexttap4,t1,k1,k2,sharpstart);  // at each frame here
  yield return new WaitForSeconds(sc3dt);
  testframe5back(key1x,key1y,nexttap4,t1,k1,k2,sharpstart);  // at each frame here
  }
 



  }
  }

 
 
}
 
/// <summary>
/// Moves from val2 at t=0 to val3 at t=1 by blending two lines. One leaves val2 along the direction
/// of val2-val1, scaled by k1; with no previous key, or one equal to val2, that direction is
/// val3-val2 if sharpstart, else zero. The other line arrives at val3 along val3-val2, scaled by
/// k2.
/// </summary>
public float spline1D(float val1, float val2, float val3, float t,   float k1 ,float k2 ,bool sharpstart)
{
 float spl23;  //transition
float a2,a2p;  // first time derivative of the position from val1 to val3
float spl2x;  // key position fo degrees of freedom
 float r;  // result 
 if (Mathf.Abs(val3-val2) < spline1Deps) return val2;


 if (val1 < -5000 || Mathf.Abs(val2-val1)<spline1Deps)  // towards 0
 { if (sharpstart) a2 = val3 - val2;
	 else a2 =0; }
 else a2  = val2 - val1;
  spl2x = Mathf.Abs(a2)

 ;  if (spl2x > spline1Deps)
  a2/= spl2x  ;



 a2p  = val3 - val2;

 spl2x = Mathf.Abs(a2p);
 a2p /= spl2x;







 // With val1=0, val2=1, val3=3, k1=k2=0.5 and t=0.5: spl23=1.5, spl2x=2.5, r=0.75+1.25=2.
 spl23 = val2 + a2*t*spl2x*k1;
 spl2x = val3 - a2p*(1-t)*spl2x*k2;
 r =spl23*(1-t) + spl2x*t;
 return r;
 }  
 
 
 
                  


 



public void preparedancesequence()
{
// The writes below reach index 32, so dancesequencesize1 must be at least 33.
dancesequence = new int[1*dancesequencesize1];
dancesequence[0] = 0  ;
			dancesequence[1] = 1 ;
			dancesequence[2] = 2 ;
			dancesequence[3] = 3 ;
			dancesequence[4] = 4 ;
			dancesequence[5] = 3 ;
			dancesequence[6] = 4 ;
			dancesequence[7] = 3 ;
			dancesequence[8] = 4 ;
			dancesequence[9] = 5 ;
			dancesequence[10] = 6 ;
			dancesequence[11] = 7 ;
			 dancesequence[12] = 40007;
			 dancesequence[13] = 7 ;
			 dancesequence[14] = 40007;
			 dancesequence[15] = 8 ;
			 dancesequence[16] = 40008;
			 dancesequence[17] = 9 ;
			 dancesequence[18] = 40009 ;
			 dancesequence[19] = 6 ;
			 dancesequence[20] = 8 ;
			 dancesequence[21] = 6 ;
			 dancesequence[22] = 10 ;
			 dancesequence[23] = 10 ;
			  dancesequence[24] = 10 ;
			  dancesequence[25] = 10 ;
			  dancesequence[26] = 10 ;
			  dancesequence[27] = 10 ;
			  dancesequence[28] = 10 ;
			  dancesequence[29] = 10 ;
			  dancesequence[30] = 10 ;
			  dancesequence[31] = 10 ;
			  dancesequence[32] = 0 ;


}



/// <summary>
/// Every sc3dt this finds the lowest extremity's world y and shifts lowerbody2 by floorlevel minus
/// that y. With a floor of 0 and a lowest foot at -0.2, the body rises by 0.2.
/// </summary>
public IEnumerator adjustyglobally() {
 int i;
 float currenty;
 float y1;
 Vector3 a;
 floorlevel = extremities[3].position.y ;
 while (true)
 {
 currenty = 100000000;
 for (i=0;i<extremities.Length;i=i+1)
 	if (extremities[i].position.y < currenty)
 	  currenty = extremities[i].position.y;

 y1 = lowerbody2.position.y + (floorlevel - currenty);
	a = lowerbody2.position;
		a.y = y1;
	lowerbody2.position = a;
	yield return new WaitForSeconds(sc3dt);

 }
}

/// <summary>
/// Works like adjustyglobally but in somemarker's parent space, with local z as the up axis;
/// somemarker is moved onto each extremity so its local z can be read.
/// </summary>
public IEnumerator adjustylocally() {
 int i;
 float  currenty;
float y1;
Vector3 a;
somemarker.position = extremities[3].position 
;

  floorlevel = somemarker.localPosition.z ;


while (true)
 { currenty =100000000;
 for (i=0;i<extremities.Length;i=i+1)
 {
  somemarker.position = extremities[i].position ;

if (somemarker.localPosition.z < currenty)
  currenty = somemarker.localPosition.z;
 }



y1 = lowerbody2.localPosition.z  + (floorlevel - currenty) ;
	a = lowerbody2.localPosition;
		a.z = y1;
	lowerbody2.localPosition = a;
	
yield return new WaitForSeconds(sc3dt);
	}

 }

public 	void Start()
{ totaly = Mathf.Abs(extremities[0].position.y-extremities[4].position.y);

  if (doperform)
 {prepare();
  preparedancesequence();}
  if (doprintall)   printall();  // for debug purposes
 
if (!doperform && !doperformtest)testframe();  // only one frame

// perform5 starts when either flag is set, but prepare and preparedancesequence run only when
// doperform is set.
if (doperform || doperformtest) StartCoroutine(perform5(splinek1,splinek2,sharpstart));
  if (doprintall)   printall();  // for debug purposes
    if (doprintdancesequence)   printdancesequence();

    if (doadjusty)
   StartCoroutine(adjustylocally());


  

   
}



public void Main (){}
}
