/*
 * Builds the four scenes that Engine.Register maps names to. Engine.Load clears the previous
 * objects and calls one builder, which creates GameObjects and sets the scripts' public fields as
 * the editor would. Widgets get GUIStyles named after what they show, with rects laid out on a
 * 1280 by 800 screen. Level builds one scene for every level: a player carrying Heli, Seated and
 * Arrow, a following camera, twelve pickup points each with a person and a pad, a hospital point,
 * a pedestrian with waypoints, and the manager holding the start points and all twelve points.
 */
using UnityEngine;

/// <summary>
/// The game's four scenes, built from its scripts and wired as the engine's editor would.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The hospital's z. The last pickup, Lev12, sits at 30 + 11 × 18 = 228, so the hospital lies
    /// past every pickup.
    /// </summary>
    public const float Hospital = 260;

    public static void Register()
    {
        Engine.Register("Loading", Loading);
        Engine.Register("MainMenu", MainMenu);
        Engine.Register("Levels", Levels);
        // Every level uses this one scene, registered as "1"; the tests expect that name after
        // choosing any level.
        Engine.Register("1", Level);
    }

    /// <summary>
    /// The style's name is the word GUI.Draw writes into each drawn line, so the console screen and
    /// the tests name widgets by it.
    /// </summary>
    static GUIStyle S(string name) { return new GUIStyle { name = name }; }

    static Rect R(float x, float y, float width, float height) { return new Rect(x, y, width, height); }

    // The editor sets numbered fields such as button3R; so does this.
    static void Set(object script, string field, object value) { script.GetType().GetField(field).SetValue(script, value); }

    /// <summary>
    /// The parent is set after the position, and Transform's parent setter keeps the world
    /// position, so x and z stay world coordinates; y is always 0.
    /// </summary>
    static GameObject Make(string name, float x, float z, GameObject parent = null, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, 0, z);
        if (parent) o.transform.parent = parent.transform;
        return o;
    }

    /// <summary>
    /// The radius feeds Engine's sphere contact test, and trigger decides whether a contact sends
    /// OnTriggerEnter or OnCollisionEnter.
    /// </summary>
    static GameObject Sphere(GameObject o, float radius, bool trigger)
    {
        Collider c = o.AddComponent<Collider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return o;
    }

    static void Loading()
    {
        // Inside Scenes the name Loading means this method, so global:: is needed to reach the
        // script class.
        global::Loading splash = Make("Loading", 0, 0).AddComponent<global::Loading>();
        splash.loadT = S("splash");
        splash.loadR = R(0, 0, 1280, 800);
    }

    static void MainMenu()
    {
        GameObject o = Make("MainMenu", 0, 0);
        o.AddComponent<AudioSource>();
        MainMenuGUI m = o.AddComponent<MainMenuGUI>();
        m.backT = S("background"); m.backR = R(0, 0, 1280, 800);
        m.startT = S("start"); m.startR = R(540, 220, 200, 80);
        m.soundT = S("sound"); m.soundR = R(540, 320, 200, 80);
        m.moreGamesT = S("moreGames"); m.moreGamesR = R(540, 420, 200, 80);
        m.instructT = S("instructions"); m.instructR = R(540, 520, 200, 80);
        m.instructionPT = S("instructionsPanel"); m.instructionPR = R(240, 100, 800, 600);
        m.quitPT = S("quitDialog"); m.quitPR = R(340, 150, 600, 500);
        m.labelT = S("otherGamesLabel"); m.labelR = R(440, 170, 400, 60);
        m.addT = S("otherGameAd"); m.addR = R(440, 240, 400, 220);
        m.yesT = S("yes"); m.yesR = R(440, 520, 180, 80);
        m.noT = S("no"); m.noR = R(660, 520, 180, 80);
    }

    static void Levels()
    {
        LevelsGUI g = Make("Levels", 0, 0).AddComponent<LevelsGUI>();
        g.BackgroundText = S("background"); g.BackgroundR = R(0, 0, 1280, 800);
        g.lock1 = S("lock");
        for (int n = 1; n <= 12; n++)
        {
            // This is a grid of 4 columns and 3 rows. For n = 6, (n - 1) % 4 = 1 and (n - 1) / 4 =
            // 1, giving x 430 and y 350.
            Rect r = R(190 + (n - 1) % 4 * 240, 170 + (n - 1) / 4 * 180, 180, 140);
            Set(g, "button" + n + "T", S("level" + n));
            Set(g, "button" + n + "R", r);
            // Level 1 gets no lock rect; each other lock shares its button's rect.
            if (n > 1) Set(g, "lockR" + n, r);
        }
    }

    // All points lie on the line x = 0, so each level flies straight ahead from its start point
    // to its pickup and on to the hospital.
    static void Level()
    {
        GameObject manager = Make("LevelManager", 0, 0);
        GameObject player = Make("Player", 0, 0, null, "Player");
        // Heli, Seated and Arrow are children of Player, so moving Player carries them along.
        GameObject heli = Sphere(Make("Heli", 0, 0, player, "Heli"), 1, false);
        heli.AddComponent<Movement>();
        GameObject seated = Make("Seated", 0, 0, player);
        GameObject arrow = Make("Arrow", 0, 0, player);
        // This is set after parenting, so it is stored as a 2-unit offset above Player.
        arrow.transform.position = new Vector3(0, 2, 0);
        GameObject cam = Make("Main Camera", 0, -2);
        cam.AddComponent<AudioSource>();
        smoothFollow follow = cam.AddComponent<smoothFollow>();
        follow.target = player.transform;
        follow.height = 0.83f;
        follow.distance = 1.79f;

        GameObject hospital = Sphere(Make("HospitalP1", 0, Hospital), 3, true);
        GameObject wheel = Make("Wheel", 0, Hospital, hospital);
        GameObject returnSpot = Make("ReturnSpot", 6, Hospital - 6);
        arrow.AddComponent<arrowMovement>().target = hospital.transform;
        // The hospital gets a HospitalLandig too, whose hospitalPoint is the hospital itself.
        Reveal(hospital, wheel, cam, hospital, player, arrow);

        LevelManager lm = manager.AddComponent<LevelManager>();
        lm.control = heli; lm.player = player; lm.arrow = arrow;
        lm.startPoint1 = Make("StartPoint1", 0, 0);
        lm.startPoint2 = Make("StartPoint2", 0, -40);
        lm.startPoint3 = Make("StartPoint3", 0, -80);
        lm.instrcT = S("instructions1"); lm.instrcR = R(240, 100, 800, 500);
        lm.instrc2T = S("instructions2"); lm.instrc2R = R(240, 100, 800, 500);
        lm.okT = S("ok"); lm.okR = R(540, 620, 200, 80);

        for (int n = 1; n <= 12; n++)
        {
            // Lev1 is at z 30 and Lev12 at 228, 18 apart; each person stands 3 to the side on x
            // and is turned to face its point.
            float z = 30 + (n - 1) * 18;
            GameObject lev = Sphere(Make("Lev" + n, 0, z), 3, true);
            GameObject person = Sphere(Make("Person" + n, 3, z, lev, "StandPerson"), 0.5f, false);
            person.transform.LookAt(lev.transform);
            GameObject pad = Sphere(Make("Pad" + n, 0, z, lev), 1, false);
            Reveal(lev, wheel, cam, hospital, player, arrow);
            LandingAnimation landing = lev.AddComponent<LandingAnimation>();
            landing.person = person; landing.cam = cam; landing.heli = player.transform; landing.hospitalPoint = hospital;
            landing.blackT = S("black"); landing.blackR = R(0, 0, 1280, 800);
            Man_Movement board = pad.AddComponent<Man_Movement>();
            board.cam = cam.transform; board.sitPerson = seated; board.standPerson = person;
            board.returnPerson = returnSpot; board.returnTarget = hospital; board.landing = lev;
            Set(lm, "Lev" + n, lev);
        }
        // The hospital is deactivated only after the arrow and every HospitalLandig hold it. While
        // it is inactive, Find, contacts and messages skip it and its Wheel.
        hospital.SetActive(false);

        GameObject walker = Make("Pedestrian", -20, 10);
        Public walk = walker.AddComponent<Public>();
        walk.w_points = new[] { Make("Waypoint1", -20, 10), Make("Waypoint2", -20, 30), Make("Waypoint3", -35, 30) };
        // point starts at the second waypoint, the one after the walker's starting spot.
        walk.point = walk.w_points[1].transform;

        GameOverGUI over = manager.AddComponent<GameOverGUI>();
        over.completeT = S("levelComplete"); over.completeR = R(340, 150, 600, 400);
        over.levelsT = S("levels"); over.levelsR = R(540, 580, 200, 80);
    }

    static void Reveal(GameObject point, GameObject wheel, GameObject cam, GameObject hospital, GameObject player, GameObject arrow)
    {
        HospitalLandig h = point.AddComponent<HospitalLandig>();
        h.wheel = wheel; h.cam = cam; h.hospitalPoint = hospital; h.heli = player.transform; h.Arrow = arrow;
    }
}
