/*
 * Shows the score from the GameDataScript on the object named GameData, and each button handler
 * plays a click and only then loads a scene or quits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndMenuScript : MonoBehaviour {
    public Text scoreText;
    public AudioSource buttonClick;

	public void LoadMainLevel()
    {
        StartCoroutine(ButtonClick(() => SceneManager.LoadScene("MainMenu")));
    }

    public void QuitGame()
    {
        StartCoroutine(ButtonClick(Application.Quit));
    }
    public void Credits()
    {
        StartCoroutine(ButtonClick(() => SceneManager.LoadScene("CreditsScene")));
    }
		// Use this for initialization
	void Start () {
        scoreText.text = "Score: " + GameObject.Find("GameData").GetComponent<GameDataScript>().gameScore;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Waits the clip's full length so the click is heard before the scene change or quit runs.
    /// </summary>
    IEnumerator ButtonClick(System.Action then)
    {
        buttonClick.Play();
        yield return new WaitForSeconds(buttonClick.clip.length);
        then();
       
    }
}
