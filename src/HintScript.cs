using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class HintScript : MonoBehaviour {
    public AudioSource buttonClick;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void ReturnToMenu()
    {
        // Started by name, so the string must match the method name.
        StartCoroutine("PlayButtonClick");
    }
    IEnumerator PlayButtonClick()
    {
        buttonClick.Play();
        yield return new WaitForSeconds(buttonClick.clip.length);
        SceneManager.LoadScene("MainMenu");
    }
}
