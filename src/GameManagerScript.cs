/*
 * Tracks a round's score and attempts, and loads the EndMenu scene once the attempt limit is
 * reached. Callers report each attempt through AddGlobalAttemptCounter and each unlock through
 * NodeUnlocked. An unlock scores according to how few attempts it took, copies the total to a
 * GameData object if one exists, and picks a new random target message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManagerScript : MonoBehaviour
{
    public int ammountAttemptsToPlay = 10;

    private int multiplier;
    private int currentScore;
    public int baseScore;
    public Text scoreText;
    public GameObject gameMusic;

    public int globalAttemptCounter;
    private int maxMultiplier = 5;

    public string message;
    public string[] possibleTargets;

    // Start is called before the first frame update
    void Start()
    {
        scoreText.text = "INFLUENCE: " + currentScore.ToString();

        // The integer overload of Random.Range excludes its upper bound, so the index stays inside
        // the array, which must not be empty.
        int randomTarget = Random.Range(0, possibleTargets.Length);
        message = possibleTargets[randomTarget];

        // Music is instantiated only when no copy with Unity's Clone suffix already exists, so a
        // second track does not start.
        GameObject background = GameObject.Find("BackgroundAudio(Clone)");
        if (background == null)
        {
            Instantiate(gameMusic);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (SceneUIHandler.instance)
        {
            SceneUIHandler.instance.UpdateGlobalAttemptText(ammountAttemptsToPlay - globalAttemptCounter);
        }

        if (globalAttemptCounter == ammountAttemptsToPlay)
        {
            globalAttemptCounter = 0;
            LoadEndMenu();
        }
    }

    public void LoadEndMenu()
    {
        SceneManager.LoadScene("EndMenu");
    }

    public void ScoreUpdate(int multiplier)
    {
        currentScore += baseScore * multiplier;
        scoreText.text = "INFLUENCE " + currentScore.ToString();

        GameObject gameData = GameObject.Find("GameData");

        if (gameData != null)
        {
            // Find the game data script and update the score
            gameData.GetComponent<GameDataScript>().gameScore= currentScore;
        }
    }

    public void EndGame()
    {
        SceneManager.LoadScene("EndMenu");
    }

    public void NodeUnlocked(int attempts)
    {
        // Fewer attempts earn more: 2 attempts give 5 - 2 = 3 times baseScore, and 5 or more
        // attempts fall back to 1.
        multiplier = maxMultiplier - attempts;

        if (multiplier <= 0)
        {
            multiplier = 1;
        }
        ScoreUpdate(multiplier);

        // Assign a new target message
        int randomTarget = Random.Range(0, possibleTargets.Length);
        message = possibleTargets[randomTarget];
    }

    public void AddGlobalAttemptCounter()
    {
        globalAttemptCounter += 1;
    }

    public string GetTargetMessage()
    {
        return message;
    }

    public int GetScore()
    {
        return currentScore;
    }
}
