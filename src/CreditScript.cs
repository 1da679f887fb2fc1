using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class CreditScript : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Started by name, so the string must match the method name.
        StartCoroutine("CreditVideo");
    }

    IEnumerator CreditVideo()
    {
        // Shows the credits for 13 seconds.
        yield return new WaitForSeconds(13);
        SceneManager.LoadScene("EndMenu");
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
