/*
 * Registers three scene builders with Host by name and builds each scene as a tree of named
 * GameObjects whose components are wired to one another directly. In the game scene, one
 * RoadMoving is handed to the cars, wheels, pause control and roadside generator, and the sound
 * AudioSource goes on to the audio settings. Host runs a builder with waking switched off, then
 * wakes each new active object, so every field set here is filled before Awake and OnEnable. Small
 * helpers make named objects, sprites, numbered frame lists and silent clips, and BuildGame calls
 * the part builders in an order that passes shared objects down.
 */
using System;
using StandIn;
using UnityEngine;

/// <summary>
/// Builds the game's scenes from its scripts, as Unity's scene files would: each object with its
/// components and their fields filled before they wake. Blank clips and sprite names stand for
/// the art.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each name is an obstacle object's name, sprite name and tag. Its index also sets its damage
    /// in BuildObstacles, so reordering the list changes damage.
    /// </summary>
    public static readonly string[] Obstacles =
    {
        "block_pit", "block_roadblock", "block_timber", "block_speedbump", "block_stone", "block_water_big",
        "block_water_small", "block_dirt", "block_cone", "block_stand", "block_gravel", "boost_jet", "boost_nos"
    };

    public static void Register()
    {
        // Registration order gives the indexes Host keeps: loader 0, game 1, clean 2.
        Host.RegisterScene("loader", BuildLoader);
        Host.RegisterScene("game", BuildGame);
        Host.RegisterScene("clean", () => Make("Cleaner").AddComponent<PlayerPrefsCleaner>());
    }

    static void BuildLoader()
    {
        GameObject loader = Make("Loader");
        // sceneToGo names the game scene registered above.
        loader.AddComponent<PaidVersionActivator>().sceneToGo = "game";
        loader.AddComponent<ScreenNeverSleep>();
        loader.AddComponent<ResUnloader>();
        // The spinner uses loader1, the same sprite name as WaitAlert's spinner.
        Sprite("Spinner", null, "loader1").gameObject.AddComponent<Spinner>();
    }

    static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f)
    {
        var go = new GameObject(name);
        // A null parent makes a root object; Host's scene loads destroy root objects, and their
        // children go with them.
        go.transform.parent = parent;
        // Position is local, so x and y are offsets from the parent; Line0 at x -0.6 sits under
        // TrafficLines at y -0.6.
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    static UISprite Sprite(string name, Transform parent, string spriteName)
    {
        UISprite sprite = Make(name, parent).AddComponent<UISprite>();
        sprite.spriteName = spriteName;
        return sprite;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Names count up from 1: Frames("pit", 3) gives pit1, pit2 and pit3, each shown 0.1 s unless
    /// time is passed.
    /// </summary>
    static SpriteProperties[] Frames(string prefix, int count, float time = 0.1f)
    {
        var frames = new SpriteProperties[count];
        for (int i = 0; i < count; i++)
        {
            frames[i] = new SpriteProperties { nameOfSprite = prefix + (i + 1), showingTime = time };
        }
        return frames;
    }

    static AudioClip Clip(string name, float seconds = 1f)
    {
        // A silent mono clip of seconds times 44100 samples at 44100 Hz, not streamed: a 30 s clip
        // has 1,323,000 samples.
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    static void BuildGame()
    {
        Make("GameEventManager").AddComponent<GameEventManager>();
        Make("AppInfo").AddComponent<AppInfo>();
        Make("Season").AddComponent<SeasonSelector>();
        // This one RoadMoving is passed to every part below that reads the road's speed.
        RoadMoving road = Add<RoadMoving>("Road");
        Make("Input").AddComponent<InputDetector>();
        Make("Timer").AddComponent<GameTimer>();
        Make("Banner").AddComponent<BannerImpressionShower>();
        Make("Unloader").AddComponent<ResUnloader>();

        // Four lane points at x -0.6, -0.2, 0.2 and 0.6, under a parent at y -0.6, the same height
        // as the Cars object.
        GameObject lines = Make("TrafficLines", null, 0f, -0.6f);
        var trafficLines = new Transform[4];
        for (int i = 0; i < trafficLines.Length; i++)
        {
            trafficLines[i] = Make("Line" + i, lines.transform, -0.6f + 0.4f * i).transform;
        }
        BuildCars(road, trafficLines);
        // BuildControls needs BuildSound's AudioSource, so the sound is built first.
        AudioSource sound = BuildSound();
        BuildMusic();
        BuildControls(road, sound);
        BuildRoadSides(road);
        BuildObstacles();
        BuildMenus();

        GameObject mainCamera = Make("MainCamera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>().orthographicSize = 1f;
        mainCamera.AddComponent<CameraFrameRate>();
        // The viewport corners sit at 0.5 either side of the origin in x and y, a unit square.
        UIViewport viewport = Add<UIViewport>("ViewportCamera");
        viewport.topLeft = Make("ViewTopLeft", null, -0.5f, 0.5f).transform;
        viewport.bottomRight = Make("ViewBottomRight", null, 0.5f, -0.5f).transform;
    }

    static void BuildCars(RoadMoving road, Transform[] trafficLines)
    {
        CarSelector selector = Add<CarSelector>("Cars");
        selector.transform.localPosition = new Vector3(0f, -0.6f, 0f);
        // All four cars are built under Cars; which one is selected is left to CarSelector, whose
        // selectedCar the hit command reads.
        selector.blueCar = BuildCar("Blue", selector.transform, road, trafficLines);
        selector.greenCar = BuildCar("Green", selector.transform, road, trafficLines);
        selector.redCar = BuildCar("Red", selector.transform, road, trafficLines);
        selector.yellowCar = BuildCar("Yellow", selector.transform, road, trafficLines);
    }

    static GameObject BuildCar(string name, Transform parent, RoadMoving road, Transform[] trafficLines)
    {
        // The lower-case colour prefixes every body sprite name: Blue gives blue, blue_turn_l,
        // blue_crush1 and so on.
        string c = name.ToLower();
        GameObject car = Make(name, parent);
        CarMover mover = car.AddComponent<CarMover>();
        mover.roadMoving = road;
        mover.trafficLines = trafficLines;

        // This Player-tagged child is the collider the hit command finds by the name Collider.
        GameObject collider = Make("Collider", car.transform);
        collider.tag = "Player";
        collider.AddComponent<BoxCollider>();

        UISprite body = Sprite("Body", car.transform, c);
        body.gameObject.AddComponent<BodyMover>().body = body.transform;
        body.gameObject.AddComponent<Flashing>();
        var wheels = new UISprite[2];
        for (int i = 0; i < wheels.Length; i++)
        {
            // Both wheels start on the wheel1 sprite and read the same road speed.
            wheels[i] = Sprite(i == 0 ? "WheelL" : "WheelR", car.transform, "wheel1");
            wheels[i].gameObject.AddComponent<WheelMover>().roadMoving = road;
            wheels[i].gameObject.AddComponent<WheelDisabler>();
        }

        BodySpriteSetter setter = car.AddComponent<BodySpriteSetter>();
        setter.leftTurnSpriteName = c + "_turn_l";
        setter.rightTurnSpriteName = c + "_turn_r";
        setter.defaultSpriteName = c;
        setter.leftTurnSpriteName_Crash = c + "_crush_turn_l";
        setter.rightTurnSpriteName_Crash = c + "_crush_turn_r";
        setter.defaultSpriteName_Crash1 = c + "_crush1";
        setter.defaultSpriteName_Crash2 = c + "_crush2";
        setter.defaultSpriteName_Crash3 = c + "_crush3";
        setter.bodySprite = body;

        CarWidgetDepthSetter depth = car.AddComponent<CarWidgetDepthSetter>();
        depth.bodyWidgets = new UIWidget[] { body };
        depth.wheelsWidgets = wheels;
        // One depth per traffic line, four for the four lines BuildGame makes.
        depth.depthValuesByLineId = new[] { 10, 20, 30, 40 };

        SimpleSpriteAnimator smoke = Add<SimpleSpriteAnimator>("Smoke", car.transform);
        // The smoke sprite sits on the animator's own object; Animate plays smoke1 to smoke4 on it
        // once, 0.1 s each.
        smoke.sprite = smoke.gameObject.AddComponent<UISprite>();
        smoke.sprites = Frames("smoke", 4);

        // Each crash kind pairs overlay sprites with frames and a smoke offset. Obstacle frames
        // share one name for all cars, while crush frames carry the car's colour, as
        // blue_pit_crush1.
        CarCollisionDetector detector = car.AddComponent<CarCollisionDetector>();
        detector.roadMoving = road;
        detector.car = car.transform;
        detector.spritesToDisable = new[] { body, wheels[0], wheels[1] };
        detector.smokeAnimator = smoke;
        detector.spritePit = Sprite("Pit", car.transform, "");
        detector.spritesAnimPit = Frames("pit", 3);
        detector.spritePitCrush = Sprite("PitCrush", car.transform, "");
        detector.spritesAnimPitCrush = Frames(c + "_pit_crush", 3);
        detector.smokeLocalPosPit = new Vector3(0f, 0.1f, 0f);
        detector.spriteRoadBlock = Sprite("RoadBlock", car.transform, "");
        detector.spritesAnimRoadBlock = Frames("roadblock", 3);
        detector.spriteRoadBlockCrush = Sprite("RoadBlockCrush", car.transform, "");
        detector.spritesAnimRoadBlockCrush = Frames(c + "_roadblock_crush", 3);
        detector.smokeLocalPosRoadBlock = new Vector3(0f, 0.2f, 0f);
        detector.spriteTimber = Sprite("Timber", car.transform, "");
        detector.spritesAnimTimber = Frames("timber", 3);
        detector.spriteTimberCrush = Sprite("TimberCrush", car.transform, "");
        detector.spritesAnimTimberCrush = Frames(c + "_timber_crush", 3);
        detector.smokeLocalPosTimber = new Vector3(0f, 0.3f, 0f);
        // Jet and NOS each get two overlay sprites, start frames at 0.1 s, then faster frames at
        // 0.05 s.
        detector.spritesJet = new[] { Sprite("Jet1", car.transform, ""), Sprite("Jet2", car.transform, "") };
        detector.spritesStartAnimJet = Frames("jet_start", 2);
        detector.spritesAnimJet = Frames("jet", 2, 0.05f);
        detector.spritesNOS = new[] { Sprite("NOS1", car.transform, ""), Sprite("NOS2", car.transform, "") };
        detector.spritesStartAnimNOS = Frames("nos_start", 2);
        detector.spritesAnimNOS = Frames("nos", 2, 0.05f);
        return car;
    }

    static AudioSource BuildSound()
    {
        SoundPlay sound = Add<SoundPlay>("Sound");
        sound.nitroStart = Clip("nitro_start");
        sound.nitroLoop = Clip("nitro_loop");
        sound.jetStart = Clip("jet_start");
        sound.jetLoop = Clip("jet_loop");
        sound.gasoline = Clip("gasoline");
        sound.pit = Clip("pit");
        sound.roadblock = Clip("roadblock");
        sound.timber = Clip("timber");
        sound.speedbump = Clip("speedbump");
        sound.stone = Clip("stone");
        sound.cone = Clip("cone");
        sound.gravel = Clip("gravel");
        sound.plashBig = Clip("plash_big");
        sound.plashSmall = Clip("plash_small");
        sound.stand = Clip("stand");
        sound.blueCar = new SoundClipProperties { turn = Clip("turn_blue") };
        sound.greenCar = new SoundClipProperties { turn = Clip("turn_green") };
        sound.redCar = new SoundClipProperties { turn = Clip("turn_red") };
        sound.yellowCar = new SoundClipProperties { turn = Clip("turn_yellow") };
        // The AudioSource on the Sound object is the one AudioRuler's sound settings control.
        return sound.GetComponent<AudioSource>();
    }

    static void BuildMusic()
    {
        MusicOperator music = Add<MusicOperator>("Music");
        music.gameObject.tag = "music";
        // The order must match Season: index 0 Menu, 1 Winter, 2 Summer, 3 Autumn, so au[i] is
        // season i's source.
        string[] seasons = { "Menu", "Winter", "Summer", "Autumn" };
        music.au = new AudioSource[seasons.Length];
        for (int i = 0; i < seasons.Length; i++)
        {
            GameObject source = Make(seasons[i] + "Music", music.transform);
            music.au[i] = source.AddComponent<AudioSource>();
            // Each season gets two clips, such as winter_1 of 30 s and winter_2 of 20 s.
            AudioClip[] clips = { Clip(seasons[i].ToLower() + "_1", 30f), Clip(seasons[i].ToLower() + "_2", 20f) };
            // The switch gives index i its own player script, and that script gets the two clips.
            switch (i)
            {
                case 0: source.AddComponent<MenuPlayer>().clips = clips; break;
                case 1: source.AddComponent<WinterPlayer>().clips = clips; break;
                case 2: source.AddComponent<SummerPlayer>().clips = clips; break;
                case 3: source.AddComponent<AutumnPlayer>().clips = clips; break;
            }
        }
    }

    static void BuildControls(RoadMoving road, AudioSource sound)
    {
        // Each arrow sprite carries its button script and LRButHider on the same object.
        Sprite("LeftButton", null, "left").gameObject.AddComponent<LeftBut>().gameObject.AddComponent<LRButHider>();
        Sprite("RightButton", null, "right").gameObject.AddComponent<RightBut>().gameObject.AddComponent<LRButHider>();

        AudioRuler ruler = Add<AudioRuler>("AudioSettings");
        // Music settings get no audiosource here, unlike sound, which takes BuildSound's
        // AudioSource.
        ruler.music = new AudioProperties
        {
            slider = Add<UISlider>("MusicSlider"),
            button = Sprite("MusicButton", null, "ntrl_music"),
            spriteNameON = "ntrl_music",
            spriteNameOFF = "ntrl_music_off"
        };
        // Only the music button gets a button script here; the sound button has none.
        ruler.music.button.gameObject.AddComponent<MusicBut>();
        ruler.sound = new AudioProperties
        {
            audiosource = sound,
            slider = Add<UISlider>("SoundSlider"),
            button = Sprite("SoundButton", null, "ntrl_sound"),
            spriteNameON = "ntrl_sound",
            spriteNameOFF = "ntrl_sound_off"
        };

        PauseOperator pause = Add<PauseOperator>("Pause");
        pause.roadMoving = road;
        pause.pauseUI = Add<UIPanel>("PausePanel");
        pause.pauseBut = Sprite("PauseButton", null, "pause").transform;
        pause.pauseBut.gameObject.AddComponent<PauseBut>();
        // Resume and restart are children of the pause panel, not root objects.
        Sprite("ResumeButton", pause.pauseUI.transform, "resume").gameObject.AddComponent<ResumeBut>();
        Sprite("RestartButton", pause.pauseUI.transform, "restart").gameObject.AddComponent<RestartBut>();

        NamePanelOperator namePanel = Add<NamePanelOperator>("NamePanel");
        namePanel.enterNameUI = Add<UIPanel>("EnterName", namePanel.transform);
    }

    static void BuildRoadSides(RoadMoving road)
    {
        RoadBoardObjectsGenerator generator = Add<RoadBoardObjectsGenerator>("RoadSides");
        generator.roadMoving = road;
        GameObject prefabs = Make("Prefabs");
        // Prefabs is inactive, so the prefab sprites under it are not woken when the scene loads.
        prefabs.SetActive(false);
        generator.leftSide = Side("Left", -1.2f, prefabs.transform);
        generator.rightSide = Side("Right", 1.2f, prefabs.transform);
    }

    static SideProperties Side(string name, float x, Transform prefabs)
    {
        // Prefab names carry the side, as Left_tree, and use the plain word as the sprite name.
        Transform Prefab(string sprite)
        {
            return Sprite(name + "_" + sprite, prefabs, sprite).transform;
        }

        // The sign turns the layer ranges outwards. Left at -1.2 gives nearest 0 to -20 and far
        // -30 to -60, and right gives 0 to 20 and 30 to 60; the bird range is the same on both
        // sides.
        float sign = Math.Sign(x);
        return new SideProperties
        {
            nearestObjects = new[] { Prefab("tree"), Prefab("bush") },
            farObjects = new[] { Prefab("house") },
            birdObjects = new[] { Prefab("bird") },
            poolRoot = Make(name + "Pool").transform,
            start = Make(name + "Start", null, x, 1.2f).transform,
            end = Make(name + "End", null, x, -1.2f).transform,
            nearestLineWidthStart = 0f,
            nearestLineWidthEnd = 20f * sign,
            farLineWidthStart = 30f * sign,
            farLineWidthEnd = 60f * sign,
            birdLineWidthStart = -100f,
            birdLineWidthEnd = 100f
        };
    }

    static void BuildObstacles()
    {
        for (int i = 0; i < Obstacles.Length; i++)
        {
            UISprite sprite = Sprite(Obstacles[i], null, Obstacles[i]);
            sprite.gameObject.tag = Obstacles[i];
            // The first three obstacles, pit, roadblock and timber, do 100 percent damage. The
            // rest do 5 plus their index: speedbump 8, stone 9, up to boost_nos 17.
            sprite.gameObject.AddComponent<DamageMaker>().damageInPercent = i < 3 ? 100f : 5f + i;
            sprite.gameObject.AddComponent<BoxCollider>();
            // Only the big water and the two boosts get a contact animation.
            if (Obstacles[i] == "block_water_big" || Obstacles[i].StartsWith("boost"))
            {
                CollisionSpriteAnimator animator = sprite.gameObject.AddComponent<CollisionSpriteAnimator>();
                animator.sprite = sprite;
                // Water gets an action after the collision and no loop; boosts loop with no action
                // after.
                animator.actionAfterCollision = !Obstacles[i].StartsWith("boost");
                animator.loop = !animator.actionAfterCollision;
                // Frame names are the obstacle name, an underscore and a number: boost_jet_1 to
                // boost_jet_3.
                animator.sprites = Frames(Obstacles[i] + "_", 3);
            }
        }
    }

    static void BuildMenus()
    {
        ImageAnimation seasonImage = Add<ImageAnimation>("SeasonImage");
        // ImageAnimation's sprite is on the same object; each season gets three frames, such as
        // winter1 to winter3.
        seasonImage.gameObject.AddComponent<UISprite>();
        seasonImage.winterSprites = Frames("winter", 3);
        seasonImage.summerSprites = Frames("summer", 3);
        seasonImage.autumnSprites = Frames("autumn", 3);

        Garmoshka board = Add<Garmoshka>("Leaderboard");
        board.gameObject.AddComponent<UITable>();
        // donorRow is the template row, at y 1, with number, name and score labels; donorRowEmpty
        // is a bare object.
        board.donorRow = Make("Row", board.transform, 0f, 1f).transform;
        board.donorRow.gameObject.AddComponent<UICenterOnClick>();
        Add<UILabel>("Num", board.donorRow);
        Add<UILabel>("Name", board.donorRow);
        Add<UILabel>("Score", board.donorRow);
        board.donorRowEmpty = Make("RowEmpty", board.transform).transform;

        UIPanel scroll = Add<UIPanel>("CarScroll");
        // The car preview is the scroll panel's child and gets that panel as its scrollView.
        Sprite("CarPreview", scroll.transform, "blue").gameObject.AddComponent<SelectCarScaleAnimator>().scrollView = scroll;

        Make("Store").AddComponent<Purchaser>().gameObject.AddComponent<InternetChecker>();
        string[] products = { "PriceVan", "PricePickup", "PriceSport" };
        for (int i = 0; i < products.Length; i++)
        {
            // ShopTextLabel ids 0, 1 and 2 follow the products order, the same order Purchaser
            // buys van, pickup and sport.
            Add<UILabel>(products[i]).gameObject.AddComponent<ShopTextLabel>().id = i;
        }
        WaitAlert wait = Add<WaitAlert>("WaitAlert");
        // WaitAlert's root holds its close button and spinner.
        wait.root = Make("WaitRoot", wait.transform).transform;
        Sprite("WaitClose", wait.root, "close").gameObject.AddComponent<WaitAlertClose>();
        Sprite("WaitSpinner", wait.root, "loader1").gameObject.AddComponent<Spinner>();
        Add<UILabel>("RestoreText").gameObject.AddComponent<RestorePurchasesText>();

        // Four scale steps, rising to 1.2 and back to 1.1.
        Make("Cup").AddComponent<CupScaleAni>().scales = new[] { 1f, 1.1f, 1.2f, 1.1f };
        LightRotationAni light = Add<LightRotationAni>("Light");
        light.angleDelta = 10f;
        light.count = 5;
        // Three positions stepping up by 0.02 in y.
        Make("PlayButton").AddComponent<PlayButAnimator>().coords = new[] { new Vector3(0f, 0f, 0f), new Vector3(0f, 0.02f, 0f), new Vector3(0f, 0.04f, 0f) };
    }
}
