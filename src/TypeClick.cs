using UnityEngine;

public class TypeClick : MonoBehaviour {
    public AudioSource someSound;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnClick()
    {
        // AudioSource.Play restarts the clip if it is still playing.
        someSound.Play();
    }
}
