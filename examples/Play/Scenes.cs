/*
 * The scenes that the scripts load, built as the engine's scene files would: each builder makes the
 * scene's objects, adds the project's components and sets their fields, private serialized ones
 * by reflection as the engine's loader does. The assets are made once, in Register.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Inventory.Model;
using Inventory.UI;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Register has to run before the first LoadScene. It fills the asset fields that the builders read
/// and registers each builder under its scene name. SceneManager.LoadScene then runs the builder
/// again on every load of that name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These assets are made once in Register. Every load of MainScene therefore hands the same
    /// inventory and item assets to its components, and anything already added to the inventory
    /// survives a reload.
    /// </summary>
    private static InventorySo inventory;
    private static ItemSo bedroomKey;
    private static ItemSo secondFloorKey;
    private static ItemSo puzzlePiece;
    private static EquippableItemSo sword;
    private static ItemParameterSo durability;

    public static void Register()
    {
        inventory = Asset<InventorySo>("PlayerInventory");
        bedroomKey = Asset<ItemSo>("BedroomKey");
        secondFloorKey = Asset<ItemSo>("SecondFloorKey");
        puzzlePiece = Asset<ItemSo>("PuzzlePiece");
        // Only the puzzle piece stacks. InventorySo.AddItem keeps up to five pieces in one slot;
        // every other item takes a slot per unit.
        puzzlePiece.IsStackable = true;
        puzzlePiece.MaxStackSize = 5;
        sword = Asset<EquippableItemSo>("Sword");
        durability = Asset<ItemParameterSo>("Durability");
        Asset<CharacterStatHealthModifierSo>("HealthPotion");
        Asset<CharacterStatHealthModifierSo1>("BigHealthPotion");

        SceneManager.Register("MainMenuScene", MainMenuScene);
        SceneManager.Register("CutScene1", () => Add<CutScene>(Make("CutScene", null), ("SceneName", "MainScene"), ("times", 3f)));
        SceneManager.Register("MainScene", MainScene);
        SceneManager.Register("CutSceneEnd", CutSceneEnd);
        // The cutaway scenes differ only in script type and in the names of their sound fields,
        // which Cutaway sets by name.
        SceneManager.Register("DoorScene", () => Cutaway<OpenDoor>("DoorScene", "doorOpen", "doorClose"));
        SceneManager.Register("OpenDoorScene", () => Cutaway<OpenLockDoor>("OpenDoorScene", "doorOpen", "doorClose"));
        SceneManager.Register("LockDoorScene", () => Cutaway<LockDoor>("LockDoorScene", "doorSound"));
        SceneManager.Register("UpLadderScene", () => Cutaway<LadderUp>("UpLadderScene", "ladderSound1", "ladderSound2"));
        SceneManager.Register("DownLadderScene", () => Cutaway<LadderDown>("DownLadderScene", "ladderSound1", "ladderSound2"));
        SceneManager.Register("PuzzleScene", PuzzleScene);
    }

    private static void MainMenuScene()
    {
        // Program.Step finds these buttons with GameObject.Find by object name, so a step
        // containing the word Play invokes menu.PlayGame on its first frame.
        MainMenu menu = Add<MainMenu>(Make("MainMenu", null));
        ClickTo(Make("Play", null), menu.PlayGame);
        ClickTo(Make("Exit", null), menu.ExitGame);
    }

    private static void CutSceneEnd()
    {
        EndScene end = Add<EndScene>(Make("EndScene", null));
        // ClickTo returns the button's GameObject, and that object is what the private ContinueBtn
        // field receives.
        Set(end, ("ContinueBtn", ClickTo(Make("Continue", null), end.BtnCon)));
    }

    private static void MainScene()
    {
        // The same UI root is passed to every door as CanvaOff and to StartP as uii, so all these
        // scripts act on one object.
        GameObject ui = Make("UI", null, typeof(Canvas));
        // Each slider is a child of ui, so while ui is inactive the sliders fail activeInHierarchy
        // too.
        Slider Bar(string name) => Make(name, ui, typeof(Slider)).GetComponent<Slider>();
        Add<HealthBar>(ui, ("Health", Bar("HealthSlider")), ("EaseHealth", Bar("EaseHealthSlider")),
            ("HealEff", Hidden(Make("HealEffect", ui))), ("MaxHealth", 100f), ("lerpSpeed", 0.1f));
        Add<StaminaBar>(ui, ("Stamina", Bar("StaminaSlider")), ("EaseStamina", Bar("EaseStaminaSlider")),
            ("MaxStamina", 1000), ("lerpSpeed", 0.1f));

        // Program.Touch finds this object by the name Player and sends trigger messages only while
        // its BoxCollider is enabled.
        GameObject player = Make("Player", null, typeof(Animator), typeof(Rigidbody), typeof(BoxCollider));
        player.tag = "Player";
        Add<PlayerControl>(player, ("Player", player), ("RotateSpeed", 90), ("MoveSpeed", 2), ("RunningSpeed", 5),
            ("Runcost", 5), ("Stepgrass", Sound(player)), ("Rungrass", Sound(player)), ("getDamge", Sound(player)),
            ("Blood", Hidden(Make("PlayerBlood", player))));
        Add<PlayerSound>(player, ("stepGrass", Sound(player)), ("runGrass", Sound(player)), ("getDamage", Sound(player)));
        // PickupSystem gets the shared inventory asset and a hidden InventoryFull object under the
        // UI root.
        Add<PickupSystem>(player, ("InventoryData", inventory), ("inventoryFull", Hidden(Make("InventoryFull", ui))));

        // The weapon is a child of the player. Program.Touch looks it up by the name Weapon as the
        // second collider, so touching an object also exchanges trigger messages with this
        // HitBox-tagged collider.
        GameObject weapon = Make("Weapon", player, typeof(BoxCollider), typeof(Animator));
        weapon.tag = "HitBox";
        // Pickaxe starts inactive, so GameObject.Find skips it while it stays hidden.
        // WeaponControl and AgentWeapon get these same four objects in the same order.
        GameObject[] hands = { Make("StickWood", weapon), Make("Axe", weapon), Hidden(Make("Pickaxe", weapon)), Make("Sword", weapon) };
        Add<WeaponControl>(weapon, ("Player", player), ("inventory", Hidden(Make("InventoryPanel", ui))),
            ("woodStick", hands[0]), ("axe", hands[1]), ("pickaxe", hands[2]), ("sword", hands[3]),
            ("attackS", Sound(weapon)), ("attackCost", 10));
        // Both parameter lists key on the one durability asset. ItemParameter equality compares
        // only that asset, so an entry of one list is found in the other whatever its value.
        Add<AgentWeapon>(player, ("weaponInHand1", hands[0]), ("weaponInHand2", hands[1]), ("weaponInHand3", hands[2]),
            ("weaponInHand4", hands[3]), ("weapon", sword), ("inventoryData", inventory),
            ("parametersToModify", new List<ItemParameter> { new ItemParameter { itemParameter = durability, value = 5 } }),
            ("itemCurrentState", new List<ItemParameter> { new ItemParameter { itemParameter = durability, value = 100 } }));

        GameObject canvas = Make("InventoryCanvas", null, typeof(RectTransform), typeof(Canvas));
        GameObject dragged = Make("DraggedItem", Make("MouseFollower", canvas, typeof(MouseFollower)));
        // The item image starts hidden; UIInventoryItem.SetData activates it when it shows a
        // sprite.
        Add<UIInventoryItem>(dragged, ("itemImage", Hidden(Make("ItemImage", dragged, typeof(Image))).GetComponent<Image>()),
            ("quantityTxt", Make("ItemQuantity", dragged, typeof(Text)).GetComponent<Text>()));

        GameObject mainCamera = Make("MainCamera", null, typeof(Camera));
        mainCamera.transform.position = new Vector3(0, 2, -5);
        Add<CameraFollow>(mainCamera, ("target", player.transform));
        // Camera2 starts inactive, while the main camera and the intro camera start active.
        Add<CameraChange>(Make("CameraZone", null, typeof(BoxCollider)), ("FromCamera", mainCamera),
            ("ToCamera", Hidden(Make("Camera2", null, typeof(Camera)))));
        GameObject introPlayer = Make("IntroPlayer", null, typeof(Animator));
        Add<StartP>(introPlayer, ("Player", player), ("PlayerAnim", introPlayer),
            ("CamStart", Make("IntroCamera", null, typeof(Camera))), ("ToCam", mainCamera), ("uii", ui));

        GameObject death = Make("DeathScreen", null);
        // Restart carries a Button, so Program.Step treats the word Restart as a click rather than
        // a touch.
        Add<DeathScene>(death, ("imageBG", Make("DeathBackground", death)), ("deathFade", Make("DeathFade", death)),
            ("youdied", Make("YouDied", death)), ("btnRe", Make("Restart", death, typeof(Button), typeof(restartBtn))),
            ("udied", Sound(death)));
        // ReturnToMenu is a child of the hidden pause menu. GameObject.Find cannot reach it until
        // something activates pauseMenu.
        GameObject pauseMenu = Hidden(Make("PauseMenu", null));
        PauseGame pause = Add<PauseGame>(Make("Pause", null), ("pauseMenu", pauseMenu));
        ClickTo(Make("ReturnToMenu", pauseMenu), pause.returntoMainMenu);

        // Each key is a pickup tagged Item, with a collider that Program.Touch can send trigger
        // messages to.
        Add<KeySystem>(Make("Keys", null), ("KeyBedroom", Pickup("BedroomKey", bedroomKey)),
            ("KeySecondFloor", Pickup("SecondFloorKey", secondFloorKey)));
        KeyPuzzleSystem pieces = Add<KeyPuzzleSystem>(Make("PuzzlePieces", null));
        foreach (int n in new[] { 1, 2, 4, 6, 9 })
        {
            // Each piece goes into the field named puzzleP plus its number. Only these five
            // numbers are filled, so the script must declare exactly these names or one of its
            // base types must.
            Set(pieces, ("puzzleP" + n, Pickup("PuzzlePiece" + n, puzzlePiece)));
        }

        // Doors stand two units apart along x at z 10, each with its own named spot objects made
        // in Door.
        Door<MoveObjects>("Door", 0, player, ui);
        // ColOpen and Scenename are set on the returned script after Door has filled the shared
        // fields.
        Door<MoveObjectLockDoor>("BedroomDoor", 2, player, ui).ColOpen = Make("BedroomDoorOpen", null, typeof(BoxCollider));
        Door<MoveObjectLockDoor1>("SecondFloorDoor", 4, player, ui).ColOpen = Make("SecondFloorDoorOpen", null, typeof(BoxCollider));
        Door<MoveObjectLockDoorr>("LockedDoor", 6, player, ui);
        Door<MoveObjectLadder>("LadderUp", 8, player, ui).Scenename = "UpLadderScene";
        Door<MoveObjectLadder>("LadderDown", 10, player, ui).Scenename = "DownLadderScene";
        Door<PuzzleScreen>("PuzzleTable", 12, player, ui);
        // The teleport target is a bare marker at (0, 5, 30).
        Add<ChangePosition>(Make("Teleport", null, typeof(BoxCollider)), ("Player", player),
            ("targetPosition", Point("TeleportTarget", 0, 5, 30)));
        Add<FollowScript>(Make("Ghost", null), ("targetObj", Point("GhostTarget", 100, 0, 0)), ("moveSpeed", 1));
        GameObject scare = Make("ScareZone", null, typeof(BoxCollider));
        // The scare zone is passed to Trigger as its own trigger field; the model is a separate
        // root object.
        Add<Trigger>(scare, ("trigger", scare), ("model", Make("ScareModel", null)));
        GameObject whisper = Make("SoundZone", null, typeof(BoxCollider));
        GameObject whisperModel = Make("SoundModel", null);
        Add<SoundTrigger>(whisper, ("trigger", whisper), ("model", whisperModel), ("soundFx", Sound(whisperModel)));

        // The enemy and the boss both start at (0, 0, 20). Each script gets its own set of sound
        // field names.
        Set(Monster<EnemyScript>("Enemy", player, "EnDeathS"), ("MaxEnemyHealth", 1000f), ("FromDamage", 0.5f));
        Set(Monster<BossScript>("Boss", player, "DeathS", "SlainS"), ("MaxEnemyHealth", 2000f), ("FromDamage", 1f),
            ("SlainUI", Make("SlainBanner", ui)));
    }

    private static void PuzzleScene()
    {
        PuzzleSys puzzle = Add<PuzzleSys>(Make("PuzzleBoard", null));
        foreach (int n in new[] { 1, 2, 4, 6, 9 })
        {
            // Piece n starts hidden at (n, -5, 0), and its slot sits at (n, 0, 0).
            // Program.PuzzlePiece only picks active pieces, so a piece's word moves nothing until
            // some script shows it.
            Set(puzzle, ("puzzle" + n, Hidden(Point("Piece" + n, n, -5, 0).gameObject)), ("target" + n, Point("Slot" + n, n, 0, 0)));
        }
        // ClickTo is given no listener here, so these buttons' onClick starts empty. The Continue
        // and ExitPuzzleScene scripts are added to the same objects.
        Add<Continue>(ClickTo(Make("Continue", null), null), ("notpass", Hidden(Make("NotPass", null))));
        Add<ExitPuzzleScene>(ClickTo(Make("Exit", null), null));
    }

    // A door, ladder or puzzle trigger that parks the player at its safe spot and moves it on.
    private static T Door<T>(string name, float x, GameObject player, GameObject ui) where T : MonoBehaviour
    {
        GameObject door = Make(name, null, typeof(BoxCollider));
        door.transform.position = new Vector3(x, 0, 10);
        // Every door type receives the player and the UI root. Set would fail on a type that
        // declares neither field, nor any base type of it.
        T script = Add<T>(door, ("Player", player), ("CanvaOff", ui));
        // Type.GetField without binding flags sees only public instance and static fields. So only
        // spots that a door type declares as public fields get filled.
        string[] spots = { "safeTarget", "Target", "Target1", "returnTarget" };
        for (int i = 0; i < spots.Length; i++)
        {
            if (typeof(T).GetField(spots[i]) != null)
            {
                // Spot i sits at z 10 + 2i, and safeTarget (i = 0) is also dropped to y -100. For
                // example, BedroomDoor at x 2 gets BedroomDoor.Target at (2, 0, 12) and
                // BedroomDoor.returnTarget at (2, 0, 16).
                Set(script, (spots[i], Point($"{name}.{spots[i]}", x, i == 0 ? -100 : 0, 10 + 2 * i)));
            }
        }
        if (typeof(T).GetField("ColLock") != null)
        {
            // ColLock, where a door type declares it publicly, receives the door's own collider
            // object.
            Set(script, ("ColLock", door));
        }
        return script;
    }

    private static T Monster<T>(string name, GameObject player, params string[] sounds) where T : MonoBehaviour
    {
        // The NavMeshAgent is created with the body so it can be handed to navmeshEnemy.
        GameObject body = Make(name, null, typeof(Animator), typeof(NavMeshAgent), typeof(Rigidbody), typeof(BoxCollider));
        body.tag = "Enemy";
        body.transform.position = new Vector3(0, 0, 20);
        // The hit box and the blood are children of the body; the blood starts hidden.
        T script = Add<T>(body, ("Enemy", body), ("navmeshEnemy", body.GetComponent<NavMeshAgent>()), ("player", player.transform),
            ("hitBox", Make(name + "HitBox", body)), ("blood", Hidden(Make(name + "Blood", body))));
        foreach (string sound in sounds)
        {
            // Each sound name becomes a field holding a new AudioSource on the body. This is why
            // Monster takes the names as parameters.
            Set(script, (sound, Sound(body)));
        }
        return script;
    }

    // A scene played over the level: its script, its sounds and, for a door, the door it animates.
    private static void Cutaway<T>(string scene, params string[] sounds) where T : MonoBehaviour
    {
        GameObject root = Make(scene, null);
        T script = Add<T>(root);
        foreach (string sound in sounds)
        {
            Set(script, (sound, Sound(root)));
        }
        if (typeof(T).GetField("door") != null)
        {
            // Only a script with a public door field gets a child door object with an Animator.
            Set(script, ("door", Make(scene + "Door", root, typeof(Animator))));
        }
    }

    private static GameObject Pickup(string name, ItemSo item)
    {
        // Pickups are tagged Item and carry a collider so Program.Touch can reach them. The Item
        // script gets the asset it stands for and its own sound.
        GameObject pickup = Make(name, null, typeof(BoxCollider));
        pickup.tag = "Item";
        Add<Item>(pickup, ("inventoryItem", item), ("PickupSound", Sound(pickup)));
        return pickup;
    }

    /// <summary>
    /// ClickTo returns the GameObject, not the Button, so callers can pass it on as a field value
    /// or add scripts to it. A null click leaves onClick with no listener.
    /// </summary>
    private static GameObject ClickTo(GameObject button, UnityAction click)
    {
        button.AddComponent<Button>();
        if (click != null)
        {
            button.GetComponent<Button>().onClick.AddListener(click);
        }
        return button;
    }

    /// <summary>
    /// The name is set after CreateInstance, which in this stub already calls any Awake. Such an
    /// Awake therefore sees no name yet.
    /// </summary>
    private static T Asset<T>(string name) where T : ScriptableObject, new()
    {
        T asset = ScriptableObject.CreateInstance<T>();
        asset.name = name;
        return asset;
    }

    /// <summary>
    /// The object belongs to the scene being built, because GameObject's constructor reads
    /// SceneManager.building. A null parent leaves the object at the root.
    /// </summary>
    private static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        GameObject made = new GameObject(name, components);
        made.transform.SetParent(parent?.transform);
        return made;
    }

    private static Transform Point(string name, float x, float y, float z)
    {
        Transform point = Make(name, null).transform;
        point.position = new Vector3(x, y, z);
        return point;
    }

    /// <summary>
    /// Deactivates the object itself. The object and all its children then fail activeInHierarchy
    /// and GameObject.Find until SetActive(true).
    /// </summary>
    private static GameObject Hidden(GameObject made)
    {
        made.SetActive(false);
        return made;
    }

    private static AudioSource Sound(GameObject owner) => owner.AddComponent<AudioSource>();

    /// <summary>
    /// During a scene build AddComponent only queues Awake, so the fields set here are in place
    /// when Awake runs after the build. Outside a build, Awake runs at once, before these values
    /// are set.
    /// </summary>
    private static T Add<T>(GameObject owner, params (string field, object value)[] values) where T : Component
    {
        return Set(owner.AddComponent<T>(), values);
    }

    // Sets fields by name, private serialized ones and auto-properties' backing fields too.
    private static T Set<T>(T target, params (string field, object value)[] values)
    {
        // The walk starts at the runtime type and climbs through base classes, so private fields
        // declared by a base script are found. A property such as InventorySo.Size is matched
        // through its backing field named <Size>k__BackingField.
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        foreach ((string name, object value) in values)
        {
            FieldInfo field = null;
            // If no class in the chain declares the name, the walk passes System.Object, type
            // becomes null, and the next GetField throws NullReferenceException.
            for (Type type = target.GetType(); field == null; type = type.BaseType)
            {
                field = type.GetField(name, flags) ?? type.GetField($"<{name}>k__BackingField", flags);
            }
            field.SetValue(target, value);
        }
        return target;
    }
}
