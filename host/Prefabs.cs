// The assets that the Unity editor held: the GameMaster prefab with the player and the UI, the
// dungeon prefabs, enemies and items, each with blank placeholder art and its animation clips.
// Built once per game while EngineLoop.BuildingAssets is set, so they stay prefabs.
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
    /** SMALL HELPERS: a prefab is a few lines of these **/

    public static GameObject Make(string name, GameObject parent = null, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        if (tag != null)
            go.tag = tag;
        return go;
    }

    public static Sprite Art(string name)
    {
        // Placeholder art: a sprite that carries only its name.
        Sprite sprite = new Sprite();
        sprite.name = name;
        return sprite;
    }

    public static Sprite[] Arts(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
            sprites[i] = Art(name + i);
        return sprites;
    }

    public static AudioClip Sound(string name, float length = 0.5f)
    {
        AudioClip clip = new AudioClip();
        clip.name = name;
        // Length defaults to half a second; the world music passes 60 and the victory and defeat
        // clips 3.
        clip.length = length;
        return clip;
    }

    public static SpriteRenderer Look(GameObject go)
    {
        SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
        // The sprite takes the object's name, so each placeholder shows which object it belongs
        // to.
        renderer.sprite = Art(go.name);
        return renderer;
    }

    public static BoxCollider2D Box(GameObject go, float width, float height, bool trigger)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        // Sizes are in world units, where a tile is 16.
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    public static Rigidbody2D Body(GameObject go, bool kinematic = false)
    {
        // An existing body is reused, so calling Body twice leaves one Rigidbody and only resets
        // isKinematic; every caller here keeps the default false.
        Rigidbody2D body = go.GetComponent<Rigidbody2D>() ?? go.AddComponent<Rigidbody2D>();
        body.isKinematic = kinematic;
        return body;
    }

    // Animator states: name, length, looping, then (time, method) events.
    public static Animator Clip(GameObject go, string state, float length, bool loop, params (float, string)[] events)
    {
        // One Animator per object collects the states: each Clip call adds one more, and the
        // returned animator is the same for every call on that object.
        Animator animator = go.GetComponent<Animator>() ?? go.AddComponent<Animator>();
        animator.AddClip(state, length, loop, events);
        return animator;
    }

    public static void Resource(string folder, GameObject prefab)
    {
        // The key is folder and prefab name joined with nothing between, so a folder passes its
        // own trailing slash, as "Prefabs/Runes/" does.
        Resources.Register(folder + prefab.name, prefab);
    }

    /** THE GAMEMASTER PREFAB: managers, player and UI **/

    public static GameObject GameMaster()
    {
        // The GameMaster component goes on the Managers child, not on this root, which is why
        // GameScene looks it up with GetComponentInChildren.
        GameObject root = Make("GameMaster");
        // The canvas comes first: Player takes it, and Joinui finds the labels that Canvas made by
        // their names.
        GameObject canvas = Canvas(root);
        GameObject master = Make("Managers", root);
        Settings settings = master.AddComponent<Settings>();
        settings.fonts = new Font[7];
        global::GameMaster gm = master.AddComponent<global::GameMaster>();
        gm.settings = settings;
        gm.enemyBuffsManager = master.AddComponent<EnemyBuffsManager>();
        // Made without a parent, so the slow effect is a root object of its own rather than part
        // of the GameMaster hierarchy.
        gm.enemyBuffsManager.slowEffectObject = Make("SlowEffect");
        Look(gm.enemyBuffsManager.slowEffectObject);
        GameObject music = Make("Music", root);
        music.AddComponent<AudioSource>();
        // MusicManager sits beside the AudioSource on the Music child.
        gm.MusicManager = music.AddComponent<MusicManager>();
        gm.MusicManager.victoryMusic = Sound("VictoryMusic", 3f);
        gm.MusicManager.defeatMusic = Sound("DefeatMusic", 3f);
        gm.player = Player(root, canvas);
        Joinui(gm, canvas);

        // Worlds also builds and registers the dungeons' loot in Resources.
        gm.dungeons = Worlds();
        gm.questPrefab = QuestPrefab();
        gm.marker = Make("Marker");
        Look(gm.marker);
        gm.marker.AddComponent<Marker>();
        gm.enchanterPrefab = Enchanter();
        // Five signs, TutorialSign0 to TutorialSign4, each with only its sprite.
        gm.tutorialSigns = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            gm.tutorialSigns[i] = Make("TutorialSign" + i);
            Look(gm.tutorialSigns[i]);
        }
        // The starting kit goes through Weapon, Offhand and Armor too, so it is registered in the
        // same Resources folders as the loot: the Cloth Shirt and Cloth Boots in the cloth folder.
        gm.startingLoot = new GameObject[] { Weapon("Sword", Equipment.EquipmentCategory.SWORD, Equipment.WeaponType.ONE_HAND), Offhand("Wooden Shield", Equipment.EquipmentType.SHIELD, Equipment.EquipmentCategory.WOODEN), Armor("Cloth Shirt", Equipment.EquipmentType.SHIRT, Equipment.EquipmentCategory.CLOTH), Armor("Cloth Boots", Equipment.EquipmentType.BOOTS, Equipment.EquipmentCategory.CLOTH) };
        return root;
    }

    static GameObject Player(GameObject root, GameObject canvas)
    {
        // Parented to the root, so the player is part of the GameMaster prefab, and tagged Player.
        GameObject player = Make("Player", root, "Player");
        Body(player);
        // A solid 12 by 12 box, the same size as an enemy's body.
        Box(player, 12, 12, false);
        player.AddComponent<AudioSource>();
        player.AddComponent<ParticleSystem>();
        PlayerData pd = player.AddComponent<PlayerData>();
        PlayerControls pc = player.AddComponent<PlayerControls>();
        PlayerGraphicsManager pgm = player.AddComponent<PlayerGraphicsManager>();
        player.AddComponent<PlayerAttributeRaiser>();
        // Clip returns the object's single Animator, so generalAnimator is also the one that gets
        // the Move and Death states below.
        pc.generalAnimator = Clip(player, "Idle", 1f, true);
        Clip(player, "Move", 0.5f, true);
        Clip(player, "Death", 1f, false);
        pc.actionDelay = 0.3f;
        pd.basicArmorDamageReduction = 1;
        pd.basicCriticalChance = 5;
        pd.basicCriticalChanceMod = 1;
        pd.manaRegenRate = 1;
        pd.levelUpSound = Sound("LevelUp");
        pd.strength = pd.agility = pd.intelligence = pd.spirit = pd.constitution = 1;

        pgm.defaultHeadSet = Arts("Head", 4);
        pgm.defaultBodySet = Arts("Body", 4);
        pgm.defaultLeftLegSprite = Art("LeftLeg");
        pgm.defaultRightLegSprite = Art("RightLeg");
        pgm.defaultHandSprite = Art("Hand");
        // Each body part is a child with its own renderer, whose placeholder sprite is named after
        // the part.
        pgm.headSpriteRenderer = Look(Make("Head", player));
        pgm.bodySpriteRenderer = Look(Make("Body", player));
        pgm.leftLegSpriteRenderer = Look(Make("LeftLeg", player));
        pgm.rightLegSpriteRenderer = Look(Make("RightLeg", player));
        // Both hands are children of the player; their transforms and renderers live on the same
        // two objects.
        GameObject left = Make("HandLeft", player), right = Make("HandRight", player);
        pgm.handLeft = left.transform;
        pgm.handRight = right.transform;
        pgm.leftHandSpriteRenderer = Look(left);
        pgm.rightHandSpriteRenderer = Look(right);
        // The holders are children of the hands, so the weapon and offhand follow the right and
        // left hand.
        pd.offhandHolderTransform = Make("OffhandHolder", left).transform;
        pd.weaponHolderTransform = Make("WeaponHolder", right).transform;

        right.AddComponent<AudioSource>();
        // The attack manager, its AudioSource and the hand's animator share the right hand object.
        PlayerAttackManager pam = right.AddComponent<PlayerAttackManager>();
        pc.rightHandAnimator = Clip(right, "RightHandIdle", 1f, true);
        // Damage is on from 0.1 to 0.3 seconds of the 0.4-second swing, and enableAttack fires as
        // the clip ends.
        Clip(right, "Attack", 0.4f, false, (0.1f, "StartDamaging"), (0.3f, "StopDamaging"), (0.4f, "enableAttack"));
        Clip(right, "RightHandDeath", 1f, false);
        // The message text is a root object of its own, not a child of the canvas.
        GameObject message = Make("PlayerAttackMessage");
        pam.PlayerAttackMessage = message.AddComponent<Text>();
        pam.PlayerArrowPrefab = Arrow();
        // The three player scripts reference each other both ways, set here.
        pd.pgm = pgm;
        pd.pc = pc;
        pd.pam = pam;
        pc.pgm = pgm;
        pc.pd = pd;
        pc.pam = pam;
        return player;
    }

    static GameObject Arrow()
    {
        // The player's arrow: a root prefab with a 4 by 4 trigger, tagged PlayerProjectile.
        GameObject arrow = Make("Arrow", null, "PlayerProjectile");
        Look(arrow);
        Body(arrow);
        Box(arrow, 4, 4, true);
        Clip(arrow, "Flying", 1f, true);
        Clip(arrow, "Fire", 1f, true);
        arrow.AddComponent<PlayerArrowCollision>();
        return arrow;
    }

    /** UI **/

    static Text Label(GameObject parent, string name, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(GameObject parent, string name)
    {
        return Make(name, parent).AddComponent<Image>();
    }

    // An inventory-like slot: the item's picture and its highlight, optionally a cooldown.
    static RectTransform Slot(GameObject parent, string name, bool cooldown = false)
    {
        // The slot's own Image, then two child Images named for the window and the selection.
        Image slot = Picture(parent, name);
        Picture(slot.gameObject, "InventoryElementWindow");
        Picture(slot.gameObject, "InventoryElementSelection");
        if (cooldown)
            Picture(slot.gameObject, "InventoryElementCooldown").fillAmount = 0;
        return slot.rectTransform;
    }

    static RectTransform[] Slots(GameObject parent, string name, int count)
    {
        RectTransform[] slots = new RectTransform[count];
        // Slot names run from name0: Slots(inventory, "InventorySlot", 9) gives InventorySlot0 to
        // InventorySlot8.
        for (int i = 0; i < count; i++)
            slots[i] = Slot(parent, name + i);
        return slots;
    }

    static Button Button(GameObject parent, string name, UnityEngine.Events.UnityAction onClick)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        // GameScene.Click finds the button by this name with GameObject.Find and invokes onClick,
        // which runs this listener, so button names should stay unique.
        button.onClick.AddListener(onClick);
        return button;
    }

    static GameObject Canvas(GameObject root)
    {
        GameObject canvas = Make("Canvas", root);
        // A 1920 by 1080 canvas; everything on screen below hangs from it.
        canvas.AddComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
        Picture(canvas, "HPBarImage");
        Picture(canvas, "MPBarImage");
        Picture(canvas, "XPBar");
        Picture(canvas, "XPBarLeftBorder");
        Picture(canvas, "XPBarRightBorder");
        Label(canvas, "XPText");
        Label(canvas, "FloatText").gameObject.AddComponent<FloatText>();
        Picture(canvas, "BossHp").rectTransform.sizeDelta = new Vector2(600, 20);
        Label(canvas, "PickupText");
        Label(canvas, "LoadingText");
        Label(canvas, "VersionText", GameScene.Version);
        Label(canvas, "DemoText", "Demo").gameObject.AddComponent<DemoScript>();
        return canvas;
    }

    static void Joinui(global::GameMaster gm, GameObject canvas)
    {
        // Looked up by the names Canvas gave them; a label renamed there would no longer be found
        // here.
        gm.pickupText = canvas.transform.FindChild("PickupText").GetComponent<Text>();
        gm.loadingText = canvas.transform.FindChild("LoadingText").GetComponent<Text>();
        gm.versionText = canvas.transform.FindChild("VersionText").GetComponent<Text>();
        gm.bossHpBar = canvas.transform.FindChild("BossHp").GetComponent<Image>();
        gm.SpellSlotsImages = new Image[4];
        for (int i = 0; i < 4; i++)
            gm.SpellSlotsImages[i] = Slot(canvas, "SpellSlot" + i, true).GetComponent<Image>();

        gm.playerUI = Make("PlayerUI", canvas);
        GameObject inventory = Make("InventoryWindow", gm.playerUI), equipment = Make("EquipmentWindow", gm.playerUI);
        // The windows get a RectTransform added, which gm keeps.
        gm.inventoryWindow = inventory.AddComponent<RectTransform>();
        gm.equipmentWindow = equipment.AddComponent<RectTransform>();
        gm.inventorySlots = Slots(inventory, "InventorySlot", 9);
        gm.equipmentSlots = Slots(equipment, "EquipmentSlot", 7);
        gm.statsText = Label(gm.playerUI, "StatsText");
        // The inventory UI, like the pause menu and the game over screen, starts inactive in the
        // prefab.
        gm.playerUI.SetActive(false);

        gm.enchantingMenu = Make("EnchantingMenu", canvas);
        EnchantingMenu menu = gm.enchantingMenu.AddComponent<EnchantingMenu>();
        menu.itemSlots = Slots(gm.enchantingMenu, "EnchantingSlot", 9);
        // Each button calls a method of the menu it belongs to.
        menu.breakDownButton = Button(gm.enchantingMenu, "BreakDownButton", menu.BreakDownMenu);
        menu.enchantButton = Button(gm.enchantingMenu, "EnchantButton", menu.EnchantMenu);
        menu.exitButton = Button(gm.enchantingMenu, "ExitButton", menu.Exit);
        menu.eqTooltip = Label(gm.enchantingMenu, "EnchantingTooltip");
        menu.instructionsText = Label(gm.enchantingMenu, "EnchantingInstructions");
        menu.audioSource = gm.enchantingMenu.AddComponent<AudioSource>();
        menu.breakDownSound = Sound("BreakDown");
        menu.enchantSound = Sound("Enchant");
        // A scroll prefab of its own, separate from the one in the loot tables, since each Scroll
        // call builds a new one.
        menu.enchantmentScrollPrefab = Scroll();

        gm.pauseMenu = Make("PauseMenu", canvas);
        Label(gm.pauseMenu, "PauseText", "Paused");
        gm.pauseMenu.SetActive(false);

        gm.gameOverScreen = Make("GameOverScreen", canvas);
        gm.youDiedText = Label(gm.gameOverScreen, "YouDiedText");
        GameObject credits = Make("Credits", gm.gameOverScreen);
        Label(credits, "CreditsText", "Credits");
        // The back button's script gets the credits object as its parent field.
        CreditsBackButton back = credits.AddComponent<CreditsBackButton>();
        back.parent = credits;
        Button(credits, "CreditsBackButton", back.Back);
        gm.gameOverScreen.SetActive(false);
    }

    /** THE QUEST AND INTERACTIVES **/

    static GameObject QuestPrefab()
    {
        GameObject quest = Make("Quest");
        GameObject[] items = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // QuestItem0 to QuestItem2, each a trigger whose tooltipId equals its index.
            items[i] = Make("QuestItem" + i);
            Look(items[i]);
            Box(items[i], 12, 12, true);
            items[i].AddComponent<QuestItem>().tooltipId = i;
        }
        quest.AddComponent<Quest>().questItemPrefabs = items;
        return quest;
    }

    static GameObject Enchanter()
    {
        GameObject enchanter = Make("Enchanter");
        Look(enchanter);
        // The box is 16 by 6 units and, offset down by 10, covers y from -13 to -7 below the
        // enchanter's centre.
        Box(enchanter, 16, 6, false).offset = new Vector2(0, -10);  // its foot, clear of the way to a Top exit
        enchanter.AddComponent<Enchanter>().interactiveName = "Enchanter";
        return enchanter;
    }
}
