/*
 * Copies the FPS transform's world position into FPSpos every period seconds, using a coroutine
 * that Start launches.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FPSwriter : MonoBehaviour
{
	public Transform FPS;
	
	public Vector3 FPSpos;
	
	public float period = 0.1f;

	public IEnumerator Start2()
	{
		while (true)
		{
			FPSpos = FPS.position;
			yield return new WaitForSeconds(period);
		}
	}

	public void Start()
	{
		StartCoroutine_Auto(Start2());
	}

	public void Main()
	{
	}
}
