using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places one decoration on each of the nine terrain tiles. TerrainTiling marks the tiles dirty
/// after every shift; the decorations are placed again once, in the next Update.
/// </summary>
public class MapDecorationHandler : MonoBehaviour
{
    public GameObject[] decorations;
    private List<Transform> tiles = new List<Transform>();
    private List<GameObject> placedDecorations = new List<GameObject>();
    private bool tilesDirty;

    public void SetTheNineTiles(List<Transform> nineTiles)
    {
        tiles = nineTiles;
    }

    public void SetTilesDirty()
    {
        tilesDirty = true;
    }

    void Update()
    {
        if (tilesDirty)
        {
            foreach (GameObject oldDecoration in placedDecorations)
            {
                Destroy(oldDecoration);
            }
            placedDecorations.Clear();

            foreach (Transform tile in tiles)
            {
                GameObject decoration = Instantiate(decorations[Random.Range(0, decorations.Length)]);
                decoration.transform.position = tile.position;
                placedDecorations.Add(decoration);
            }
            tilesDirty = false;
        }
    }
}
