/*
 * Keeps one NodeList in the static instance and, at Start, fills nodes with the Node component of
 * every object tagged Node. GetCenterNode returns the first listed node with isCenter set.
 */
using System.Collections.Generic;
using UnityEngine;

public class NodeList : MonoBehaviour
{
    public static NodeList instance;
    public List<Node> nodes = new List<Node>();

    private void MakeSingleton()
    {
        if (!instance)
        {
            instance = this;
        }
        else
        {
            // Removes the whole GameObject of any later NodeList.
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        MakeSingleton();
        UpdateList();


    }

    // Update is called once per frame
    void Update()
    {

    }

    public Node GetCenterNode()
    {
        foreach (Node node in nodes)
        {
            if (node.isCenter)
            {
                return node;
            }
        }
        // Throws rather than returning null when no node has isCenter set.
        throw new System.Exception("No center node is set");
    }

    public void UpdateList()
    {
        // Clearing first prevents duplicates when UpdateList is called again.
        nodes.Clear();
        GameObject[] allNodes = GameObject.FindGameObjectsWithTag("Node");
        foreach (GameObject item in allNodes)
        {
            nodes.Add(item.GetComponent<Node>());
        }
    }



}
