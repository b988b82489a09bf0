// The host's part: Unity would read scene 0 from the project and play it. This builds the same scene in
// code, in the states the game starts in, and drives it one command a line (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class GameScene
{
    /// <summary>
    /// Screen size is set before any script can read it, and Build must be registered as the
    /// builder for index 0 before LoadScene(0) looks it up. LoadScene then clears the old root
    /// objects, calls Build and refreshes each new behaviour. No frame runs here, so no script's
    /// Start has run when this returns.
    /// </summary>
    public static void Start()
    {
        Screen.width = 1920;
        Screen.height = 1080;
        Screen.dpi = 420;
        Engine.builders[0] = Build;
        SceneManager.LoadScene(0);
    }

    // A button the player can press: active, enabled and shown.
    static bool Shown(GameObject g) => g.activeInHierarchy && g.GetComponent<Button>() is Button b && b.enabled && g.GetComponent<Image>().enabled;

    /// <summary>
    /// Each engine frame advances time by timeScale/60 seconds, so "frames 60" is one second at
    /// normal speed. An n of zero or less runs no frame.
    /// </summary>
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Frame();
    }

    /// <summary>
    /// Runs one command line, with arguments separated by spaces. Splitting drops empty entries, so
    /// a blank line does nothing. A missing argument throws IndexOutOfRangeException and a
    /// malformed number throws FormatException, from the indexing and parsing below.
    /// </summary>
    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "frames":
                Frames(int.Parse(w[1]));
                break;
            case "hold":
                // hold x y n puts the pointer at screen pixel (x, y). With the 1920x1080 screen
                // and the stub camera's default size 5, ScreenToWorldPoint maps (1176, 540) to 2
                // world units right of the camera, since (1176 - 960) * 10 / 1080 = 2.
                Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
                // The finger is down for exactly the n frames run here and is up again before the
                // next command.
                Input.fingerDown = true;
                Frames(int.Parse(w[3]));
                Input.fingerDown = false;
                break;
            case "click":
                // Only the first object in scene order with this exact name that passes Shown is
                // pressed, so an inactive, disabled or hidden namesake is skipped. The handler
                // runs at once, outside any frame, so effects left to Update or coroutines need a
                // following frames command.
                GameObject button = Engine.scene.FirstOrDefault(g => g.name == w[1] && Shown(g));
                if (button == null) Console.WriteLine("no button " + w[1]);
                else button.GetComponent<Button>().onClick();
                break;
            case "touch":
            case "leave":
                // For touch A B and leave A B, the part is the first object tagged B. The other is
                // the object tagged A whose transform position is nearest to the part's. If either
                // tag finds nothing, the message below is printed and nothing is sent.
                GameObject part = GameObject.FindGameObjectWithTag(w[2]);
                GameObject other = part == null ? null : GameObject.FindGameObjectsWithTag(w[1])
                    .OrderBy(g => (g.transform.position - part.transform.position).magnitude).FirstOrDefault();
                if (other == null)
                {
                    Console.WriteLine("nothing tagged " + w[1] + " to meet " + w[2]);
                    break;
                }
                // Both objects get the same trigger message, each with the other's Collider2D, and
                // the other side is told first.
                string message = w[0] == "touch" ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                other.SendMessage(message, part.GetComponent<Collider2D>());
                part.SendMessage(message, other.GetComponent<Collider2D>());
                break;
            case "screen":
                // Shown buttons are listed with "(dim)" where their Image alpha is below 1. Then
                // every enabled Text on an active object is printed, then the camera's x to one
                // decimal and the tag counts.
                Console.WriteLine("buttons: " + string.Join(" ", Engine.scene.Where(Shown)
                    .Select(g => g.name + (g.GetComponent<Image>().color.a < 1 ? "(dim)" : ""))));
                foreach (Text t in Engine.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t != null && t.enabled))
                    Console.WriteLine(t.gameObject.name + ": " + t.text);
                // The gold count covers objects tagged gold, which are the roots, not their Coin
                // children tagged golden.
                Console.WriteLine($"camera x: {Camera.main.transform.position.x:F1}; rails: {Count("rail")}, rocks: {Count("rock")}, gold: {Count("gold")}, bombs: {Count("bomb")}");
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    /// <summary>
    /// Sets the tag and the active flag, then parents the object. Passing active false builds it
    /// inactive, as is done for the panels shown later.
    /// </summary>
    static GameObject New(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject(name) { tag = tag, activeSelf = active };
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    /// <summary>
    /// Makes a new object holding one component T and returns that component, so callers reach the
    /// object through gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, string tag = "Untagged", bool active = true) where T : Component, new() =>
        New(name, parent, tag, active).AddComponent<T>();

    /// <summary>
    /// Shown accepts an object only if it has both an Image and a Button. The sprite is named after
    /// the object, and click may be null.
    /// </summary>
    static GameObject Button(string name, GameObject parent, Action click, string tag = "Untagged")
    {
        GameObject g = New(name, parent, tag);
        g.AddComponent<Image>().sprite = new Sprite(name);
        g.AddComponent<Button>().onClick = click;
        return g;
    }

    /// <summary>
    /// The handler usually belongs to the new component T, which exists only once the object is
    /// built. So the button starts with no handler, T is added, and onClick is then set from
    /// click(t). For example, Button&lt;playBtn&gt;("Play", menu, p =&gt; p.playGame) makes a press
    /// call playGame on that object's own playBtn. The b =&gt; () =&gt; { ... } form also lets a
    /// press show a panel.
    /// </summary>
    static T Button<T>(string name, GameObject parent, Func<T, Action> click, string tag = "Untagged") where T : Component, new()
    {
        T t = Button(name, parent, null, tag).AddComponent<T>();
        t.GetComponent<Button>().onClick = click(t);
        return t;
    }

    /// <summary>
    /// Names run from name0 to name(n-1), so Sprites("cart", 8) gives cart0 to cart7.
    /// </summary>
    static List<Sprite> Sprites(string name, int n) => Enumerable.Range(0, n).Select(i => new Sprite(name + i)).ToList();

    /// <summary>
    /// Each type in parts is added, in the given order, through AddComponent closed over that type
    /// by reflection, since the types arrive as values. A SpriteRenderer among them gets a sprite
    /// named after the prefab. Engine.Prefab then takes the object and its children out of the
    /// scene.
    /// </summary>
    static GameObject Prefab(string name, string tag, params Type[] parts)
    {
        GameObject g = New(name, null, tag);
        foreach (Type t in parts) typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(g, null);
        if (g.GetComponent<SpriteRenderer>()) g.GetComponent<SpriteRenderer>().sprite = new Sprite(name);
        return Engine.Prefab(g);
    }

    /// <summary>
    /// Builds cart prefab i. The root is tagged cart and has six children: Body tagged Player,
    /// Head, Wheel, Front, Rear and SlideHead. Body's sprite cart i matches the order of the
    /// eight-sprite lists in Build.
    /// </summary>
    static GameObject Cart(int i)
    {
        GameObject cart = New("Cart" + i, null, "cart");
        cart.AddComponent<setipPos>();
        GameObject body = New("Body", cart, "Player");
        body.AddComponent<SpriteRenderer>().sprite = new Sprite("cart" + i);
        Rigidbody2D rb = body.AddComponent<Rigidbody2D>();
        // Because the body is kinematic, Engine.Frame's physics step never moves it by its
        // velocity.
        rb.isKinematic = true;
        body.AddComponent<Collider2D>();
        body.AddComponent<slide>();
        angle a = body.AddComponent<angle>();
        a.intervalMin = 20; a.intervalMax = 340; a.koef1 = 0.5f; a.koef2 = 5;
        body.AddComponent<collectGold>();
        Add<ParticleSystem>("Sparks", body);
        GameObject head = New("Head", cart, "Head");
        head.transform.localPosition = new Vector3(0.3f, 0.8f, 0);
        head.AddComponent<SpriteRenderer>();
        head.AddComponent<Collider2D>();
        angryFace face = head.AddComponent<angryFace>();
        face.enabled = false;
        face.angry = new Sprite("face_angry");
        face.normal = new Sprite("face_normal");
        GameObject wheel = New("Wheel", cart);
        wheel.transform.localPosition = new Vector3(0, -0.6f, 0);
        wheel.AddComponent<SpriteRenderer>();
        wheel.AddComponent<Rigidbody2D>().isKinematic = true;
        Torque torque = wheel.AddComponent<Torque>();
        // The wheel's Torque receives the body's object and the body's Rigidbody2D, not the
        // wheel's own.
        torque.pl = body;
        torque.player = rb;
        Add<Collider2D>("Front", cart, "hitFront").transform.localPosition = new Vector3(0.8f, -0.6f, 0);
        Add<Collider2D>("Rear", cart, "hitRear").transform.localPosition = new Vector3(-0.8f, -0.6f, 0);
        Add<slideHead>("SlideHead", cart).transform.localPosition = new Vector3(0, 0.8f, 0);
        return Engine.Prefab(cart);
    }

    /// <summary>
    /// Scene 0's builder, run by Engine.LoadScene. The references between parts are set at the end
    /// because many of them point to objects made later, such as the manager of CameraFollow. Start
    /// methods run only in the first Engine.Frame after this returns, so every field set here is in
    /// place by then.
    /// </summary>
    public static void Build()
    {
        // Camera, sounds, services
        GameObject cam = New("Main Camera", null, "MainCamera");
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<pradinisPoslinkis>();
        CameraFollow follow = cam.AddComponent<CameraFollow>();
        follow.enabled = false;

        GameObject sounds = New("Sounds", null, "Sounds");
        // Adds one AudioSource per clip in this order, all on the Sounds object: eleven sources,
        // the ninth of which plays coins.
        foreach (string s in new[] { "button", "chest", "gold", "explosion", "hit", "engine", "rumble", "new_cart", "coins", "gold_plus", "repeat_cart" })
            sounds.AddComponent<AudioSource>().clip = new AudioClip(s);
        sounds.AddComponent<DontDestroy>();

        GameObject mp = New("MP", null, "MP");
        Waterfall waterfall = mp.AddComponent<Waterfall>();
        mp.AddComponent<AdsTimer>().enabled = false;

        // World
        GameObject creator = New("Creator", null, "Untagged", false);
        // Creator starts inactive with its sprite hidden. Several scripts below receive it,
        // including the tutorial, playBtn, AddRail's target, Continue and Retry.
        creator.transform.position = new Vector3(3.2f, -3.84f, 0);
        creator.AddComponent<SpriteRenderer>().enabled = false;
        creator.AddComponent<Animator>();
        CameraFollow2 follow2 = creator.AddComponent<CameraFollow2>();
        follow2.enabled = false;

        GameObject background = New("Background");
        background.AddComponent<CameraFollow1>().lerpSpeed = 0.5f;
        Animator backAnim = background.AddComponent<Animator>();
        for (int i = 0; i < 4; i++)
        {
            GameObject layer = New("Layer" + i, background);
            layer.AddComponent<SpriteRenderer>();
            layer.AddComponent<OffsetChange>().enabled = false;
        }

        marker mk = Add<marker>("Marker");
        mk.enabled = false;
        Add<SpriteRenderer>("MarkerArrow", mk.gameObject).enabled = false;
        GameObject last = New("Last", null, "Untagged", false);
        GameObject record = New("Record", null, "Untagged", false);

        // UI
        GameObject canvas = New("Canvas");
        // Under the canvas only Menu starts active. InGame, PausePanel, EndWindow, GiftPanel,
        // Chest, Settings and PopUp are built inactive.
        Add<Animator>("GoldEffect", canvas, "AddGold");
        GameObject menu = New("Menu", canvas);
        Animator menuAnim = menu.AddComponent<Animator>();
        GameObject ingame = New("InGame", canvas, "Untagged", false);
        GameObject pausePanel = New("PausePanel", canvas, "Untagged", false);
        GameObject endW = New("EndWindow", canvas, "endW", false);
        GameObject giftPanel = New("GiftPanel", canvas, "Untagged", false);
        GameObject chest = New("Chest", canvas, "Untagged", false);
        GameObject settings = New("Settings", canvas, "Untagged", false);
        GameObject popUp = New("PopUp", canvas, "Untagged", false);

        Add<Text>("Cash", menu, "cash");
        Text cnt = Add<Text>("CartNumber", menu);
        cnt.color = new Color(1, 1, 1, 0);
        counter fade = cnt.gameObject.AddComponent<counter>();
        fade.fadeTime = 1;
        fade.fadeSpeed = 0.1f;
        toggleCart tg = menu.AddComponent<toggleCart>();
        playBtn play = Button<playBtn>("Play", menu, p => p.playGame);
        Button("Next", menu, () => tg.toggleC("forward"));
        Button("Prev", menu, () => tg.toggleC("back"));
        ToggleSprite toggle = Button<ToggleSprite>("ChestButton", menu, t => t.buyChest, "btn");
        toggle.gameObject.AddComponent<ShowRew>().waterfall = waterfall;
        Mute mute = Button<Mute>("Mute", menu, m => m.toggleMute);
        mute.mute = new Sprite("btn_sound_off");
        mute.not = new Sprite("btn_sound_on");
        // The lambda lets the host show the Settings panel right after goSettings runs. Pause
        // below does the same with PausePanel.
        Button<SettingsBtn>("SettingsButton", menu, b => () => { b.goSettings(); settings.SetActive(true); });
        Button<LoadLeaderboard>("Leaderboard", menu, b => b.loadLeaderbaord);
        Button<Achievements>("Achievements", menu, b => b.loadAchievements);
        Button<RateButton>("Rate", menu, b => b.rate);
        Button<Facebook>("Facebook", menu, b => b.fb);
        Button<Twitter>("Twitter", menu, b => b.tw);
        Button<Youtube>("Youtube", menu, b => b.you);
        Button<MoreGames>("MoreGames", menu, b => b.more);

        Add<ScoreCounter>("Score", ingame).gameObject.AddComponent<Text>();
        Add<goldCounter>("Gold", ingame).gameObject.AddComponent<Text>();
        Button<pauseGame>("Pause", ingame, b => () => { b.pause(); pausePanel.SetActive(true); });
        SpriteRenderer icon = Add<SpriteRenderer>("CartIcon", ingame);
        icon.gameObject.AddComponent<cartIcons>().cart_icons = Sprites("cart_icon", 8);
        tutorial tut = Add<tutorial>("Tutorial", ingame, "Untagged", false);
        tut.creator = creator;
        Add<Image>("Finger", tut.gameObject);
        Add<Image>("Hint", tut.gameObject);
        // Resume is wired to the pause method of a second pauseGame component, the one on the
        // pause panel.
        Button<pauseGame>("Resume", pausePanel, b => b.pause);

        // End window
        EndWind end = endW.AddComponent<EndWind>();
        endW.AddComponent<Animator>();
        Add<UpdateScore>("Distance", endW).gameObject.AddComponent<Text>();
        Text endCash = Add<Text>("EndCash", endW);
        endCash.gameObject.AddComponent<CashApper>();
        continueGame cg = Button<continueGame>("Continue", endW, c => () => c.cont(false), "cont");
        end.cont = cg.gameObject;
        // WatchVideo is a child of Continue. While Continue is inactive, WatchVideo is not active
        // in the hierarchy, so Shown refuses it.
        Button<continueAd>("WatchVideo", end.cont, c => c.watch);
        retryGame retry = Button<retryGame>("Retry", endW, r => r.retryG);
        end.retr = retry.gameObject;
        end.rate = Button<RateButton1>("RateEnd", endW, r => r.rate).gameObject;
        getGift gift = Button<getGift>("Gift", endW, g => g.gGift);
        end.gift = gift.gameObject;
        end.share = Button<Tweet>("Share", endW, t => t.tweetScore).gameObject;
        end.share.AddComponent<RectTransform>();
        end.nextGift = New("NextGift", endW);
        Add<Image>("Clock", end.nextGift);
        Add<Text>("Countdown", end.nextGift);
        Button<QuitGame>("Quit", endW, q => q.quitGame);

        // Gift panel: children 0 and 4 take the orange or blue look
        returnEnd re = giftPanel.AddComponent<returnEnd>();
        Animator giftAnim = giftPanel.AddComponent<Animator>();
        // When giftAnim plays the gift_animation state, the Animator stub queues this action for
        // the next frame, where it calls playAdd.
        giftAnim.events["gift_animation"] = g => g.GetComponent<returnEnd>().playAdd();
        // Back is added as child 0 and Ribbon as child 4. Adding a child before Ribbon would
        // change which objects those indices reach.
        Add<Image>("Back", giftPanel);
        gift.gift_value = Add<Text>("Value", giftPanel);
        Add<Text>("Title", giftPanel).text = "Gift";
        re.cash1 = Add<Text>("GiftCash", giftPanel);
        Add<Image>("Ribbon", giftPanel);
        Button("Collect", giftPanel, () => { re.returnAnim(); giftPanel.SetActive(false); });
        re.endWind = endW;
        re.cash = endCash;
        re.orange = Sprites("orange", 2);
        re.blue = Sprites("blue", 2);
        gift.endWindow = endW;
        gift.gift = giftPanel;

        // Chest
        Animator chestAnim = Add<Animator>("ChestAnim", chest);
        chestAnim.gameObject.AddComponent<grabSound1>();
        // Both chest animators run their sound handlers one frame after the skrynia or win state
        // is played.
        chestAnim.events["skrynia"] = g => g.GetComponent<grabSound1>().playSound();
        Animator win = Add<Animator>("Win", chest);
        win.gameObject.AddComponent<grabSound>();
        win.events["win"] = g => g.GetComponent<grabSound>().playSound(8);
        SpriteRenderer won = Add<SpriteRenderer>("CartWon", chest);
        skryniaResult result = Button<skryniaResult>("OK", chest, r => r.resultUpdate);

        // Settings and pop-up
        SettingsSetup setup = settings.AddComponent<SettingsSetup>();
        setup.inapps = New("InApps", settings);
        setup.developed = New("Developer", settings, "Untagged", false);
        BuyInApp buy = setup.inapps.AddComponent<BuyInApp>();
        // Each lambda captures its own sku, since a foreach variable is new for each pass. So
        // Buy_gold500 passes the fixed prefix followed by gold500.
        foreach (string sku in new[] { "noads", "gold200", "gold500", "gold1200" })
            Button("Buy_" + sku, setup.inapps, () => buy.buyInApp("seltenix.se." + sku));
        Button<restoreInApps>("Restore", setup.inapps, r => r.restore);
        Button("CloseSettings", settings, () => settings.SetActive(false));
        Add<Text>("Message", popUp);
        Button<ClosePopUp>("ClosePopUp", popUp, c => c.closePopUp);

        GameObject batch = New("Batch");
        BatchStart batchStart = batch.AddComponent<BatchStart>();
        batchStart.BatchPlugin = batch.AddComponent<Batch.BatchPlugin>();
        batchStart.popUp = popUp;
        batch.AddComponent<DontDestroyBatch>();

        // Prefabs
        GameObject rail = Prefab("rail", "rail", typeof(SpriteRenderer), typeof(Collider2D), typeof(TriggerRail));
        GameObject explosion = Prefab("explosion", "exp", typeof(SpriteRenderer));
        // Gold is built by hand rather than with Prefab because its components go on the child
        // Coin. The Coin's animator calls desGold one frame after gold_pick plays, and
        // Engine.Prefab below also removes Coin from the scene.
        GameObject gold = New("gold", null, "gold");
        GameObject coin = New("Coin", gold, "golden");
        coin.AddComponent<SpriteRenderer>();
        coin.AddComponent<Animator>().events["gold_pick"] = g => g.GetComponent<destroyGold>().desGold();
        coin.AddComponent<Collider2D>();
        coin.AddComponent<destroyGold>();
        Engine.Prefab(gold);
        // Passes Cart as a method group over 0 to 7, giving eight cart prefabs in the same order
        // as the sprite lists.
        List<GameObject> carts = Enumerable.Range(0, 8).Select(Cart).ToList();

        // Managers
        GameObject managers = New("Managers", null, "managers");
        AddRail ar = managers.AddComponent<AddRail>();
        // Of the four spawners, only AddObstacle is left enabled.
        ar.enabled = false;
        ar.endWindow = endW;
        ar.inGame = ingame;
        ar.rail = rail;
        ar.top = Prefab("top", "top", typeof(Collider2D), typeof(HitSound));
        ar.joint = Prefab("joint", "joint", typeof(SpriteRenderer), typeof(popOut));
        ar.lightas = Prefab("light", "light", typeof(SpriteRenderer), typeof(popOut));
        ar.lightTikimybe = 50;
        ar.target = creator.transform;
        ar.tutorial = tut.gameObject;
        ar.explosion = explosion;
        AddRock rocks = managers.AddComponent<AddRock>();
        rocks.enabled = false;
        rocks.rock = Prefab("rock", "rock", typeof(SpriteRenderer), typeof(Collider2D));
        AddGold golds = managers.AddComponent<AddGold>();
        golds.enabled = false;
        golds.gold = gold;
        managers.AddComponent<AddObstacle>().obstacle = Prefab("bomb", "bomb", typeof(SpriteRenderer), typeof(Collider2D), typeof(explode));
        ZoomOut zoom = managers.AddComponent<ZoomOut>();
        zoom.enabled = false;
        zoom.back = background;
        zoom.zoomSpeed = 1;
        managers.AddComponent<ScoreManager>().carts = carts;

        // References between the parts
        follow.manager = managers;
        follow.background = background;
        follow.creator = creator;
        tg.play = play.gameObject;
        tg.cnt = cnt.gameObject;
        tg.skrynia = chest;
        play.background = background;
        play.menu = menu;
        play.creator = creator;
        play.ingame = ingame;
        play.cameraFollow = follow;
        play.cameraFollow2 = follow2;
        play.anim = backAnim;
        play.mk = mk;
        play.cart_icons = icon.transform;
        play.last = last;
        play.record = record;
        toggle.ads = new Sprite("btn_watch_ad");
        toggle.buy = new Sprite("btn_chest");
        toggle.mainMenu = menu;
        toggle.skrynia = chest;
        toggle.anim = chestAnim;
        toggle.anim1 = win;
        toggle.play = play.gameObject;
        toggle.main_sprite = won.gameObject;
        toggle.carts = Sprites("cart", 8);
        toggle.man = menuAnim;
        result.play = play.gameObject;
        result.mainMenu = menu;
        result.tg = tg;
        // The chained assignments give Continue and Retry the same end window, in-game panel,
        // creator and managers. Only Continue gets the rail prefab, and only Retry gets the
        // background, record and last objects.
        cg.endW = retry.endW = endW;
        cg.inGame = retry.inGame = ingame;
        cg.creator = retry.creator = creator;
        cg.manager = retry.manager = managers;
        cg.rail = rail;
        retry.background = background;
        retry.best = record;
        retry.last = last;
    }
}
