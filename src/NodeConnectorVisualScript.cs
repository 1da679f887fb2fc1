using UnityEngine;

// This script determines if a connector has a connection or not
// and changes its visual to match that status.
public class NodeConnectorVisualScript : MonoBehaviour
{
    public bool isActiveConnection;
    public Material activeMaterial;
    public Material inactiveMaterial;
    public Node source;
    public Node target;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The material is reassigned every frame from the flag, so setting isActiveConnection is
        // all it takes to switch the look.
        if (isActiveConnection)
        {
            GetComponent<Renderer>().material = activeMaterial;
        }
        else
        {
            GetComponent<Renderer>().material = inactiveMaterial;
        }
    }
}
