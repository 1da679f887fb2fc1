using System.Collections.Generic;
using UnityEngine;

public class NodeConnectionVisualizer : MonoBehaviour
{
    private NodeList nodeList;
    public GameObject nodeConnector;
    public List<GameObject> nodeConnectorList = new List<GameObject>();

    private void Start()
    {
        // NodeList must sit on this same object. Its nodes list must already be filled, because
        // RecalculateConnections reads it.
        nodeList = GetComponent<NodeList>();
        RecalculateConnections();
    }

    /// <summary>
    /// Rebuilds everything. Old connectors are destroyed and the list is cleared. Then one
    /// connector is made for each node that has a parent, running from the node to that parent.
    /// </summary>
    public void RecalculateConnections()
    {
        foreach (GameObject oldConnector in nodeConnectorList)
        {
            Destroy(oldConnector);
        }
        nodeConnectorList.Clear();

        // Go through all the nodes
        foreach (Node source in nodeList.nodes)
        {
            // and get their parent
            Node target = source.parent;
            // If we don't have a parent, skip this iteration
            if (target == null)
            {
                continue;
            }

            // An object with a NodeConnectorVisualScript component attached to it
            GameObject connectorObject = Instantiate(nodeConnector);
            NodeConnectorVisualScript connectorVisualScript = connectorObject.GetComponent<NodeConnectorVisualScript>();
            connectorVisualScript.source = source;
            connectorVisualScript.target = target;

            // Get the visual components of the current nodes
            // We need their connectorPoints which is of the type GameObject.
            NodeVisuals sourceVisuals = source.GetComponent<NodeVisuals>();
            NodeVisuals targetVisuals = target.GetComponent<NodeVisuals>();

            // Each node holds only the connector to its own parent.
            sourceVisuals.connector = connectorObject;

            connectorObject.transform.position = sourceVisuals.connectionPoint.transform.position;
            // Placed at the source point and turned toward the target, so local z runs along the
            // link.
            connectorObject.transform.LookAt(targetVisuals.connectionPoint.transform.position);

            // The link shows as active when the child end is unlocked, whatever the parent's
            // state.
            if (source.IsUnlocked())
            {
                connectorVisualScript.isActiveConnection = true;
            }

            float distance = (sourceVisuals.connectionPoint.transform.position - targetVisuals.connectionPoint.transform.position).magnitude;



            // Scaling z by the distance assumes the prefab is one unit long along z and centred on
            // its pivot. The half-distance move then centres it. Example: points 8 apart give a z
            // scale of 8 and a move of 4.
            connectorObject.transform.localScale = new Vector3(0.1f, 0.1f, distance);
            connectorObject.transform.Translate(0, 0, distance / 2, Space.Self);

            nodeConnectorList.Add(connectorObject);
        }
    }

    void Update()
    {

    }
}
