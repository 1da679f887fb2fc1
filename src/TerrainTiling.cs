using UnityEngine;
using System.Collections.Generic;
using System;

/* 
 * This class must be attached to an object that 
 * has a main camera and an initial tile as children 
 * (The tile must have an collider and a rendering 
 * component of it's own. 
 * 
 * Each time camera enters a new tile diferent from
 * the one before, takes the row or column of tiles
 * furthest behind and moves it three tiles ahead.
 */

public class TerrainTiling : MonoBehaviour
{
    //Defines the initial tile
    public GameObject initialTerrain;

    //Values for the size of the tile
    private float tWidth, tHeight;

    //Holds the tile objects surrounding the initial tile
    //(together with the initial tile they form a 3 by 3 map)
    public GameObject tileNW, tileN, tileNE, tileE,
        tileW, tileSW, tileS, tileSE;

    //Holds data on where the camera/player is in 
    //comparison to last frame
    private Vector3 lastCameraPosition = new Vector3(0f, 0f, 0f);

    private MapDecorationHandler mapDecorationHandler;

    public List<GameObject> tiles = new List<GameObject>();


    /// <summary>
    /// Tile size comes from the renderer bounds, so the initial tile must have a Renderer. Its x
    /// extent is the width and its z extent the height. The eight clones then fill a 3 by 3 grid
    /// around it.
    /// </summary>
    void Start()
    {
        //Start by defining the size of tiles
        tWidth = initialTerrain.gameObject.GetComponent<Renderer>().bounds.size.x;
        tHeight = initialTerrain.gameObject.GetComponent<Renderer>().bounds.size.z;
        // Update compares the camera against this recorded point, not against last frame. The
        // point moves by exactly one tile per shift.
        lastCameraPosition = Camera.main.transform.position;

        //Define the initial tiles
        tileNW = Instantiate(initialTerrain, gameObject.transform);
        // Example: for a 10 by 10 tile at the origin, this clone lands at (-10, 0, -10).
        tileNW.transform.position = initialTerrain.transform.position -
                      new Vector3(tWidth, 0, tHeight);
        tileN = Instantiate(initialTerrain, gameObject.transform);
        tileN.transform.position = initialTerrain.transform.position -
                      new Vector3(0, 0, tHeight);
        tileNE = Instantiate(initialTerrain, gameObject.transform);
        tileNE.transform.position = initialTerrain.transform.position +
                      new Vector3(tWidth, 0, -tHeight);
        tileE = Instantiate(initialTerrain, gameObject.transform);
        tileE.transform.position = initialTerrain.transform.position +
                      new Vector3(tWidth, 0, 0);
        tileSE = Instantiate(initialTerrain, gameObject.transform);
        tileSE.transform.position = initialTerrain.transform.position +
                      new Vector3(tWidth, 0, tHeight);
        tileS = Instantiate(initialTerrain, gameObject.transform);
        tileS.transform.position = initialTerrain.transform.position +
                      new Vector3(0, 0, tHeight);
        tileSW = Instantiate(initialTerrain, gameObject.transform);
        tileSW.transform.position = initialTerrain.transform.position +
                      new Vector3(-tWidth, 0, tHeight);
        tileW = Instantiate(initialTerrain, gameObject.transform);
        tileW.transform.position = initialTerrain.transform.position -
                      new Vector3(tWidth, 0, 0);


        //DEC SOCKET
        GameObject decorationHandlerObject = GameObject.Find("MapDecorationHandler");
        // The nine tiles are already created before this check, so they stay in the scene even
        // when one of the exceptions below is thrown.
        if (decorationHandlerObject)
        {
            mapDecorationHandler = decorationHandlerObject.GetComponent<MapDecorationHandler>();
            if (mapDecorationHandler)
            {
                // The initial tile is passed first, followed by the eight clones in this order.
                mapDecorationHandler.SetTheNineTiles(new List<Transform> { initialTerrain.transform, 
                    tileNW.transform, tileN.transform, tileNE.transform,
                    tileE.transform, tileW.transform, tileSW.transform,
                    tileS.transform, tileSE.transform });
                // Marked dirty once here so decorations are placed for the starting grid before
                // any shift.
                mapDecorationHandler.SetTilesDirty();
            }
            else
            {
                throw new Exception("Couldn't find MapDecorationHandler script.");
            }
        }
        else
        {
            throw new Exception("Could not find object named MapDecorationHandler.");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Each axis is tested on its own, so a diagonal crossing can shift a column and a row in
        // the same frame. Only one shift per direction happens per frame. A camera that jumps
        // several tiles catches up over the following frames.
        Vector3 cam = Camera.main.transform.position;
        //East
        if (cam.x > (lastCameraPosition.x + tWidth))
        {
            // A shift needs the camera to be more than one full tile past the recorded point.
            // Example: with tWidth 10 and a recorded x of 0, the shift happens once x passes 10,
            // and the recorded x becomes 10.
            foreach (GameObject o in GetLeftTiles())
            {
                // Three widths puts the rear column one tile past the current front edge.
                // Translate works in the tile's own space by default, so this follows world x only
                // while tiles keep their default rotation.
                o.transform.Translate(tWidth * 3, 0, 0);
            }
            lastCameraPosition.x += tWidth;
            //DEC SOCKET
            if (mapDecorationHandler)
            {
                mapDecorationHandler.SetTilesDirty();
            }
            else
            {
                Debug.Log("couldn't find mapdecorationhandler");
            }
        }
        //North
        if (cam.z > (lastCameraPosition.z + tHeight))
        {
            foreach (GameObject o in GetBottomTiles())
            {
                o.transform.Translate(0, 0, tHeight * 3);
            }
            lastCameraPosition.z += tHeight;
            //DEC SOCKET
            if (mapDecorationHandler)
            {
                mapDecorationHandler.SetTilesDirty();
            }
            else
            {
                Debug.Log("couldn't find mapdecorationhandler");
            }
        }
        //South
        if (cam.z < (lastCameraPosition.z - tHeight))
        {
            foreach (GameObject o in GetTopTiles())
            {
                o.transform.Translate(0, 0, -tHeight * 3);
            }
            lastCameraPosition.z -= tHeight;
            //DEC SOCKET
            if (mapDecorationHandler)
            {
                mapDecorationHandler.SetTilesDirty();
            }
            else
            {
                Debug.Log("couldn't find mapdecorationhandler");
            }
        }
        //West
        if (cam.x < (lastCameraPosition.x - tWidth))
        {
            foreach (GameObject o in GetRightTiles())
            {
                o.transform.Translate(-tWidth * 3, 0, 0);
            }
            lastCameraPosition.x -= tWidth;
            //DEC SOCKET
            if (mapDecorationHandler)
            {
                mapDecorationHandler.SetTilesDirty();
            }
            else
            {
                Debug.Log("couldn't find mapdecorationhandler");
            }
        }
    }

    //Method GetLeftTiles()
    // Takes the x position of the current left-most tile, searches 
    // through all tile objects and gets all those who share
    // that x position
    // Returns a list of all the tiles in that column

    ////EVERY CALL FINDS ALL TILES, uses a lot of time. 
    public List<GameObject> GetLeftTiles()
    {
        // Every object tagged "TerrainTile" is searched, so the initial tile and its clones must
        // carry that tag. Any other object with the tag is moved along with them. Approximately
        // tolerates float drift from repeated Translate calls.
        float leftMostX = GetLeftMostTile().transform.position.x;
        List<GameObject> tempList = new List<GameObject>();
        GameObject[] allTilesList = GameObject.FindGameObjectsWithTag("TerrainTile");
        foreach (GameObject o in allTilesList)
        {
            if (Mathf.Approximately(o.transform.position.x, leftMostX))
            {
                tempList.Add(o);
            }
        }
        return tempList;
    }

    //Right
    public List<GameObject> GetRightTiles()
    {
        float rightMostX = GetRightMostTile().transform.position.x;
        List<GameObject> tempList = new List<GameObject>();
        GameObject[] allTilesList = GameObject.FindGameObjectsWithTag("TerrainTile");
        foreach (GameObject o in allTilesList)
        {
            if (Mathf.Approximately(o.transform.position.x, rightMostX))
            {
                tempList.Add(o);
            }
        }
        return tempList;
    }
    public List<GameObject> GetTopTiles()
    {
        float topMostZ = GetTopMostTile().transform.position.z;
        List<GameObject> tempList = new List<GameObject>();
        GameObject[] allTilesList = GameObject.FindGameObjectsWithTag("TerrainTile");
        foreach (GameObject o in allTilesList)
        {
            if (Mathf.Approximately(o.transform.position.z, topMostZ))
            {
                tempList.Add(o);
            }
        }
        return tempList;
    }
    public List<GameObject> GetBottomTiles()
    {
        float bottomMostZ = GetBottomMostTile().transform.position.z;
        List<GameObject> tempList = new List<GameObject>();
        GameObject[] allTilesList = GameObject.FindGameObjectsWithTag("TerrainTile");
        foreach (GameObject o in allTilesList)
        {
            if (Mathf.Approximately(o.transform.position.z, bottomMostZ))
            {
                tempList.Add(o);
            }
        }
        return tempList;
    }

    // GetLeftMostTile()
    // Goes through all tile object and compares their x position
    // against the current left-most tile
    public GameObject GetLeftMostTile()
    {
        // The start flag seeds the search with the first tile whatever its x, so the 0 here never
        // wins over real positions. The result is null when no tagged tile exists, and
        // GetLeftTiles then throws on it.
        bool start = false;
        float x = 0;
        GameObject leftMostTile = null;
        GameObject[] allTilesList = GameObject.FindGameObjectsWithTag("TerrainTile");
        foreach (GameObject o in allTilesList)
        {
            // On ties the first tile found is kept; callers use only its x, so any tile of the
            // column serves.
            if (o.transform.position.x < x || start == false)
            {
                start = true;
                x = o.transform.position.x;
                leftMostTile = o;
            }
        }
        return leftMostTile;
    }

    //GetBottomMostTile()
    //Goes through all tile object and compares their z position
    //against the current bottom-most tile
    public GameObject GetBottomMostTile()
    {
        bool start = false;
        float z = 0;
        GameObject bottomMostTile = null;
        GameObject[] allTilesList = GameObject.FindGameObjectsWithTag("TerrainTile");
        foreach (GameObject o in allTilesList)
        {
            if (o.transform.position.z < z || start == false)
            {
                start = true;
                z = o.transform.position.z;
                bottomMostTile = o;
            }
        }
        return bottomMostTile;
    }
    public GameObject GetTopMostTile()
    {
        bool start = false;
        float z = 0;
        GameObject topMostTile = null;
        GameObject[] allTilesList = GameObject.FindGameObjectsWithTag("TerrainTile");
        foreach (GameObject o in allTilesList)
        {
            // Top means greatest z; bottom means least z.
            if (o.transform.position.z > z || start == false)
            {
                start = true;
                z = o.transform.position.z;
                topMostTile = o;
            }
        }
        return topMostTile;
    }

    //GetRightMostTile()
    //Goes through all tile object and compares their x position
    //against the current right-most tile
    public GameObject GetRightMostTile()
    {
        bool start = false;
        float x = 0;
        GameObject rightMostTile = null;
        GameObject[] allTilesList = GameObject.FindGameObjectsWithTag("TerrainTile");
        foreach (GameObject o in allTilesList)
        {
            if (o.transform.position.x > x || start == false)
            {
                start = true;
                x = o.transform.position.x;
                rightMostTile = o;
            }
        }
        return rightMostTile;
    }
}
