using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NodeVisuals : MonoBehaviour
{
    //References
    public GameObject connectionPoint;
    public GameObject debugText;
    public GameObject ring;
    public GameObject connector;
    public Light glowLight;

    //bool
    public bool isSelected;
    public float ringSizeStart;
    public float ringSizeStop;
    public float lightIntensity = 10.0f;
    public float ringOscillationSpeed = 1.0f;
    public GameObject ui3d;
    public TextMesh title;
    public TextMesh description;
    public GameObject header;
    public Material redHeader;
    public Material greenHeader;
    public GameObject sendingSpherePrefab;
    public bool toolTipShowing;

    public bool nodeState;


    // Start is called before the first frame update
    void Start()
    {
        // Needs a Node on this object and a TextMesh on debugText when Start runs.
        debugText.GetComponent<TextMesh>().text = name + "\nCipher:\n" + GetComponent<Node>().GetCipherDescription();
    }

    //This function shows the tooltip displaying the cipher stuff for the node.
    public void ShowToolTip()
    {
        toolTipShowing = true;
        ui3d.SetActive(true);
    }

    //This function hides the tooltip.
    public void HideToolTip()
    {
        toolTipShowing = false;
        ui3d.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame while shown, so unlocking appears without reopening the tooltip.
        if (toolTipShowing == true)
        {
            if (gameObject.GetComponent<Node>().IsUnlocked())
            {
                title.text = "NODE UNLOCKED";
                header.GetComponent<Renderer>().material = greenHeader;
                description.text = gameObject.GetComponent<Node>().GetCipherDescription();
            }
            else
            {
                title.text = "NODE LOCKED";
                header.GetComponent<Renderer>().material = redHeader;
                description.text = "Solve this node to discover the cipher!";
            }

            // Checked last, so the center text overrides both the locked and the unlocked text.
            if (gameObject.GetComponent<Node>().isCenter)
            {
                title.text = "COMMAND CENTER";
                header.GetComponent<Renderer>().material = greenHeader;
                description.text = "This is you!";
            }

        }
        if (isSelected)
        {
            // The ring sits one world unit below the connection point.
            ring.transform.position = connectionPoint.transform.position - new Vector3(0, 1, 0);
            ring.SetActive(true);
            glowLight.intensity = lightIntensity;

            // Example: a start of 1 and a stop of 3 give halfRange 1 and center 2, so the ring
            // scale swings between 1 and 3. One cycle takes 2π divided by ringOscillationSpeed
            // seconds.
            float halfRange = (ringSizeStop - ringSizeStart) / 2.0f;
            float center = halfRange + ringSizeStart;

            // Sin oscillates between -1 and 1 so we need to amplify it to our chosen range
            // by multiplying it
            float ringSize = center + Mathf.Sin(Time.time * ringOscillationSpeed) * halfRange;


            ring.transform.localScale = new Vector3(ringSize, 0.1f, ringSize);
        }
        else
        {
            ring.SetActive(false);

        }
    }
    public void ShowSendingAnimation()
    {
        StartCoroutine(SendingSpheres());
    }
    // This is the coroutine used to send the spheres out of a center socket.
    IEnumerator SendingSpheres()
    {
        // Three spheres leave 0.7 seconds apart. The coroutine ends 2.1 seconds after it starts,
        // counting the wait after the last sphere.
        for (int i = 0; i < 3; i++)
        {
            GameObject sphere = Instantiate(sendingSpherePrefab);
            sphere.transform.position = connectionPoint.transform.position;
            yield return new WaitForSeconds(0.7f);
        }

    }
}
