/*
 * Sets the Animator bool isWaving to true when Return is pressed; nothing here clears it.
 */
using UnityEngine;

public class KeyEntry : MonoBehaviour
{
    private Animator anim;

    private void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            anim.SetBool("isWaving", true);
        }
    }
}
