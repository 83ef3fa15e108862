/*
 * Card menu: it finds a cols×rows grid of child cards, lays them out inside the C–D rectangle and
 * records each card's screen position. A service loop marks the card nearest the mouse. The turn
 * loop keeps spinning that card and loads a level once the mouse button has been held for more
 * than one frame. The menu's x scale follows the screen's aspect ratio.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ep1301_609menu_2 : MonoBehaviour{

  public int howmanymouse0=0;
  public bool turnup=false;
  public float MouseRadius=30;
  public Transform[] pointAB;
  public Transform pointC;
  public Transform pointD;
  public float cardsslz=-4;
  public int i;
  public float iniwidth=1368;
  public float iniheight=768;
  public Transform menu;
  public float sc3dt=1.000f/30;
  public Transform cards;
  public Transform[] cardssl;
  public Vector3[] cardsmxy;
  public int cardscols=4;
  public int cardsrows=3;
  public int cardscolsx2;
  public int cardsrowsx2;
  public float prescale=0.1f;
  public float plusdz=1;
  public int turncardno=0;
  public float times0=1;
  public Quaternion strtrot;
  public string looks;
  public int lookn;
  public Vector3 mousepos;

  public IEnumerator turncard(){
    // howN stays a float; with times0 1 and sc3dt 1/30 it is 30 steps of 12 degrees each.
    var howN=Mathf.Max(2,times0/sc3dt);
    var n=0;
    while(true){
      n=turncardno;
      // howmanymouse0 counts frames with the button held and is never reset, so once set, turnup
      // stays true.
      if(howmanymouse0>1) turnup=true;
      if(turnup){
        for(i=0; i<howN; i++){
          cardssl[n].RotateAround(cardssl[n].position,Vector3.up,360.000f/howN);
          yield return new WaitForSeconds(sc3dt);
        }
        // Card index n opens level n+13, so the first card loads level 13.
        Application.LoadLevel(n+1+12);
      }
      if(!turnup){
        for(i=0; i<howN; i++){
          cardssl[n].Rotate( 360.000f/howN,0,0, Space.World);
          yield return new WaitForSeconds(sc3dt);
        }
      }
      // Every card is reset to the first card's starting rotation, not to its own.
      cardssl[ n ].rotation=strtrot;
      yield return new WaitForSeconds(sc3dt);
    }
  }

  public IEnumerator widthheightservice(){
    while(true){
      var sc4=(iniwidth/iniheight);
      var sc5=Screen.width*1.0f / Screen.height;
      // With a design aspect of 1368/768 ≈ 1.78, a 1024×768 screen gives an x scale of about 0.75.
      var sc6=sc5/sc4;
      var menuscale=menu.localScale;
      menuscale.x=sc6;
      menu.localScale=menuscale;
      yield return new WaitForSeconds(sc3dt);
    }
  }

  public void getslcards(){
    var N=cardscols*cardsrows;
    cardssl=new Transform[N];
    var n=0;
    lookn=N;
    var namen="";
    for(n=1; n<=N; n++){
      namen="scrsh0";
      // The padding gives names such as scrsh001 through scrsh012.
      if(n<10) namen+="0";
      namen+=n;
      looks=namen;
      cardssl[n-1]=cards.Find(namen);
      cardssl[n-1].localScale=cardssl[n-1].localScale*prescale;
    }
  }

  public void pincards(){
    var x1=0.000f;
    var y1=0.000f;
    var x2=0.000f;
    var y2=0.000f;
    x1=pointAB[0].position.x;
    y1=pointAB[0].position.y;
    x2=pointAB[1].position.x;
    y2=pointAB[1].position.y;
    var x3=0.000f;
    var y3=0.000f;
    var x4=0.000f;
    var y4=0.000f;
    var x=0.000f;
    var y=0.000f;
    cardscolsx2=cardscols*2;
    cardsrowsx2=cardsrows*2;
    for(i=0; i<cardscols; i++){
      for(var j=0; j<cardsrows; j++){
        x3=pointC.position.x;
        y3=pointC.position.y;
        x4=pointD.position.x;
        y4=pointD.position.y;
        var nx=0.000f;
        // C and D may be any two opposite corners; the swaps turn them into minimum and maximum
        // values.
        if(x3>x4){
          nx=x3;
          x3=x4;
          x4=nx;
        }
        if(y3>y4){
          nx=y3;
          y3=y4;
          y4=nx;
        }
        nx=0;
        var ny=0.000f;
        // Columns sit at cell centres; with cols 4 and x running from 0 to 8, the centres are 1,
        // 3, 5 and 7.
        nx=x3+(2*i+1)*((x4-x3)/cardscolsx2);
        // The reversed term places row j=0 at the top edge; cards are stored row-major at index
        // j*cols+i.
        ny=y3+(   (2*cardsrows-1)-2*j   )*((y4-y3)/cardsrowsx2);
        // Points A and B map linearly to screen pixels 0 and Screen.width/height; cardsmxy must
        // already hold cols*rows entries.
        cardsmxy[j*cardscols+i].x= Screen.width * (nx-x1)/(x2-x1);
        cardsmxy[j*cardscols+i].y= Screen.height* (ny-y1)/(y2-y1);
        var newx=nx;
        var pos=cardssl[j*cardscols+i].position;
        pos.x=newx;
        cardssl[j*cardscols+i].position=pos;
        var newy=ny;
        var pos0=cardssl[j*cardscols+i].position;
        pos0.y=newy;
        cardssl[j*cardscols+i].position=pos0;
        var newz=cardsslz;
        var pos1=cardssl[j*cardscols+i].position;
        pos1.z=newz;
        cardssl[j*cardscols+i].position=pos1;
      }
    }
  }

  public void Start () {
    StartCoroutine(widthheightservice());
    getslcards();
    // strtrot needs the cards found first, and pincards must fill cardsmxy before the service loop
    // reads it.
    strtrot=cardssl[0].rotation;
    pincards();
    StartCoroutine(turncard());
    StartCoroutine(turncardservice());
  }

  public IEnumerator turncardservice(){
    while(true){
      for(var nn=0; nn<(cardscols*cardsrows); nn++){
        // If several cards are in range, the highest index wins; if none is, the previous choice
        // stays.
        if((mousepos-cardsmxy[nn]).magnitude< MouseRadius){
          turncardno=nn;
        }
      }
      yield return new WaitForSeconds(sc3dt);
    }
  }

  public void Update () {
    mousepos=Input.mousePosition;
    if(Input.GetKey(KeyCode.Mouse0)) howmanymouse0++;
  }

  public void Main () {
  }
}
