using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Waits a single frame, then ends with no other effect.
    /// </summary>
    IEnumerator LoadMain()
    {
        yield return null;
    }
    void LoadGame()
    {
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
