using UnityEngine;
using System.Collections;

public class IntroScript : MonoBehaviour {

    // Use this for initialization
    void Start () {
        StartCoroutine("Intro");
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator Intro()
    {
        // Shows the intro for six seconds, then opens the main menu.
        yield return new WaitForSeconds(6);
        Application.LoadLevel("MainMenu");
    }

}
