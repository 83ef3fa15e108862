/*
 * Drains alien health while the muzzle is spinning and the weapon line points at an alien,
 * shrinking that alien's health bar and starting a 0-to-1 dying ramp when its health first drops
 * below zero. Start stores the bar widths and allocates the dying values, then runs a loop every
 * sc3dt seconds.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ep1299shootout : MonoBehaviour{

  public float dyingtime=5;
  public float[] dyingvalue;
  public float maxcossq=0.99f;
  public Transform[] healthind;
  public float[] healthfirstsc;
  public float healthmin=0.01f;
  public int healthmax=1;
  public float[] healths;
  public float[] dhealths;
  public Transform[] aliencenters;
  public Transform weapA;
  public Transform weapB;
  public Quaternion muzrot;
  public Transform muzzle;
  public float sc3dt=1.000f/30;
  public float[] muzrotz;
  public float muzeps=0.000001f;
  public bool machgunon=false;

  public void preparehealthind(){
    healthfirstsc=new float[ aliencenters.Length ];
    for(int z=0; z<healthind.Length; z++){
      healthfirstsc[z]=
        healthind[z].localScale.x;
    }
  }

  public void populate(){
    dyingvalue=new float[aliencenters.Length];
  }

  public IEnumerator makedying(int i){
    // With dyingtime 5 and sc3dt 1/30, N is 150 steps and the last step gives exactly 1; the floor
    // of 2 keeps N-1 from being zero.
    var N=(int)Mathf.Max(2,dyingtime/sc3dt);
    for(var j=0; j<N; j++)
    {
      dyingvalue[i]=j*1.000f/( N-1 );
      yield return new WaitForSeconds(sc3dt);
    }
  }

  public IEnumerator muzzlewatch(){
    while(true){
      muzrot=muzzle.localRotation;
      for(var ii=0; ii< muzrotz.Length-1; ii++)
        muzrotz[ii]= muzrotz[ii+1];
      muzrotz[muzrotz.Length-1]=muzrot.z;
      // The muzzle counts as firing only while its oldest and newest stored z rotations differ by
      // more than muzeps.
      machgunon = (Mathf.Abs( muzrotz[0] - muzrotz[muzrotz.Length-1])>muzeps );
      for(var i=0; i<aliencenters.Length; i++ )
        if( machgunon )
          if(cossqfrompointtoline(aliencenters[i].position, weapA.position, weapB.position)
            > maxcossq){
              healths[i]-= dhealths[i];
              // Starts the fade once, on the hit that takes health below zero.
              if(healths[i]<0 && healths[i]+dhealths[i]>=0) StartCoroutine(makedying(i));
              // Health 100 keeps the stored starting width and 50 halves it; healthmin stops the
              // bar from reaching zero or flipping negative.
              var f= (healths[i]*0.01f) * healthfirstsc[i];
              if(f<healthmin) f=healthmin;
              var newscv=healthind[i].localScale;
              newscv.x=f;
              healthind[i].localScale=newscv;
        }
      yield return new WaitForSeconds(sc3dt);
    }
  }

  public float cossqfrompointtoline(Vector3 P, Vector3 A, Vector3 B){
    var l=B-A;
    var P_A= P-A;
    // PA is the dot product (P-A)·l; the result is PA² over |l|²·|P-A|², the squared cosine of the
    // angle at A, near 1 on either side of A.
    var PA =  P.x*l.x  +   P.y  * l.y  +  P.z*l.z -  A.x*l.x  -  A.y*l.y  -  A.z*l.z;
    return PA*PA / ( (l.x*l.x+l.y*l.y+l.z*l.z)  *  (P_A.x*P_A.x+P_A.y*P_A.y+P_A.z*P_A.z) );
  }

  public void Start () {
    preparehealthind();
    populate();
    StartCoroutine(muzzlewatch());
  }

  public void Main () {
  }
}
