/*
 * Replays the ProtoIter2 level, or reaches it from the main menu, and checks the level scripts by
 * reading scene objects, labels, materials and transforms after short waits that let frames run.
 * Exceptions thrown by the scripts are read from Engine.Reported as strings, so several tests
 * assert that this list is empty or holds one exact message.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void GameManagerScoresUnlockedNodesAndPicksTargets()
    {
        Game.Play("ProtoIter2", "wait 0.1");
        // The starting label has a colon after INFLUENCE, while the label written after a score
        // change does not.
        Assert.Equal("INFLUENCE: 0", Game.Text("ScoreText"));
        GameManagerScript manager = Game.Get<GameManagerScript>("GameManager");
        Assert.Contains(manager.GetTargetMessage(), manager.possibleTargets);
        Assert.Single(Engine.Objects, o => o.name == "BackgroundAudio(Clone)");
        // Two attempts earn 5 - 2 = 3 times the base score, and five or more at least once.
        Game.Do("call GameManager NodeUnlocked 2");
        Assert.Equal(300, manager.GetScore());
        // With the base of 100 implied by the 300 above, 5 attempts give 5 - 5 = 0, which is
        // raised to 1, so 100 is added once: 300 + 100 = 400.
        Game.Do("call GameManager NodeUnlocked 5");
        Assert.Equal(400, manager.GetScore());
        Assert.Equal("INFLUENCE 400", Game.Text("ScoreText"));
        Assert.Empty(Engine.Reported);
    }

    [Fact]
    public void AttemptsLeftCountDownAndTheLastOneEndsTheLevel()
    {
        Game.Play("MainMenu", "wait 0.1", "call MainMenu LoadMainLevel", "wait 0.3");
        Assert.Equal("ATTEMPTS LEFT: 10", Game.Text("SceneUI"));
        Game.Do("call GameManager AddGlobalAttemptCounter", "wait 0.02");
        Assert.Equal("ATTEMPTS LEFT: 9", Game.Text("SceneUI"));
        // After 1 + 8 calls one attempt is left, so the level stays loaded; the tenth call ends
        // it.
        for (int i = 0; i < 8; i++) Game.Do("call GameManager AddGlobalAttemptCounter");
        Game.Do("wait 0.02");
        Assert.NotNull(GameObject.Find("GameManager"));
        Game.Do("call GameManager AddGlobalAttemptCounter", "wait 0.02");
        Assert.NotNull(GameObject.Find("EndMenu"));
    }

    [Fact]
    public void ALevelLoadedAgainShowsAttemptsThroughItsOwnHandler()
    {
        // Loading the level again brings a fresh handler, which takes over the static instance and
        // shows the counter back at 10, even though one attempt was spent before the reload.
        Game.Play("ProtoIter2", "wait 0.1", "call GameManager AddGlobalAttemptCounter", "load ProtoIter2", "wait 0.02");
        Assert.Same(Game.Get<SceneUIHandler>("SceneUI"), SceneUIHandler.instance);
        Assert.Equal("ATTEMPTS LEFT: 10", Game.Text("SceneUI"));
    }

    [Fact]
    public void NodeListGathersTheNodesAndFindsTheCenter()
    {
        Game.Play("ProtoIter2", "wait 0.02");
        NodeList list = NodeList.instance;
        // The center is found by its isCenter flag, as the failing lookup below shows.
        Assert.Equal(new[] { "Center", "Node1", "Node2", "Node3" }, list.nodes.Select(n => n.name));
        Assert.Same(Game.Get<Node>("Center"), list.GetCenterNode());
        // A second list destroys its own object and leaves the first as the instance.
        new GameObject("SecondList").AddComponent<NodeList>();
        Game.Do("wait 0.02");
        Assert.Null(GameObject.Find("SecondList"));
        Assert.Same(list, NodeList.instance);
        Game.Do("set Center Node isCenter false", "call Nodes GetCenterNode");
        // With no node flagged as center, the lookup throws, and the exception arrives as the only
        // report.
        Assert.Equal("Exception: No center node is set", Assert.Single(Engine.Reported));
    }

    [Fact]
    public void ConnectorsRunHalfwayToTheParentAndShowTheChildsState()
    {
        Game.Play("ProtoIter2", "wait 0.02");
        NodeConnectorVisualScript connector = Game.Get<NodeVisuals>("Node1").connector.GetComponent<NodeConnectorVisualScript>();
        Assert.Same(Game.Get<Node>("Center"), connector.target);
        // Node1's point (8, 1, 0) and the center's (0, 1, 0) are 8 apart along -x.
        Transform link = connector.transform;
        // The connector sits at the midpoint, (8 + 0) / 2 = 4 on x, and is stretched along z by
        // the full 8 units with a thickness of 0.1.
        Assert.Equal(new Vector3(4, 1, 0).ToString(), link.position.ToString());
        Assert.Equal(new Vector3(0.1f, 0.1f, 8).ToString(), link.localScale.ToString());
        // The forward axis z, turned by the connector's rotation, points along -x, from the child
        // toward the center.
        Assert.Equal(new Vector3(-1, 0, 0).ToString(), (link.localRotation * new Vector3(0, 0, 1)).ToString());
        Assert.Equal("Inactive", connector.GetComponent<Renderer>().material.name);
        Game.Do("set Node1 Node isUnlocked true", "call Nodes RecalculateConnections", "wait 0.02");
        // Recalculating destroys the old connector, which then compares equal to null, and builds
        // three new connectors, one for each of the three non-center nodes.
        Assert.True(connector.gameObject == null);
        Assert.Equal(3, Engine.Objects.Count(o => o.name == "Connector(Clone)"));
        NodeConnectorVisualScript rebuilt = Game.Get<NodeVisuals>("Node1").connector.GetComponent<NodeConnectorVisualScript>();
        Assert.True(rebuilt.isActiveConnection);
        Assert.Equal("Active", rebuilt.GetComponent<Renderer>().material.name);
    }

    [Fact]
    public void NodeVisualsShowTheCipherTheTooltipAndTheSelection()
    {
        Game.Play("ProtoIter2", "wait 0.02");
        Assert.Equal("Node1\nCipher:\nShift all letters by 1", Game.Get<TextMesh>("Node1DebugText").text);
        Game.Do("call Node1 ShowToolTip", "call Center ShowToolTip", "wait 0.02");
        Assert.Equal("NODE LOCKED", Game.Get<TextMesh>("Node1Title").text);
        Assert.Equal("Solve this node to discover the cipher!", Game.Get<TextMesh>("Node1Description").text);
        Assert.Equal("RedHeader", Game.Get<Renderer>("Node1Header").material.name);
        Assert.Equal("COMMAND CENTER", Game.Get<TextMesh>("CenterTitle").text);
        Assert.Equal("This is you!", Game.Get<TextMesh>("CenterDescription").text);
        Game.Do("set Node1 Node isUnlocked true", "wait 0.02");
        Assert.Equal("NODE UNLOCKED", Game.Get<TextMesh>("Node1Title").text);
        Assert.Equal("Shift all letters by 1", Game.Get<TextMesh>("Node1Description").text);
        Assert.Equal("GreenHeader", Game.Get<Renderer>("Node1Header").material.name);
        Game.Do("call Node1 HideToolTip");
        Assert.Null(GameObject.Find("Node1Tooltip"));

        Game.Do("set Node2 NodeVisuals isSelected true", "wait 1");
        GameObject ring = GameObject.Find("Node2Ring");
        // The ring stands at height 0, its scale swings as 2 plus the sine of the game time, and
        // the selected node's light is set to 10.
        Assert.Equal(new Vector3(8, 0, 8).ToString(), ring.transform.position.ToString());
        Assert.Equal(2 + Mathf.Sin(Time.time), ring.transform.localScale.x, 4);
        Assert.Equal(10, Game.Get<Light>("Node2").intensity);
        Game.Do("set Node2 NodeVisuals isSelected false", "wait 0.02");
        Assert.Null(GameObject.Find("Node2Ring"));
    }

    [Fact]
    public void SendingAnimationSendsThreeSpheresApart()
    {
        Game.Play("ProtoIter2", "wait 0.02", "call Center ShowSendingAnimation");
        GameObject sphere = Assert.Single(Engine.Objects, o => o.name == "SendingSphere(Clone)");
        // The first sphere appears at once at the center's point, and 0.68 seconds later there is
        // still no second one.
        Assert.Equal(new Vector3(0, 1, 0).ToString(), sphere.transform.position.ToString());
        Game.Do("wait 0.68");
        Assert.Single(Engine.Objects, o => o.name == "SendingSphere(Clone)");
        Game.Do("wait 0.04", "wait 0.7", "wait 5");
        Assert.Equal(3, Engine.Objects.Count(o => o.name == "SendingSphere(Clone)"));
    }

    [Fact]
    public void TerrainShiftsTheRowOrColumnFurthestBehind()
    {
        Game.Play("ProtoIter2", "wait 0.02");
        Assert.Equal("-10 0 10", Columns(p => p.x));
        // The tiles start in columns -10, 0 and 10. A position 11 units past the middle column
        // makes the column furthest behind jump ahead by 30, so -10 becomes 20. The camera is
        // moved too, since on its own it closes only a small part of the gap each frame.
        Game.Do("set CameraTarget Transform position 11,10,0", "set Main_Camera Transform position 11,10,0", "wait 0.02");
        Assert.Equal("0 10 20", Columns(p => p.x));
        // Moving back to -1, which is 11 units behind the new middle at 10, sends the 20 column
        // back to -10; the z moves below repeat this for rows.
        Game.Do("set CameraTarget Transform position -1,10,0", "set Main_Camera Transform position -1,10,0", "wait 0.02");
        Assert.Equal("-10 0 10", Columns(p => p.x));
        Game.Do("set CameraTarget Transform position -1,10,11", "set Main_Camera Transform position -1,10,11", "wait 0.02");
        Assert.Equal("0 10 20", Columns(p => p.z));
        Game.Do("set CameraTarget Transform position -1,10,-1", "set Main_Camera Transform position -1,10,-1", "wait 0.02");
        Assert.Equal("-10 0 10", Columns(p => p.z));
        Assert.Empty(Engine.Reported);
    }

    // The distinct x or z values of the nine tiles, each standing three times.
    static string Columns(System.Func<Vector3, float> axis)
    {
        float[] values = GameObject.FindGameObjectsWithTag("TerrainTile").Select(t => axis(t.transform.position)).ToArray();
        Assert.Equal(9, values.Length);
        // Three tiles for each distinct value shows that the nine tiles still form a whole 3 by 3
        // grid along that axis.
        Assert.All(values.GroupBy(v => v), g => Assert.Equal(3, g.Count()));
        return string.Join(" ", values.Distinct().OrderBy(v => v));
    }

    [Fact]
    public void TerrainThrowsWithoutAMapDecorationHandler()
    {
        Game.Play("ProtoIter2");
        // The handler is renamed before the first frame, so the terrain's lookup by that name
        // fails and its exception is the only report.
        GameObject.Find("MapDecorationHandler").name = "Decorations";
        Game.Do("wait 0.02");
        Assert.Equal("Exception: Could not find object named MapDecorationHandler.", Assert.Single(Engine.Reported));
    }

    [Fact]
    public void DecorationsStandOnTheNineTilesAfterAShift()
    {
        Game.Play("ProtoIter2", "wait 0.02");
        Assert.Equal(TilePositions(), DecorationPositions());
        // Only the target moves here, so the camera follows over three seconds, and the terrain
        // must shift at least twice before a tile reaches x = 30; the decorations must still match
        // the tiles afterwards.
        Game.Do("set CameraTarget Transform position 30,10,0", "wait 3");
        Assert.Contains("(30, 0, 0)", TilePositions());
        Assert.Equal(TilePositions(), DecorationPositions());
    }

    static string TilePositions()
    {
        // The positions are sorted as strings, so the comparison ignores the order in which
        // objects are found.
        return string.Join(" ", GameObject.FindGameObjectsWithTag("TerrainTile").Select(t => t.transform.position.ToString()).OrderBy(p => p));
    }

    static string DecorationPositions()
    {
        return string.Join(" ", Engine.Objects.Where(o => o.name == "Tree(Clone)" || o.name == "Rock(Clone)").Select(t => t.transform.position.ToString()).OrderBy(p => p));
    }

    [Fact]
    public void CameraMovesAFractionOfTheWayToItsTarget()
    {
        Game.Play("ProtoIter2", "set CameraTarget Transform position 10,10,0", "wait 0.02");
        // deltaTime 0.02 times moveSpeed 2 is 4% of the 10 units.
        Assert.Equal(0.4f, Game.Get<Camera>("Main Camera").transform.position.x, 4);
    }

    [Fact]
    public void RadarDishesSwingAsMirroredSines()
    {
        Game.Play("ProtoIter2", "wait 1.5");
        // A pure turn about y by an angle a has a y component of sin(a/2), so the mirrored dish at
        // -a is checked by negating the expected y; the swing reaches 30 degrees each way.
        Quaternion expected = Quaternion.Euler(new Vector3(0, Mathf.Sin(Time.time / 2) * 30, 0));
        Assert.Equal(expected.y, GameObject.Find("RadarDish").transform.localRotation.y, 4);
        Assert.Equal(-expected.y, GameObject.Find("RadarDish2").transform.localRotation.y, 4);
    }

    [Fact]
    public void KeyboardPlaysItsTypingSound()
    {
        Game.Play("ProtoIter2", "wait 0.02", "call Keyboard OnClick");
        Assert.True(Game.Get<AudioSource>("Keyboard").isPlaying);
    }
}
