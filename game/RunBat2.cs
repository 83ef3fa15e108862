/*
 * Unity component that starts the external program firsttest.exe with a hidden window, passing
 * either two fixed words or the six coordinates of two vectors as command-line arguments.
 */
using UnityEngine;
using System.Diagnostics;

public class RunBat2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    private void Go()
    {
        Process p = new Process();
        p.StartInfo.FileName = @"firsttest.exe";
        p.StartInfo.Arguments = "hello7 hello8";
        p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        p.Start();
    }

    private void GoVecx2(Vector3 v1, Vector3 v2)
    {
        Process p = new Process();
        p.StartInfo.FileName = @"firsttest.exe";
        // Coordinates go x, y, z of v1 then of v2, space-separated with a trailing space;
        // v1=(1,2,3) and v2=(4,5,6) give "1 2 3 4 5 6 ".
        p.StartInfo.Arguments = "" + v1.x + " " + v1.y + " " + v1.z + " " + v2.x + " " + v2.y + " " + v2.z + " ";
        p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        p.Start();
    }


	void Update () {
	
	}
}
