/*
 * Clones snowflake templates and then loops forever, sliding snowflake k from alien k to the FPS
 * transform over times[0] seconds, pausing one tick and starting again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ep1299snezhinki: MonoBehaviour{

  public float multiplier=1;
  public bool passable=false;
  public Vector3 lookpos;
  public Transform[] alienlist;
  public Transform[] snezhinki;
  public int snezhinkirl=1;
  public Transform FPS;
  public float[] times;
  public float sc3dt=1.0000f/30;

  public void populate(){
    for(var i=snezhinkirl; i<snezhinki.Length; i++){
      // Slots from snezhinkirl onward copy template i % snezhinkirl; with snezhinkirl 2 and five
      // slots, slots 2, 3 and 4 copy templates 0, 1 and 0.
      snezhinki[i]=(Transform)Instantiate(snezhinki[i%snezhinkirl],snezhinki[i%snezhinkirl].position,snezhinki[i%snezhinkirl].rotation);
      snezhinki[i].localScale=snezhinki[i%snezhinkirl].localScale;
    }
    for(var i=0; i<snezhinki.Length; i++){
      // Clones already carry their template's scale, so every snowflake ends up scaled by
      // multiplier exactly once.
      snezhinki[i].localScale=snezhinki[i].localScale*multiplier;
    }
  }

  public IEnumerator move(){
    var N=(int)Mathf.Max(2,times[0]/sc3dt);
    var l=0.000f;
    while(true){
      for( var n=0; n<N; n++ ){
        l=n*1.000f/(N-1);
        for(var k=0; k<alienlist.Length; k++){
          // Needs at least as many snowflakes as aliens; lookpos ends up holding the last
          // snowflake's position.
          lookpos=snezhinki[k].position=alienlist[k].position*(1-l)+FPS.position*l;
          passable=true;
        }
        yield return new WaitForSeconds(sc3dt);
      }
      yield return new WaitForSeconds(sc3dt);
    }
  }

  public void Start () {
    populate();
    StartCoroutine(move());
  }

  public void Main () {
  }
}
