using UnityEngine;

public class AnimationCont : MonoBehaviour {
	public Animator anim;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Set every frame while Return is held, cleared on release.
		if (Input.GetKey (KeyCode.Return)) {
			//Play the animation
			anim.SetBool("ReturnBool", true);
		}
		if (Input.GetKeyUp (KeyCode.Return)) {
			anim.SetBool ("ReturnBool", false);
		}
	}
}
