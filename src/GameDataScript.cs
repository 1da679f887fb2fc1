using UnityEngine;

/// <summary>
/// Survives scene loads. MainMenuScript resets gameScore to zero before starting a level.
/// </summary>
public class GameDataScript : MonoBehaviour
{

    //This script is used to transfer data from one scene to another.
    public int gameScore;

    // Start is called before the first frame update
    void Start()
    {
        //Object will not be destroied when loading a new scene.
        DontDestroyOnLoad(this);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
