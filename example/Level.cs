using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The example's level, built in code: the game's scripts on objects, wired as the engine's scene loader would wire
/// them, laid along one route that runs north (+z) from the start.
/// </summary>
public class Level
{
    public static readonly string[] Elements = { "fire", "air", "water", "earth" };

    public GameObject player;
    public PlayerController controller;
    public Transform cameraHolder;
    public AudioSource walkingSound, jumpSound;
    public PlayerMagnet playerMagnet;
    public Inventory inventory;
    public InvSlot[] slots = new InvSlot[4];
    public DialogueManager dialogue;
    public Character[] characters = new Character[4];
    public Altar[] altars = new Altar[4];
    public GateOpener gate;
    public Transform leftDoor, rightDoor;
    public Checkpoint[] checkpoints = new Checkpoint[2];
    public Rigidbody magneticBody;
    public SlideShowManager slideShow;
    public GameObject fade;
    public SpriteRotate billboard;

    public Level()
    {
        Engine.Reset();
        Make("Floor", 0, -0.5f, 45).AddComponent<BoxCollider>().size = new Vector3(12, 1, 102);

        // The player stands at the start, looking north.
        player = Make("Player", 0, 1, 0);
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        // The scripts take the pivot to stand a metre above the ground.
        player.AddComponent<SphereCollider>().radius = 1;
        cameraHolder = Make("Camera Holder", 0, 0.6f, 0, player.transform).transform;
        GameObject camera = Make("Main Camera", 0, 0, 0, cameraHolder);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        walkingSound = player.AddComponent<AudioSource>();
        jumpSound = player.AddComponent<AudioSource>();
        controller = Wire(player.AddComponent<PlayerController>(), "cameraHolder", cameraHolder, "WalkingSound", walkingSound, "JumpSound", jumpSound);
        // These walk 3 and sprint 5 metres a second, and jump a metre.
        controller.walkSpeed = 3;
        controller.sprintSpeed = 5;
        controller.jumpForce = 30;
        playerMagnet = player.AddComponent<PlayerMagnet>();

        // The screen: inventory slots, dialogue box, slideshow and fade.
        GameObject ui = Make("Inventory UI", 0, 0, 0);
        for (int i = 0; i < 4; i++)
        {
            GameObject slot = Make("Slot " + (i + 1), 0, 0, 0, ui.transform);
            slot.AddComponent<Image>();
            slots[i] = slot.AddComponent<InvSlot>();
        }
        inventory = Wire(Make("Inventory", 0, 0, 0).AddComponent<Inventory>(), "uIManager", ui.AddComponent<InventoryUIManager>());
        GameObject box = Make("Dialogue Box", 0, 0, 0);
        dialogue = Wire(box.AddComponent<DialogueManager>(), "playerController", controller);
        dialogue.nameText = Make("Name", 0, 0, 0, box.transform).AddComponent<TMP_Text>();
        dialogue.dialogueText = Make("Sentence", 0, 0, 0, box.transform).AddComponent<TMP_Text>();
        GameObject show = Make("Slideshow", 0, 0, 0);
        slideShow = Wire(show.AddComponent<SlideShowManager>(), "playerController", controller);
        slideShow.slideImage = show.AddComponent<Image>();
        show.SetActive(false);
        StartScene start = Make("Start Scene", 0, 0, 0).AddComponent<StartScene>();
        start.scene = new Scene { textures = new[] { Texture("intro 1"), Texture("intro 2") } };
        start.slideShowManager = slideShow;
        fade = Make("Black", 0, 0, 0);
        fade.AddComponent<Image>().color = new Color(0, 0, 0, 1);
        Wire(Make("Screen Fade", 0, 0, 0).AddComponent<ScreenFadeMan>(), "blackImageObj", fade);

        // Checkpoints at the start and after the magnet.
        CheckPointManager manager = Wire(Make("Checkpoint Manager", 0, 0, 0).AddComponent<CheckPointManager>(), "player", player);
        for (int i = 0; i < 2; i++)
        {
            GameObject point = Make("Checkpoint " + (i + 1), 0, 1, 72 * i);
            Trigger(point, 1);
            checkpoints[i] = Wire(point.AddComponent<Checkpoint>(), "checkpointManager", manager);
        }

        // West of the route a signpost, east a billboard and the NPC.
        GameObject sign = Make("Signpost", -2, 0.5f, 6);
        Trigger(sign, 2.5f);
        Wire(sign.AddComponent<DialogueTrigger>(), "dialog", Say(sign, "Signpost", "Four spirits wait ahead.", "Bring each head to its altar."), "dialogueManager", dialogue);
        GameObject post = Make("Billboard", 2, 0.5f, 6);
        post.AddComponent<SpriteRenderer>();
        billboard = Wire(post.AddComponent<SpriteRotate>(), "texture", Texture("billboard"));
        GameObject npc = Make("Npc", 2, 0.5f, 12);
        Trigger(npc, 2.5f);
        npc.AddComponent<Npc>().Player = controller;
        npc.AddComponent<NpcInteraction>();

        // The four characters west of the route, then their altars east of it and the gate beyond.
        GameObject gateObject = Make("Gate", 0, 0, 84);
        leftDoor = Make("Gate Door Left", -1.5f, 1, 0, gateObject.transform).transform;
        rightDoor = Make("Gate Door Right", 1.5f, 1, 0, gateObject.transform).transform;
        gate = Wire(gateObject.AddComponent<GateOpener>(), "GateDoorLeft", leftDoor.gameObject, "GateDoorRight", rightDoor.gameObject);
        for (int i = 0; i < 4; i++)
        {
            string element = Elements[i];
            GameObject character = Make(element + " spirit", -2, 0.5f, 18 + 6 * i);
            character.AddComponent<SpriteRenderer>();
            Trigger(character, 2.5f);
            Head head = Make(element, 0, 0, 0, character.transform).AddComponent<Head>();
            head.Name = element;
            head.Texture = Texture(element + " head");
            characters[i] = Wire(character.AddComponent<Character>(), "texture", Texture(element), "headlessTexture", Texture(element + " headless"));
            Dialog words = Say(character, element + " spirit", "I kept my head for you.", "Lay it on the " + element + " altar.");
            Wire(characters[i], "diaTriger", Wire(character.AddComponent<DialogueTrigger>(), "dialog", words, "dialogueManager", dialogue));

            GameObject altar = Make(element + " altar", 2, 0.5f, 42 + 6 * i);
            Make("HeadPosition", 0, 1, 0, altar.transform);
            Trigger(altar, 2.5f);
            altars[i] = Wire(altar.AddComponent<Altar>(), "gate", gate);
            altars[i].headName = element;
        }

        // A fixed magnet east of the route and a loose magnetic body of the other type north of it.
        GameObject block = Make("Magnet", 4.5f, 0.5f, 66);
        block.AddComponent<BoxCollider>();
        block.AddComponent<Magnet>();
        GameObject body = Make("Magnetic Body", 4.5f, 0.5f, 69.5f);
        magneticBody = body.AddComponent<Rigidbody>();
        body.AddComponent<SphereCollider>(); // the magnet's range, which Magnet.Start makes a trigger
        body.AddComponent<SphereCollider>();
        body.AddComponent<Magnet>().Type = Magnet.MagnetType.Negative;

        // A slide before the gate, and the last slideshow behind it.
        GameObject hint = Make("Scene Trigger", 0, 0.5f, 78);
        Trigger(hint, 3);
        Wire(hint.AddComponent<SceneTrigger>(), "scene", new Scene { textures = new[] { Texture("gate ahead") } }, "slideShowManager", slideShow);
        GameObject end = Make("End Trigger", 0, 0.5f, 90);
        Trigger(end, 3);
        Wire(end.AddComponent<EndTrigger>(), "scene", new Scene { textures = new[] { Texture("ending") }, End = true }, "slideShowManager", slideShow);
    }

    static GameObject Make(string name, float x, float y, float z, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    // Sets fields as the Inspector does, private [SerializeField] ones included.
    static T Wire<T>(T component, params object[] fields) where T : Component
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            component.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
        }
        return component;
    }

    static void Trigger(GameObject g, float radius)
    {
        SphereCollider trigger = g.AddComponent<SphereCollider>();
        trigger.isTrigger = true;
        trigger.radius = radius;
    }

    static Dialog Say(GameObject g, string speaker, params string[] sentences)
    {
        Dialog dialog = g.AddComponent<Dialog>();
        dialog.nameDia = speaker;
        dialog.sentences = sentences;
        return dialog;
    }

    // A blank placeholder named for what it shows.
    static Texture2D Texture(string name) => new Texture2D(1, 1) { name = name };
}
