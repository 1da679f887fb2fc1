using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
    public AudioSource buttonClick;

    void Start()
    {
        //Checks if gamedata exsists, if not create the gamedata object.
        //Gamedata is used to trasfer information from scene to scene.
        GameObject gd = GameObject.Find("GameData");
        if (gd == null)
        {
            gd = new GameObject("GameData");
            gd.AddComponent<GameDataScript>();
        }
    }
    // Update is called once per frame
    void Update()
    {

    }

    //Loads the next scene
    public void LoadMainLevel()
    {
        //Resets the gamedata before loading a new scene.
        GameObject gd = GameObject.Find("GameData");
        if (gd != null)
        {
            GameDataScript script = gd.GetComponent<GameDataScript>();
            // Only starting a level clears the score. The options and how-to-play buttons leave it
            // as it is.
            script.gameScore = 0;
        }

        StartCoroutine(PlayButtonClick(() => SceneManager.LoadScene("ProtoIter2")));
    }
    public void LoadOptions()
    {
        StartCoroutine(PlayButtonClick(() => SceneManager.LoadScene("Options")));
    }
    public void QuitGame()
    {
        StartCoroutine(PlayButtonClick(Application.Quit));
    }
    public void HowToPlay()
    {
        StartCoroutine(PlayButtonClick(() => SceneManager.LoadScene("HowToPlayScene")));
    }

    IEnumerator PlayButtonClick(System.Action then)
    {
        buttonClick.Play();
        yield return new WaitForSeconds(buttonClick.clip.length);
        then();
    }
}
