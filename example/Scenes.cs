/*
 * Register maps each scene name to a builder, and Engine.Load runs that builder after destroying
 * the old scene's objects. Builders make objects through Add, which attaches the component last,
 * so a MonoBehaviour's Awake has already run when the builder fills in its fields. Start waits for
 * the first Engine.Frame and sees them. Shared pieces come from helper methods: the click sound,
 * the five tester texts and each network node. Objects from Engine.Prefab stay out of the scene
 * list.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes that the game loads by name, with the project's components wired as the
/// scenes would wire them. Art is left out: renderers, texts and sounds stand in for it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Registered under this name in PostProcessing before a material is requested by the same
    /// name.
    /// </summary>
    public const string MotionShader = "Hidden/Post FX/Motion Vectors";

    public static void Register()
    {
        Engine.AddScene("Intro", Intro);
        Engine.AddScene("MainMenu", MainMenu);
        // Options has only the back button, made by the same helper that HowToPlay uses.
        Engine.AddScene("Options", () => Back("Back"));
        Engine.AddScene("HowToPlayScene", HowToPlay);
        Engine.AddScene("ProtoIter2", Level);
        Engine.AddScene("EndMenu", EndMenu);
        Engine.AddScene("CreditsScene", () => Add<CreditScript>("Credits"));
        Engine.AddScene("PostProcessing", PostProcessing);
    }

    static void Intro()
    {
        Add<IntroScript>("Intro");
        Animator animator = Add<Animator>("Character");
        // The AnimationCont drives the Animator on its own object.
        animator.gameObject.AddComponent<AnimationCont>().anim = animator;
        animator.gameObject.AddComponent<KeyEntry>();
    }

    static void MainMenu()
    {
        MainMenuScript menu = Add<MainMenuScript>("MainMenu");
        menu.buttonClick = Sound(menu.gameObject, "Click");
        // These values are set after the HoverMethod's Awake but before its Start.
        HoverMethod playButton = Add<HoverMethod>("PlayButton");
        playButton.maxSize = 1.5f;
        playButton.growFactor = 1;
        playButton.waitTime = 0.5f;
    }

    /// <summary>
    /// Makes an object with a HintScript and a click sound on that same object.
    /// </summary>
    static void Back(string name)
    {
        HintScript hints = Add<HintScript>(name);
        hints.buttonClick = Sound(hints.gameObject, "Click");
    }

    static void HowToPlay()
    {
        Back("Hints");
        Texts(Add<EncryptionTester>("Tester"));
    }

    // Both cipher testers read and write the same five texts.
    static void Texts(Component tester)
    {
        // Each row pairs a public field of the tester with the name of the Text object made for
        // it, so both tester classes must declare these five fields.
        string[,] texts = { { "encryptionInput", "EncryptionInput" }, { "encryptionResult", "EncryptionResult" },
            { "decryptionInput", "DecryptionInput" }, { "decryptionResult", "DecryptionResult" }, { "cipherListUi", "CipherList" } };
        for (int i = 0; i < texts.GetLength(0); i++)
        {
            // GetField without flags finds only public instance fields.
            tester.GetType().GetField(texts[i, 0]).SetValue(tester, Add<Text>(texts[i, 1]));
        }
    }

    static void Level()
    {
        GameManagerScript manager = Add<GameManagerScript>("GameManager");
        manager.scoreText = Add<Text>("ScoreText");
        manager.possibleTargets = new[] { "HELLO WORLD", "MEET AT DAWN", "SEND HELP" };
        manager.baseScore = 100;
        manager.ammountAttemptsToPlay = 10;
        // The music object comes from Engine.Prefab, so it is outside the scene; Sound gives it an
        // AudioSource whose clip is named Music.
        manager.gameMusic = Engine.Prefab("BackgroundAudio");
        Sound(manager.gameMusic, "Music");

        SceneUIHandler sceneUI = Add<SceneUIHandler>("SceneUI");
        // The attempt text lives on the SceneUI object itself.
        sceneUI.globalAttemptText = sceneUI.gameObject.AddComponent<Text>();

        // The visualizer shares the Nodes object with the NodeList.
        NodeConnectionVisualizer visualizer = Add<NodeList>("Nodes").gameObject.AddComponent<NodeConnectionVisualizer>();
        visualizer.nodeConnector = Engine.Prefab("Connector");
        // The connector prefab gets a Renderer and a script holding the active and inactive
        // materials.
        visualizer.nodeConnector.AddComponent<Renderer>();
        NodeConnectorVisualScript connector = visualizer.nodeConnector.AddComponent<NodeConnectorVisualScript>();
        connector.activeMaterial = new Material(null) { name = "Active" };
        connector.inactiveMaterial = new Material(null) { name = "Inactive" };

        // The network is a tree. Center is the root and the only unlocked node, Node1 and Node3
        // hang from Center, and Node2 hangs from Node1.
        Node center = AddNode("Center", new Vector3(0, 0, 0), null, new ReverseCipher());
        center.isCenter = true;
        center.isUnlocked = true;
        Node node1 = AddNode("Node1", new Vector3(8, 0, 0), center, new ShiftAllByXCipher(1));
        AddNode("Node2", new Vector3(8, 0, 8), node1, new ShiftXByYCipher(1, 1));
        AddNode("Node3", new Vector3(-6, 0, 4), center, new ShiftByValueOfPreviousLetter());

        TerrainTiling terrain = Add<TerrainTiling>("Terrain");
        // The camera sits 10 above the origin under Terrain. In the stub, the parent affects only
        // its scale and activity, not its position.
        Camera camera = Add<Camera>("Main Camera", new Vector3(0, 10, 0), terrain.transform);
        // The tag lets Camera.main find this camera.
        camera.gameObject.tag = "MainCamera";
        CameraMovementScript cameraMovement = camera.gameObject.AddComponent<CameraMovementScript>();
        // The target starts at the camera's own position, so the camera has nowhere to move until
        // the target moves.
        cameraMovement.targetPosition = new GameObject("CameraTarget").transform;
        cameraMovement.targetPosition.position = camera.transform.position;
        cameraMovement.moveSpeed = 2;
        // A single starting tile, tagged and scaled 10 by 10, under the Terrain object.
        terrain.initialTerrain = Add<Renderer>("Tile", new Vector3(0, 0, 0), terrain.transform).gameObject;
        terrain.initialTerrain.tag = "TerrainTile";
        terrain.initialTerrain.transform.localScale = new Vector3(10, 1, 10);
        Add<MapDecorationHandler>("MapDecorationHandler").decorations = new[] { Engine.Prefab("Tree"), Engine.Prefab("Rock") };

        foreach (string dishName in new[] { "RadarDish", "RadarDish2" })
        {
            RadarDishMovement dish = Add<RadarDishMovement>(dishName);
            dish._Angle = 30;
            dish._Period = 2;
            // Only the second dish turns the other way.
            dish.reverseDirection = dishName == "RadarDish2";
        }
        // The Console object's tester gets the same five texts as the HowToPlay tester.
        Texts(Add<FentanixEncryptionTester>("Console"));
        TypeClick keyboard = Add<TypeClick>("Keyboard");
        keyboard.someSound = Sound(keyboard.gameObject, "Type");
    }

    /// <summary>
    /// Makes a tagged Node with its parent and cipher and fills its NodeVisuals, with the
    /// connection point 1 unit above the node.
    /// </summary>
    static Node AddNode(string name, Vector3 position, Node parent, Cipher cipher)
    {
        Node node = Add<Node>(name, position);
        node.gameObject.tag = "Node";
        node.parent = parent;
        node.cipher = cipher;
        NodeVisuals visuals = node.gameObject.AddComponent<NodeVisuals>();
        visuals.connectionPoint = new GameObject(name + "Point");
        visuals.connectionPoint.transform.position = position + new Vector3(0, 1, 0);
        visuals.debugText = Add<TextMesh>(name + "DebugText", position, node.transform).gameObject;
        visuals.ring = Add<Renderer>(name + "Ring", position, node.transform).gameObject;
        visuals.glowLight = node.gameObject.AddComponent<Light>();
        visuals.ringSizeStart = 1;
        visuals.ringSizeStop = 3;
        visuals.ui3d = new GameObject(name + "Tooltip");
        // The tooltip starts inactive, so the title, description and header under it are inactive
        // in the hierarchy too.
        visuals.ui3d.SetActive(false);
        visuals.title = Add<TextMesh>(name + "Title", position, visuals.ui3d.transform);
        visuals.description = Add<TextMesh>(name + "Description", position, visuals.ui3d.transform);
        visuals.header = Add<Renderer>(name + "Header", position, visuals.ui3d.transform).gameObject;
        visuals.redHeader = new Material(null) { name = "RedHeader" };
        visuals.greenHeader = new Material(null) { name = "GreenHeader" };
        visuals.sendingSpherePrefab = Engine.Prefab("SendingSphere");
        return node;
    }

    static void EndMenu()
    {
        EndMenuScript endMenu = Add<EndMenuScript>("EndMenu");
        endMenu.scoreText = Add<Text>("ScoreText");
        endMenu.buttonClick = Sound(endMenu.gameObject, "Click");
    }

    static void PostProcessing()
    {
        // Constructing the shader registers it, so a later lookup by this name finds it.
        new Shader(MotionShader);
        ExampleWheelController wheel = Add<Rigidbody>("Wheel").gameObject.AddComponent<ExampleWheelController>();
        wheel.acceleration = 50;
        wheel.motionVectorRenderer = wheel.gameObject.AddComponent<Renderer>();
        wheel.motionVectorRenderer.material = new MaterialFactory().Get(MotionShader);
    }

    /// <summary>
    /// Name, position and parent are set before the component is attached, so a MonoBehaviour's
    /// Awake already sees them.
    /// </summary>
    static T Add<T>(string name, Vector3 position = default, Transform parent = null) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = position;
        gameObject.transform.parent = parent;
        return gameObject.AddComponent<T>();
    }

    static AudioSource Sound(GameObject gameObject, string clip)
    {
        AudioSource source = gameObject.AddComponent<AudioSource>();
        // 11025 samples at 44100 Hz make a 0.25 s clip, so isPlaying stays true for 0.25 s after
        // Play.
        source.clip = AudioClip.Create(clip, 11025, 1, 44100, false);
        return source;
    }
}
