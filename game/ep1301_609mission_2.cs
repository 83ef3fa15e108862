/*
 * Scales a menu to the screen's aspect, lays card transforms out on a grid, spins a selected card,
 * and changes scene when the left button is held over a marked area. Update stores the mouse
 * position each frame, a coroutine turns it into nextsignon, and Update acts on that flag.
 * getslcards must fill cardssl before pincards can place the cards.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ep1301_609mission_2 : MonoBehaviour {
	
	public bool turnup = true;
	public bool goestoNEXT2 = true;
	public int NEXTLEVELNUMBER = 0;
	public bool nextsignon = false;
	public Vector3[] nextsign;
	
	public float MouseRadius = 30;
	public Transform[] pointAB;
	public Transform pointC;
	public Transform pointD;
	public float cardsslz = -4;
	public int i;
	public float iniwidth = 1368;
	public float iniheight = 768;
	public Transform menu;
	public float sc3dt = 1.0f/30.0f;
	public Transform cards;
	public Transform[] cardssl;
	public Vector3[] cardsmxy;
	public int cardscols = 4;
	public int cardsrows = 3;
	public int cardscolsx2;
	public int cardsrowsx2;
	public float prescale = 0.1f;
	public float plusdz = 1;
	public int turncardno = 0;
	public float[] times;
	public float times0 = 1;
	public Quaternion strtrot;
	public string looks;
	public int lookn;
	public Vector3 mousepos;
	public Vector3 mousepos2;

	/// <summary>
	/// Spins card turncardno one full turn in Mathf.Max(2, times0/sc3dt) steps, one step every
	/// sc3dt, then restores strtrot; the defaults give about 30 steps of 12 degrees each.
	/// </summary>
	public IEnumerator turncard() {
		yield return new WaitForSeconds(sc3dt);
		if(turnup) {
			for(i=0;i<Mathf.Max(2, times0/sc3dt);++i) {
				cardssl[turncardno].RotateAround(cardssl[turncardno].position, Vector3.up, 360.0f/Mathf.Max(2, times0/sc3dt)); 
				yield return new WaitForSeconds(sc3dt);
			}
		} else {
			for(i=0;i<Mathf.Max(2, times0/sc3dt);++i) {
				cardssl[turncardno].Rotate(360.0f/Mathf.Max(2, times0/sc3dt),0,0, Space.Self); 
				yield return new WaitForSeconds(sc3dt);
			}
		}
		cardssl[turncardno].rotation=strtrot;
		yield return new WaitForSeconds(sc3dt);
	}
	
	/// <summary>
	/// Sets the menu's x scale to the current aspect divided by the reference aspect, so 1024x768
	/// gives 1.333/1.781, about 0.75.
	/// </summary>
	public IEnumerator widthheightservice() {
		float widthpereheight=iniwidth/iniheight;
		float pere=Screen.width*1.0f/Screen.height;
		float geli=pere/widthpereheight;
		Vector3 maxscale = menu.localScale;
		maxscale.x=geli;
		menu.localScale=maxscale;
		yield return new WaitForSeconds(sc3dt);
	}
	
	public void getslcards() {
		int slsc=cardscols*cardsrows;
		cardssl=new Transform[slsc];
		lookn = slsc;
		string slcon=null;
		for(int k=1;k<=slsc;++k) {
			// Pads k to two digits, so k=3 gives scrsh003 and k=12 gives scrsh012; if a child of
			// that name is missing, the scale line throws.
			slcon="scrsh0";
			if(k<10) 
				slcon+="0";
			slcon+=k;
			looks=slcon;
			cardssl[k-1]=cards.Find(slcon);
			cardssl[k-1].localScale*=prescale;
		}
	}
	
	public void pincards() {
		float point0x = pointAB[0].position.x;
		float point0y = pointAB[0].position.y;
		float point1x = pointAB[1].position.x;
		float point1y = pointAB[1].position.y;
		float pointCx;
		float pointCy;
		float pointDx;
		float pointDy;
		float temp;
		float pointcolumnX;
		float pointrowY;
		cardscolsx2=cardscols*2;
		cardsrowsx2=cardsrows*2;
		for(i=0; i<cardscols; ++i)
			for(int j=0; j<cardsrows; ++j) {
				pointCx=pointC.position.x;
				pointCy=pointC.position.y;
				pointDx=pointD.position.x;
				pointDy=pointD.position.y;
				if(pointCx>pointDx) {
					temp=pointCx;
					pointCx=pointDx;
					pointDx=temp;
				}
				if(pointCy>pointDy) {
					temp=pointCy;
					pointCy=pointDy;
					pointDy=temp;
				}
				// Cells are centred, so x from 0 to 8 with 4 columns puts i at 1, 3, 5 and 7; row
				// j=0 is the top row.
				pointcolumnX=pointCx+(2*i+1)*((pointDx-pointCx)/cardscolsx2);
				pointrowY=pointCy+(cardsrowsx2-(2*j+1))*((pointDy-pointCy)/cardsrowsx2);
				// Maps world x linearly, so pointAB[0] lands at screen 0 and pointAB[1] lands at
				// Screen.width.
				cardsmxy[j*cardscols+i].x=Screen.width*(pointcolumnX-point0x)/(point1x-point0x);
				cardsmxy[j*cardscols+i].y=Screen.height*(pointrowY-point0y)/(point1y-point0y);
				Vector3 cardpos = cardssl[j*cardscols+i].position;
				cardpos.x = pointcolumnX;
				cardpos.y = pointrowY;
				cardpos.z = cardsslz;
				cardssl[j*cardscols+i].position = cardpos;
			}
	}
	
	public IEnumerator nextsignservice() {
		while(true) {
		// Scales the mouse to 0 to 1000 on each axis, so (960,540) on a 1920x1080 screen becomes
		// (500,500) and the nextsign bounds work at any resolution.
		mousepos2.x=mousepos.x*1000/Screen.width;
		mousepos2.y=mousepos.y*1000/Screen.height;
		nextsignon=(mousepos2.x < nextsign[1].x && mousepos2.y < nextsign[1].y &&
					mousepos2.x > nextsign[0].x && mousepos2.y > nextsign[0].y);
		yield return new WaitForSeconds(sc3dt);
		}
	}
	
	public void Start() {
		StartCoroutine(widthheightservice());
		StartCoroutine(nextsignservice());
	}
	
	public IEnumerator turncardservice() {
		// The last card within MouseRadius wins; if no card is that close, turncardno keeps its
		// old value.
		for(i=0;i<(cardscols*cardsrows);++i)
			if((mousepos-cardsmxy[i]).magnitude < MouseRadius)
				turncardno=i;
		yield return new WaitForSeconds(sc3dt);
	}
	
	public void Update () {
		mousepos=Input.mousePosition;
		if(Input.GetKey(KeyCode.Mouse0) && nextsignon)
			if(goestoNEXT2)
				Application.LoadLevel(NEXTLEVELNUMBER);
			else
				Application.Quit();
	}
	
}
