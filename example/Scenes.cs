// The game's two scenes and its prefabs, as the engine would load them from the game's assets, built
// in code: the objects, components, tags and field links that the scripts use. Art is blank Sprites
// named after what they stand for.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Sounds builds its audio sources in this order, so audioSources[n] is the source named at
    /// place n here: 0 is BallHit and 5 is Click.
    /// </summary>
    static readonly string[] SoundNames = { "BallHit", "Lose", "Win", "Goal", "MenuMusic", "Click", "Whistle", "Boo", "Cheer", "MatchPoint",
        "MatchMusic1", "MatchMusic2", "MatchMusic3", "MatchMusic4", "Crowd", "Wind" };
    /// <summary>
    /// Used both for SimpleGame's ball prefabs and for the two ball carousels, so a ball's prefab,
    /// sprite and carousel piece share one name and one index.
    /// </summary>
    static readonly string[] BallNames = { "Football", "BeachBall", "Volleyball" };

    public static void Register()
    {
        // Load runs the registered method with building set, so components added during it get no
        // Awake or OnEnable until the whole scene is built; every field link set below is in place
        // before any script wakes.
        Engine.scenes["MainMenu"] = MainMenu;
        Engine.scenes["SimpleGame"] = SimpleGame;
    }

    static void MainMenu()
    {
        MainCamera(5);
        var sounds = Sounds();
        var ads = Ads();
        Go("Coins").AddComponent<CoinManager>();
        var canvas = Go("Canvas");
        var main = Add<MenuManager>("MainPanel", canvas);
        // Each button is a Text labelled with its own name; the host presses a button by calling
        // type.method, so these objects are only what show prints.
        foreach (var button in new[] { "SinglePlayer", "TwoPlayers", "Balls", "Store", "Achievements", "Quit" }) Label(button, main.gameObject, button);
        // Selection starts inactive, and Load wakes only the branches whose activeSelf is true, so
        // its scripts stay asleep until something activates it.
        var selection = Add<SelectionControll>("Selection", canvas, false);
        main.thisMocup = main.gameObject;
        main.characterSelectionMocUp = selection.gameObject;
        main.ballSelectionMocUp = Go("BallSelection", canvas, false);
        main.mySounds = sounds;
        main.My_Ads = ads;
        main.noAdsButton = Label("NoAds", main.gameObject, "No ads").gameObject;
        Carousel("BallCarousel", main.ballSelectionMocUp, "Ball", BallNames, main.gameObject, main.ballSelectionMocUp);

        var tabs = Add<RunAnimation>("Tabs", selection.gameObject);
        tabs.P1Btn = Label("Player1Tab", tabs.gameObject, "Player 1").gameObject;
        // One object serves as both tabs.P2Btn and selection.P2Btn1.
        tabs.P2Btn = selection.P2Btn1 = Label("Player2Tab", tabs.gameObject, "Player 2").gameObject;
        tabs.BallBtn = Label("BallTab", tabs.gameObject, "Ball").gameObject;
        selection.P2Btn2 = Label("Player2Badge", selection.gameObject, "P2").gameObject;
        selection.SelectPlayer = Label("SelectPlayer", selection.gameObject, "Select your player").gameObject;
        // The ball prompt, the ball carousel and its dots start off, so the player carousel shows
        // first.
        selection.SelectBall = Label("SelectBall", selection.gameObject, "Select your ball", false).gameObject;
        var characters = Enumerable.Range(0, 10).Select(i => "Character" + i).ToArray();
        // Ten characters, Character0 to Character9, one for each of the ten arts per body part in
        // SimpleGame.
        selection.canvasPlayer = Carousel("Players", selection.gameObject, "Player1", characters, selection.gameObject);
        selection.canvasBall = Carousel("Balls", selection.gameObject, "Ball", BallNames, selection.gameObject, active: false);
        selection.DotsPlayer = Dots("DotsPlayer", selection.gameObject, characters.Length, true);
        selection.DotsBall = Dots("DotsBall", selection.gameObject, BallNames.Length, false);
        selection.My_Ads = ads;
        Label("Play", selection.gameObject, "Play");

        var popups = Go("Popups", canvas);
        var store = popups.AddComponent<RemoveAdsPopUp>();
        store.store = Go("Store", popups, false);
        Label("BuyCoins", store.store, "20 coins");
        Label("Close", store.store, "Close");
        var achievements = popups.AddComponent<AchievementPopUp>();
        var panel = achievements.achievements = Go("Achievements", popups, false);
        // Both marks are named Earned, so Host.Find needs a path such as GoodSport/Earned; plain
        // Earned matches both and gives the first active one.
        achievements.goodSportMark = Label("Earned", Label("GoodSport", panel, "Good Sport").gameObject, "*").gameObject;
        achievements.onFireMark = Label("Earned", Label("OnFire", panel, "On Fire").gameObject, "*").gameObject;
        achievements.goalsAgainstAIText = Label("GoalsAgainstAI", panel);
        achievements.matchesWonAgainstAIText = Label("WinsAgainstAI", panel);
        Label("Close", panel, "Close");
    }

    static void SimpleGame()
    {
        // Both players become named prefabs outside the scene, which Resources.Load finds under
        // LeftForward and RightForward.
        Player("LeftForward", true);
        Player("RightForward", false);
        var camera = MainCamera(17.5f);
        var game = camera.AddComponent<LocalGameManager>();
        // Each ball is made a prefab before the list is set, so the list holds templates that are
        // not in the scene.
        camera.AddComponent<BallManager>().balls = BallNames.Select(Ball).ToList();
        var clothes = camera.AddComponent<ClothingManager>();
        clothes.heads = Arts("Head", 10);
        clothes.bodies = Arts("Body", 10);
        clothes.arms = Arts("Arm", 10);
        clothes.legs = Arts("Leg", 10);
        camera.AddComponent<CameraZoomIn>();
        Go("Input").AddComponent<InputManager>();
        game.mySounds = Sounds();
        var ads = Ads();
        var coins = Go("Coins").AddComponent<CoinManager>();
        var background = Add<HandleBackgrounds>("Background");
        background.gameObject.AddComponent<SpriteRenderer>();
        background.sampleBackgrounds = Arts("Stadium", 3);
        Go("Ground", tag: "Ground").transform.position = new Vector3(0, -1, 0);
        // groundLimit is read while building, before any Awake, so the goals use whatever value
        // the field holds when LocalGameManager is constructed.
        Go("LeftGoal", tag: "Goal").transform.position = new Vector3(-game.groundLimit, 3, 0);
        Go("RightGoal", tag: "Goal").transform.position = new Vector3(game.groundLimit, 3, 0);

        var ui = Go("Canvas");
        var score = Go("Score", ui);
        game.redScore = Label("RedScore", score, "0");
        game.blueScore = Label("BlueScore", score, "0");
        game.redPointer = Label("RedPointer", ui, "Computer").gameObject;
        var leftPlay = Label("LeftPlay", ui, "Tap: red").gameObject;
        var rightPlay = Label("RightPlay", ui, "Tap: blue").gameObject;
        var buttons = Add<SimpleGameButtons>("Buttons", ui);
        buttons.leftPlayButton = leftPlay;
        buttons.My_Ads = ads;
        Label("Back", buttons.gameObject, "Back");

        // The game-over panel starts inactive, so its script wakes only when the panel is shown;
        // the four result labels under it start off too.
        var over = game.gameOverMenu = Add<GameOverUIManager>("GameOver", ui, false);
        var menu = over.gameObject;
        over.coinsWonText = Label("CoinsWon", menu, "0");
        over.score = score;
        over.rightClick = rightPlay;
        over.leftClick = leftPlay;
        over.coinManager = coins;
        over.My_Ads = ads;
        game.redWins = Label("RedWins", menu, "Red wins", false).gameObject;
        game.blueWins = Label("BlueWins", menu, "Blue wins", false).gameObject;
        game.youWin = Label("YouWin", menu, "You win", false).gameObject;
        game.youLose = Label("YouLose", menu, "You lose", false).gameObject;
        Label("Rematch", menu, "Rematch");
        Label("Home", menu, "Home");

        // The timer is active from the start and linked both ways: GameOverUIManager holds the
        // timer, and the timer holds the LocalGameManager.
        var timer = over.timer = Add<TimerGameController>("Timer", ui);
        timer.gameManager = game;
        timer.totalTime = 90;
        timer.hourText = Label("Minutes", timer.gameObject);
        timer.minTensText = Label("SecondsTens", timer.gameObject);
        timer.minUnitsText = Label("SecondsUnits", timer.gameObject);
        timer.My_Ads = ads;
        timer.timeOverPopUp = Go("TimeOver", ui, false);
        foreach (var button in new[] { "TimeIsOver", "FiftySecondsForFiveCoins", "FifteenSecondsForAnAd", "Close" }) Label(button, timer.timeOverPopUp, button);
    }

    // A body with its head, arms, legs and feet; the left one plays red, the right one blue.
    static void Player(string name, bool left)
    {
        // Tagged Player; the parts are built as children, and the whole tree becomes one prefab at
        // the end.
        var body = Go(name, tag: "Player");
        body.AddComponent<SpriteRenderer>();
        body.AddComponent<Rigidbody2D>();
        var head = Add<SpriteRenderer>("Head", body);
        head.transform.localPosition = new Vector3(0, 1.5f, 0);
        head.gameObject.AddComponent<Rigidbody2D>();
        // Feet's playerHead is the PlayerHead script that this same statement adds to the head
        // object.
        Add<FeetOnTheGround>("Feet", body).playerHead = head.gameObject.AddComponent<PlayerHead>();
        var front = Add<SpriteRenderer>("FrontLeg", body);
        front.gameObject.AddComponent<Rigidbody2D>();
        var back = Add<SpriteRenderer>("BackLeg", body);
        var sub = Go("BackLegsub", back.gameObject);
        // dynamic lets one set of assignments fill the same-named fields of either LeftPlayer or
        // RightPlayer; a field missing from either type fails only at run time.
        dynamic player = left ? (object)body.AddComponent<LeftPlayer>() : body.AddComponent<RightPlayer>();
        player.headObject = head;
        player.leftArm = Add<SpriteRenderer>("LeftArm", body);
        player.rightArm = Add<SpriteRenderer>("RightArm", body);
        // As written, the back leg becomes leftLeg and the front leg becomes rightLeg.
        player.leftLeg = back;
        player.rightLeg = front;
        if (left)
        {
            // The chained assignment stores one BackLeg script in both player.backLeg and the
            // BackLegsub script's backLeg.
            sub.AddComponent<LeftPlayer_BackLegsub>().backLeg = player.backLeg = back.gameObject.AddComponent<LeftPlayer_BackLeg>();
            front.gameObject.AddComponent<LeftPlayer_FrontLeg>();
        }
        else
        {
            sub.AddComponent<RightPlayer_BackLegsub>().backLeg = player.backLeg = back.gameObject.AddComponent<RightPlayer_BackLeg>();
            front.gameObject.AddComponent<RightPlayer_FrontLeg>();
        }
        // Prefab removes the tree from the scene roots and marks it, so none of its scripts wake;
        // only a clone joins the scene.
        Engine.Prefab(body, name);
    }

    static GameObject Ball(string name)
    {
        var ball = Go(name, tag: "Ball");
        ball.AddComponent<SpriteRenderer>().sprite = Art(name);
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<BallSound>();
        // Registered without a name, so Resources.Load cannot find it; it is reached only through
        // BallManager.balls.
        Engine.Prefab(ball);
        return ball;
    }

    // A carousel of pieces, one a character or ball, with its buttons; piece 0 is free.
    static GameObject Carousel(string name, GameObject parent, string type, string[] pieces, GameObject mainMenu, GameObject thisMenu = null, bool active = true)
    {
        var menu = Add<MenuCharacterManager>(name, parent, active);
        var g = menu.gameObject;
        menu.characterType = type;
        menu.mainMenu = mainMenu;
        menu.thisMenu = thisMenu ?? g;
        menu.leftButton = Label("Prev", g, "<").gameObject;
        menu.rightButton = Label("Next", g, ">").gameObject;
        menu.selectButton = Label("Select", g, "Select").gameObject;
        menu.selectedButton = Label("Selected", g, "Selected").gameObject;
        menu.unlockButton = Label("Unlock", g, "Unlock").gameObject;
        menu.getThisFreeButton = Label("GetThisFree", g, "Get this free").gameObject;
        // Both price labels are children of the unlock button, so they show and hide with it.
        menu.dollarText = Label("DollarPrice", menu.unlockButton);
        menu.coinText = Label("CoinPrice", menu.unlockButton);
        menu.characterPieces = pieces.Select((piece, i) =>
        {
            var p = Add<CharacterPiece>(piece, g);
            p.gameObject.AddComponent<SpriteRenderer>().sprite = Art(piece);
            // Pieces lie 3 units apart on x, so piece 2 stands at x = 6.
            p.transform.position = new Vector3(3 * i, 0, 0);
            // Coin price grows by 10 per piece: piece 0 is free, and Volleyball in a ball carousel
            // costs 20.
            p.priceInCoins = 10 * i;
            p.priceInDollars = 0.99f;
            return p;
        }).ToList();
        return g;
    }

    // A row of dots laid out by ScrollList_Script, one a piece of the carousel.
    static GameObject Dots(string name, GameObject parent, int count, bool active)
    {
        // The dot template becomes a root on construction and is then taken out again by Prefab;
        // ScrollList_Script receives it as itemPrefab.
        var dot = new GameObject("Dot", typeof(RectTransform));
        ((RectTransform)dot.transform).offsetMax = new Vector2(20, 20);
        Engine.Prefab(dot);
        var row = Go(name, parent, active, "Untagged", typeof(RectTransform), typeof(ScrollList_Script));
        var rect = (RectTransform)row.transform;
        // The row's rect spans 400 by 20, offsetMax minus offsetMin.
        rect.offsetMin = new Vector2(-200, -10);
        rect.offsetMax = new Vector2(200, 10);
        var list = row.GetComponent<ScrollList_Script>();
        list.itemPrefab = dot;
        // Item count equals column count, so the dots lie in one row with one dot per piece: ten
        // for players, three for balls.
        list.itemCount = list.columnCount = count;
        return row;
    }

    static GameObject MainCamera(float size)
    {
        // The MainCamera tag is what Camera.main looks for, so each scene's camera is found that
        // way.
        var camera = Go("MainCamera", tag: "MainCamera");
        camera.AddComponent<Camera>().orthographicSize = size;
        return camera;
    }

    // The 16 sound objects, off at first, whose audio sources SoundManager plays by index.
    static GameObject[] Sounds()
    {
        var manager = Add<SoundManager>("Sounds");
        // The sources start inactive, and in this engine Play returns without playing while its
        // object is inactive, so a sound is heard only after its object is turned on.
        manager.audioSources = SoundNames.Select(n => Add<AudioSource>(n, manager.gameObject, false)).ToList();
        return manager.audioSources.Select(s => s.gameObject).ToArray();
    }

    /// <summary>
    /// Each scene gets its own My_Ads object, handed to every script in that scene that holds one.
    /// </summary>
    static GameObject Ads()
    {
        var ads = Go("My_Ads");
        ads.AddComponent<GoogleMobileAdsDemoScript>();
        ads.AddComponent<ShowAdOnStart>();
        return ads;
    }

    static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = "Untagged", params Type[] types)
    {
        var g = new GameObject(name, types) { tag = tag };
        // worldPositionStays is false, so the child keeps a local position of zero instead of
        // keeping its world place.
        if (parent) g.transform.SetParent(parent.transform, false);
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component => Go(name, parent, active).AddComponent<T>();

    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        var label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>
    /// Numbered from 0: Arts("Head", 10) gives Head0 to Head9.
    /// </summary>
    static List<Sprite> Arts(string name, int count) => Enumerable.Range(0, count).Select(i => Art(name + i)).ToList();
}
