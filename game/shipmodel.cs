/*
 * Multiplies the scale of ship's children named Box000 up to maxboxno - 1 by shipmul once at
 * Start, skipping names that are absent.
 */
using System;
using UnityEngine;

[Serializable]
public class shipmodel : MonoBehaviour
{
	public float shipmul;
	public Transform ship;
	public int maxboxno;

	public void ScaleBoxes(float shipmul)
	{
		for (int i = 0; i < maxboxno; i++)
		{
			string B = "Box";
			// Pads to three digits: 7 becomes Box007, 42 becomes Box042.
			if (i < 100)
			{
				B += "0";
			}
			if (i < 10)
			{
				B += "0";
			}
			B += i;
			if (ship.Find(B) != null)
			{
				ship.Find(B).localScale = ship.Find(B).localScale * shipmul;
			}
		}
	}

	public void Start()
	{
		ScaleBoxes(shipmul);
	}

	public void Main()
	{
	}

	public shipmodel()
	{
		shipmul = 0.5f;
		maxboxno = 200;
	}
} 
