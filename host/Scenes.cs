// The host's scene builders: each scene the game loads is made in code with just the objects, names,
// tags, children and inspector fields that its scripts use, the game's own scripts on them, and each
// button wired to the handler it calls. Art is blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Maps each button object to the action Click runs for it. It is keyed by the object, not the
    /// name, and cleared at every build so actions of a torn-down scene are dropped.
    /// </summary>
    static readonly Dictionary<GameObject, Action> handlers = new Dictionary<GameObject, Action>();
    /// <summary>The panels and canvases of the current scene, for show.</summary>
    public static readonly List<GameObject> panels = new List<GameObject>();

    /// <summary>Starts the game at the Splash scene.</summary>
    public static void Start()
    {
        // Build must be set before Load, which calls it at once to make the Splash objects.
        Engine.Build = Build;
        Engine.Load("Splash");
    }

    static void Build(string scene)
    {
        handlers.Clear();
        panels.Clear();
        // Any scene name other than Splash and Level1 gets the menu layout.
        if (scene == "Splash") BuildSplash();
        else if (scene == "Level1") BuildLevel();
        else BuildMenu();
    }

    /// <summary>Presses the active button of that name when it is interactable.</summary>
    public static void Click(string name)
    {
        // Several panels reuse button names such as Retry, Menu, Cancel and Quit. The one pressed
        // is whichever object of that name GameObject.Find returns, so which panels are shown
        // decides it.
        GameObject g = GameObject.Find(name);
        Button button = g == null ? null : g.GetComponent<Button>();
        if (button == null) Console.WriteLine("no button " + name);
        else if (!button.interactable) Console.WriteLine(name + " can't be pressed");
        else handlers[g]();
    }

    /// <summary>
    /// Places the object at x, y, z relative to its parent, or to the world when there is none,
    /// with no rotation.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        g.transform.localRotation = Quaternion.identity;
        return g;
    }

    static T Add<T>(GameObject g) where T : Component, new() { return g.AddComponent<T>(); }
    static Text Label(GameObject parent, string name) { return Add<Text>(Go(name, parent)); }
    /// <summary>
    /// Gives count blank sprites, so scripts that index these arrays find an entry at every index
    /// below count.
    /// </summary>
    static Sprite[] Art(int count) { return Enumerable.Range(0, count).Select(i => new Sprite { name = "blank" }).ToArray(); }

    static GameObject Panel(GameObject parent, string name)
    {
        GameObject g = Go(name, parent);
        panels.Add(g);
        return g;
    }

    /// <summary>
    /// A null click is allowed. The caller then writes handlers again when the action must refer to
    /// the button made here.
    /// </summary>
    static GameObject Clickable(GameObject parent, string name, Action click)
    {
        GameObject g = Go(name, parent);
        Add<Button>(g);
        handlers[g] = click;
        return g;
    }

    /// <summary>
    /// A trigger box reports overlaps instead of blocking. Solid boxes are used only for the cars,
    /// the wall and the cube.
    /// </summary>
    static void Box(GameObject g, float x, float y, float z, bool trigger)
    {
        var box = Add<BoxCollider>(g);
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
    }

    static void BuildSplash()
    {
        Add<Splash>(Go("Splash"));
        Add<LoadingScreen>(Go("LoadingScreen")).loadingTexture = new Texture { name = "blank" };
    }

    /// <summary>One layout serves MainMenu, Vehicleselect and LevelSelection; the camera shows the
    /// canvas for the saved UINumber: 0 menu, 1 vehicles, 2 levels (mount 3 is the quit warning).</summary>
    static void BuildMenu()
    {
        // Camera.main finds the camera by this tag.
        GameObject camera = Go("Camera", null, 0, 0, -10);
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        var fly = Add<Flying_Camera>(camera);
        // Mounts 0 to 3 stand 100 apart along x (0, 100, 200, 300) at the camera's z of -10, and
        // the camera starts at mount 0.
        fly.alltarget = Enumerable.Range(0, 4).Select(i => Go("Mount" + i, null, i * 100, 0, -10).transform).ToArray();
        fly.currentMount = fly.alltarget[0];
        // The canvas order follows UINumber, so allcanvas[1] is the vehicle canvas.
        fly.allcanvas = new[] { Panel(null, "MenuCanvas"), Panel(null, "VehicleCanvas"), Panel(null, "LevelCanvas") };
        GameObject main = fly.allcanvas[0], vehicle = fly.allcanvas[1], level = fly.allcanvas[2];
        // Ship1 to Ship3 are each tagged with their own name and placed at x 110, 120 and 130,
        // beside Mount1 at x 100, the vehicle view.
        for (int i = 1; i <= 3; i++) Go("Ship" + i, null, 100 + i * 10, 0, 0).tag = "Ship" + i;

        var menu = Add<MainMenuBttn_Click>(Go("MainMenu"));
        menu.soundBttnTexture = Art(2);
        menu.bgSound = Add<AudioSource>(menu.gameObject);
        // The background music source exists but starts disabled.
        menu.bgSound.enabled = false;
        menu.flyingCamera = fly;
        menu.score = Label(main, "Score");
        // The Image on the Sound button goes to the menu as soudnBttn, and soundBttnTexture holds
        // two blank sprites for it.
        menu.soudnBttn = Add<Image>(Clickable(main, "Sound", menu.soundOnOff));
        // The menu number is set to 1, the vehicles, before play runs.
        Clickable(main, "Play", () => { menu.setMenuNumber(1); menu.play(); });
        Clickable(main, "MoreGames", menu.Moregames);
        Clickable(main, "Reset", menu.resetGame);
        // Exit only moves the camera to mount 3, the quit warning. Cancel and Quit then answer
        // that warning.
        Clickable(main, "Exit", () => fly.setMount(fly.alltarget[3]));
        Clickable(main, "Cancel", menu.warning_cancel);
        Clickable(main, "Quit", menu.Quit_app);

        var cars = menu.carSelection = Add<CarSelection>(Go("CarSelection"));
        cars._Camera = camera;
        cars.TotalCoin = Label(vehicle, "TotalCoin");
        cars.insufficient = Label(vehicle, "Insufficient");
        // lockIcon, BuyText and CostText are one-element arrays, so index 0 is the only valid one.
        cars.lockIcon = new[] { Add<Image>(Go("Lock", vehicle)) };
        cars.performanceSprite = Art(3);
        cars.performanceImage = Add<Image>(Go("Performance", vehicle));
        cars.car = Art(3);
        cars.car_ = Add<Image>(Go("Car", vehicle));
        cars.prev = Clickable(vehicle, "Left", cars.left_bttn);
        cars.next = Clickable(vehicle, "Right", cars.right_bttn);
        for (int i = 1; i <= 3; i++)
        {
            // A copy is made for each pass. Without it, every lambda would capture the one loop
            // variable, and after the loop every Bus button would pass 4.
            int bus = i;
            Clickable(vehicle, "Bus" + bus, () => cars.busselection(bus));
        }
        GameObject buy = Clickable(vehicle, "Buy", cars.Buy_bttn);
        cars.buy = buy.GetComponent<Button>();
        cars.BuyText = new[] { Label(buy, "BuyText").gameObject };
        cars.CostText = new[] { Label(Go("Cost", vehicle), "CostText").gameObject };
        cars.storePanel = Panel(vehicle, "Store");
        cars.specs = Enumerable.Range(0, 4).Select(i => Add<Image>(Go("Spec" + i, vehicle))).ToArray();
        // Drive_bttn runs first, while the vehicle canvas is still active. Only afterwards are the
        // canvases swapped and the camera sent to mount 2.
        Clickable(vehicle, "Drive", () =>
        {
            cars.Drive_bttn();
            menu.setMenuNumber(2);
            vehicle.SetActive(false);
            level.SetActive(true);
            fly.setMount(fly.alltarget[2]);
        });
        Clickable(vehicle, "Back", () => { menu.setMenuNumber(0); cars.Back_bttn(); });

        var levels = menu.levelselection = Add<LevelSelection>(Go("LevelSelection"));
        var stages = Add<stage>(Go("Stages"));
        // The level page is both stages.btn and the parent of the level grid, and it starts
        // hidden.
        GameObject page = stages.btn = Go("LevelPage", level);
        levels.btnContainer = Add<Image>(Go("Levels", page));
        // Makes buttons 1_level to 20_level. Each handler passes the button itself as the selected
        // object, so it can only be stored once the button exists.
        for (int i = 1; i <= 20; i++)
        {
            GameObject button = Clickable(levels.btnContainer.gameObject, i + "_level", null);
            handlers[button] = () => levels.levelLoad(new BaseEventData { selectedObject = button });
            Label(button, "Label" + i);
        }
        Clickable(page, "LevelLeft", levels.left_bttn);
        Clickable(page, "LevelRight", levels.right_bttn);
        page.SetActive(false);
        stages.stage1 = Clickable(level, "Stage1", stages.show);
        // Each stage button after the first is also the LevelSelection field one number lower:
        // Stage2 is STAGE1, Stage3 is STAGE2 and Stage4 is STAGE3.
        stages.stage2 = levels.STAGE1 = Clickable(level, "Stage2", stages.show2);
        stages.stage3 = levels.STAGE2 = Clickable(level, "Stage3", stages.show3);
        stages.stage4 = levels.STAGE3 = Clickable(level, "Stage4", stages.show3);
        stages.back = Clickable(level, "LevelBack", () => { menu.setMenuNumber(1); levels.LevelSelection_Back(); });
        // Three hidden holders each carry a button named StageBack wired to back1, and stages
        // keeps them as backone to backthree.
        GameObject[] backs = { Go("BackOne", level), Go("BackTwo", level), Go("BackThree", level) };
        foreach (GameObject back in backs)
        {
            Clickable(back, "StageBack", stages.back1);
            back.SetActive(false);
        }
        stages.backone = backs[0];
        stages.backtwo = backs[1];
        stages.backthree = backs[2];
    }

    /// <summary>Panels: 0 level complete, 1 level failed, 2 last level complete, 3 pause, 4 time up,
    /// 5 HUD, 6 countdown, 9 controls, 10 tutorial; the rest are empty.</summary>
    static void BuildLevel()
    {
        GameObject canvas = Go("Canvas");
        // Makes thirteen panels, Panel0 to Panel12, under one Canvas; indexes match the list in
        // the summary above.
        GameObject[] ui = Enumerable.Range(0, 13).Select(i => Panel(canvas, "Panel" + i)).ToArray();
        GameObject holder = Go("GamePlay");
        var play = Add<GamePlay>(holder);
        // AD and TrollyManagement are added with no fields set.
        Add<AD>(holder);
        Add<TrollyManagement>(holder);
        var sound = Add<soundControll>(holder);
        Add<AudioSource>(holder).enabled = false;
        play.Pause_sound = Add<AudioSource>(Go("PauseSound", holder));
        play.level_ui__sound = Add<AudioSource>(Go("LevelSound", holder));
        play.UI = ui;
        play.MainCanvas = Add<Canvas>(canvas);
        play.arrow = Go("Arrow", holder);
        play.shadow = Go("Shadow");
        play.Force = Go("Force");
        play.coinAnimation = Go("CoinAnimation");
        play.EnemyContainer = Go("EnemyContainer");
        play.levelPropsPostion = Go("PropsPosition");
        play._EnemyPosition = Go("EnemyPosition");
        // Makes 28 enemy points 15 apart along x, from 0 to 405, each with a Renderer.
        for (int i = 0; i < 28; i++) Add<Renderer>(Go("Point" + i, play._EnemyPosition, i * 15, 0, 0));
        play.Players = new[] { Car(1), Car(2), Car(3) };
        play.Enemy_ = new[] { Bay() };
        // Enumerable.Repeat repeats one reference, so Props runs once and all 20 entries are the
        // same object.
        play.levelProps = Enumerable.Repeat(Props(), 20).ToArray();

        // Panels 0 to 4 each get Retry, Menu and Level, and all but the pause panel (3) also get
        // score_txt.
        for (int i = 0; i <= 4; i++)
        {
            if (i != 3) Label(ui[i], "score_txt");
            Clickable(ui[i], "Retry", play.Retry);
            Clickable(ui[i], "Menu", play.Menu);
            Clickable(ui[i], "Level", play.Level);
        }
        Clickable(ui[0], "Next", play.Next);
        Clickable(ui[1], "AddLife", play.addlife);
        Clickable(ui[1], "CancelLife", play.cancelMoreLife);
        Clickable(ui[1], "MoreLife", play.getMoreLife);
        Clickable(ui[3], "Resume", play.Resume);
        Clickable(ui[3], "Quit", play.Quit_app);
        Clickable(ui[3], "Cancel", play.warning_cancel);
        // The pause panel also holds an ad image with three blank sprites for RandomAd.
        GameObject ad = Go("Ad", ui[3]);
        Add<Image>(ad);
        Add<RandomAd>(ad).AdList = Art(3);
        Clickable(ui[4], "AddTime", play.addtime);
        Clickable(ui[4], "CancelTime", play.cancelMoreTime);
        Clickable(ui[4], "MoreTime", play.getMoreTime);

        foreach (string name in new[] { "FPS", "P_txt", "parking_txt", "coin_txt", "Distance_mesh" }) Label(ui[5], name);
        Add<timer>(holder).timeText = Label(ui[5], "Time");
        play.healthSlider = Go("Health", ui[5]);
        Add<Slider>(play.healthSlider);
        // The button is made with no action, which is stored once button_click exists because the
        // action calls it.
        GameObject pause = Clickable(ui[5], "Pause", null);
        var click = Add<button_click>(pause);
        click.ob = Add<AudioSource>(pause);
        handlers[pause] = () => { click.valrevio(); play.Pause(); };

        GameObject count = Go("Count", ui[6]);
        Add<Animator>(count).enabled = false;
        Add<Text>(count);
        Clickable(ui[9], "Reset", play.resetPostion);
        Clickable(ui[9], "Mute", sound.muteSound);
        play.tut = Enumerable.Range(0, 3).Select(i => Go("Tutorial" + i, ui[10])).ToArray();
        Clickable(ui[10], "HideTutorial", play.hideTutorial);
    }

    /// <summary>
    /// The prefab flag is set on every template the level scripts are given: the cars, the bay, the
    /// props and the walkers.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject g = Go(name);
        g.prefab = true;
        return g;
    }

    static GameObject Car(int number)
    {
        GameObject car = Prefab("Car" + number);
        car.tag = "Player";
        // The car's body is kinematic and its 2 by 2 by 4 box is solid; the driving scripts start
        // disabled.
        Add<Rigidbody>(car).isKinematic = true;
        Box(car, 2, 2, 4, false);
        Add<CarGameplay>(car).bo = Add<AudioSource>(car);
        Add<CarController>(car).enabled = false;
        Add<CarAudio>(car).enabled = false;
        Add<CarUserControl>(car).enabled = false;
        return car;
    }

    /// <summary>A bay 3 wide and 5 long facing +z: floor, inner trigger, and the four edges.</summary>
    static GameObject Bay()
    {
        GameObject bay = Prefab("Bay");
        GameObject floor = Go("Floor", bay);
        Add<Renderer>(floor);
        Add<Parking_box>(floor);
        GameObject inner = Go("Inner", bay);
        // Inner spans x from -1.5 to 1.5 and z from -2.5 to 2.5.
        Box(inner, 3, 2, 5, true);
        var trigger = Add<ParkingTrigger>(inner);
        trigger.level_complete_sound = Add<AudioSource>(inner);
        trigger.timer = Gauge(inner, "Timer");
        trigger.timer1 = Gauge(inner, "Timer1");
        trigger.white = Gauge(inner, "White");
        trigger.white1 = Gauge(inner, "White1");
        // The top and bottom edges at z 3.5 and -3.5 span z 3 to 4 and -4 to -3, leaving a 0.5 gap
        // past each end of Inner. The side edges at x -2 and 2 span x -2.5 to -1.5 and 1.5 to 2.5
        // over z -3 to 3, touching Inner's sides.
        Edge<Parking_Top>(bay, "ParkedoutTopTrigger", 0, 3.5f, 3, 1);
        Edge<Parking_Buttom>(bay, "Bottom", 0, -3.5f, 3, 1);
        Edge<Parking_Left>(bay, "Left", -2, 0, 1, 6);
        Edge<Parking_Right>(bay, "Right", 2, 0, 1, 6);
        return bay;
    }

    /// <summary>
    /// A gauge is a hidden Image with a disabled Animator; the ParkingTrigger gets four of them.
    /// </summary>
    static Image Gauge(GameObject parent, string name)
    {
        GameObject g = Go(name, parent);
        Add<Animator>(g).enabled = false;
        var image = Add<Image>(g);
        image.enabled = false;
        return image;
    }

    static void Edge<T>(GameObject bay, string name, float x, float z, float width, float length) where T : Component, new()
    {
        GameObject edge = Go(name, bay, x, 0, z);
        Box(edge, width, 2, length, true);
        Add<T>(edge);
    }

    /// <summary>Level props: near the start of the first layout a checkpoint ahead, a time bonus
    /// behind and a wall to the left; moving scenery, smoke and walkers further off.</summary>
    static GameObject Props()
    {
        GameObject props = Prefab("Props");
        // The checkpoint is tagged lastPosition and sits 10 units ahead of the props' origin as a
        // 4 by 2 by 2 trigger.
        GameObject checkpoint = Go("Checkpoint", props, 0, 0, 10);
        checkpoint.tag = "lastPosition";
        Box(checkpoint, 4, 2, 2, true);
        // The time bonus trigger sits 10 units behind the origin, and its timeP object starts
        // inactive.
        GameObject wind = Go("Wind", props, 0, 0, -10);
        Box(wind, 4, 2, 2, true);
        Add<AudioSource>(wind).enabled = false;
        var bonus = Add<wind_trigger>(wind);
        bonus.timeP = Go("timeP", props);
        bonus.timeP.SetActive(false);
        bonus.time_P_old = Go("time_P_old", props);
        Go("Power", props, 0, 0, -14);
        // A solid wall 2 wide, 4 high and 10 long stands 10 units to the left.
        GameObject wall = Go("Wall", props, -10, 0, 0);
        Box(wall, 2, 4, 10, false);
        Add<moveanotherside>(wall);

        // One fan, turned 45 degrees, is the shared target of rotate, down_up and up_down.
        GameObject fan = Go("Fan", props, 0, 1, -60);
        fan.transform.localRotation = Quaternion.Euler(0, 45, 0);
        Add<rotate>(Go("Rotate", props)).fan = fan;
        // The rows at z -70, -80 and -90 hold 25, 11 and 8 children.
        Row(props, "animation", 25, -70);
        Add<down_up>(Go("DownUp", props)).fan = fan;
        Row(props, "pillars", 11, -80);
        Add<up_down>(Go("UpDown", props)).fan1 = fan;
        Row(props, "pillars1", 8, -90);
        GameObject cube = Go("Cube", props, 20, 0, -60);
        Add<Rigidbody>(cube);
        Box(cube, 1, 1, 1, false);
        // The cube has a non-kinematic Rigidbody and a solid 1-unit box, and addforce is given a
        // thrust of 1.
        Add<addforce>(cube).thrust = 1;
        GameObject bus = Go("bus", props, 40, 0, -60);
        bus.tag = "bus";
        Add<Animator>(bus);
        Add<stop_bus>(Go("StopBus", props));
        GameObject smoke = Go("Smoke", props, 60, 0, -60);
        var particles = Add<ParticleSystem>(smoke);
        Add<smoke_script>(smoke);
        // activate_smoke is given the ParticleSystem on its own object, which also carries
        // smoke_script.
        Add<activate_smoke>(smoke).other = particles;

        var walkers = Add<instantiate_AI>(Go("AI", props));
        // Two walker templates: the first goes forward along its path and the second backward.
        walkers.prefab = new[] { Walker(0, PathFollow.direction.Forward), Walker(1, PathFollow.direction.Backward) };
        walkers.path = new Transform[2];
        walkers.position = new Transform[2];
        // Path i sits at z -100 - 20i (-100 and -120) with markers at x 0, 10 and 20. Its spawn
        // point is 10 units to the left on the same line.
        for (int i = 0; i < 2; i++)
        {
            GameObject path = Go("Path" + i, props, 0, 0, -100 - 20 * i);
            for (int j = 0; j < 3; j++) Add<Renderer>(Go("Marker" + j, path, j * 10, 0, 0));
            walkers.path[i] = path.transform;
            walkers.position[i] = Go("Spawn" + i, props, -10, 0, -100 - 20 * i).transform;
        }
        return props;
    }

    static void Row(GameObject props, string name, int count, float z)
    {
        GameObject row = Go(name, props, 0, 0, z);
        // The children stand 3 apart along x at height 5, so the 25-child row reaches x 72.
        for (int i = 0; i < count; i++) Go(name + "_" + i, row, i * 3, 5, 0);
    }

    static GameObject Walker(int number, PathFollow.direction direction)
    {
        GameObject walker = Prefab("Walker" + number);
        var follow = Add<PathFollow>(walker);
        follow.PlayerDirection = direction;
        follow.rotateOrNot = PathFollow.rotateTOObject.yes;
        // PathFollow is left disabled on each walker template.
        follow.enabled = false;
        Add<Animation>(walker);
        return walker;
    }
}
