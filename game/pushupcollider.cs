/*
 * OnTriggerEnter runs as a coroutine: it raises EnteringVal, moves FPS to the sibling pointA001
 * RepeatN times one tick apart, waits Period seconds, then clears the flag.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class pushupcollider : MonoBehaviour{

  public int EnteringVal=0;
  public Transform FPS;
  public float Period=5;
  public int RepeatN=1;
  public float sc3dt=1.000f/30;

  public IEnumerator OnTriggerEnter(){
    EnteringVal=1;
    for( var i=0; i<RepeatN; i++){
      FPS.position=transform.Find("../pointA001").position;
      yield return new WaitForSeconds(sc3dt);
    }
    yield return new WaitForSeconds(Period);
    EnteringVal=0;
  }

  public void Main () {
  }
}
