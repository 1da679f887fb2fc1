using UnityEngine;
using UnityEngine.UI;

public class SceneUIHandler : MonoBehaviour
{
    public static SceneUIHandler instance;
    public Text globalAttemptText;

    // Set in Awake, so the game manager finds it in its first Update.
    void Awake()
    {
        instance = this;
    }

    public void UpdateGlobalAttemptText(int attemptsLeft)
    {
        globalAttemptText.text = "ATTEMPTS LEFT: " + attemptsLeft.ToString();
    }
}
