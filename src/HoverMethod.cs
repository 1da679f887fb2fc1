/*
 * Makes an object pulse in size while hovered and shrink back after hover ends. OnHover and
 * OnHoverExit each stop all coroutines first, so only one scaling loop changes localScale at a
 * time. All axes grow or shrink together at growFactor per second, and only x is checked against
 * the limits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HoverMethod : MonoBehaviour
{
    public Vector3 origScale;
    public float maxSize;
    public float growFactor;
    public float waitTime;
    private bool isBreathing;

    // Start is called before the first frame update
    void Start()
    {
        origScale = transform.lossyScale;
    }
    public void OnHover()
    {
        // Without this, a running ScaleDown and a new breath loop would both change localScale
        // every frame.
        StopAllCoroutines();
        StartCoroutine(ScaleBreath());
    }
    IEnumerator ScaleBreath()
    {
        isBreathing = true;
        while (isBreathing == true)
        {
            while (maxSize > transform.localScale.x)
            {
                // With growFactor 2 and 0.02 s frames, each axis gains 0.04 per frame; the last
                // step can pass maxSize.
                transform.localScale += new Vector3(1f, 1f, 1f) * Time.deltaTime * growFactor;
                yield return null;
            }
            yield return new WaitForSeconds(waitTime);
            // Shrinks to a local x of 1, not to origScale, before the next breath.
            while (1.0f < transform.localScale.x)
            {
                transform.localScale -= new Vector3(1f, 1f, 1f) * Time.deltaTime * growFactor;
                yield return null;
            }
            yield return new WaitForSeconds(waitTime);
        }
    }
    public void OnHoverExit()
    {
        StopAllCoroutines();
        StartCoroutine(ScaleDown());
    }
    IEnumerator ScaleDown()
    {
        isBreathing = false;
        while (transform.localScale.x > origScale.x)
        {
            transform.localScale -= new Vector3(1f, 1f, 1f) * Time.deltaTime * growFactor;
            yield return null;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
