using UnityEngine;

[System.Serializable]
public class AIAnimation : MonoBehaviour {
	
	public float minimumRunSpeed;
	
	public AIAnimation()
	{ minimumRunSpeed = 1.0f;
	}
	
	// Use this for initialization
	public void Start () {
		animation.wrapMode = WrapMode.Loop;
		// Plays once, then the lower-layer loops show again.
		animation["shoot"].wrapMode = WrapMode.Once;
		
		// Put idle and run in lower layers. They will only animate if shoot is not playing
		animation["idle"].layer = -1;
		animation["walk"].layer = -1;
		animation["run"].layer = -1;
		// Stop animating top layer since idle might be playing
		animation.Stop();
	}

	
public void SetSpeed (float speed){
// Strictly greater, so a speed equal to minimumRunSpeed plays idle.
if (speed > minimumRunSpeed)
 {
 animation.CrossFade("run");
  }

 
 	else  animation.CrossFade("idle");
	}
	
	public void Main (){}
}
