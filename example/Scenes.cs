// The example's scenes, built in code as Unity's inspector would set them (engine scenes are not written).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
  // The track letters of level1 and the tags of their tiles.
  const string letters = ".DBSHVLTXF";
  /// <summary>
  /// Each letter's position in letters picks the tag at that index, so 'B' (index 2) tags its tile
  /// "boost" and 'F' (index 9) gives "Finish". A track letter not in letters makes IndexOf return
  /// -1, and the lookup throws IndexOutOfRangeException.
  /// </summary>
  static readonly string[] tags = { "Untagged", "Untagged", "boost", "stop", "halt", "jumppad-vorne", "jumppad-links", "teleport", "deathzone", "Finish" };

  public static void Load(string scene, string track)
  {
    // This drops the old scene's objects, coroutines and pending Invoke calls, so none of them run
    // in the new scene.
    Engine.Clear();
    // Engine.Step calls this after clearing, at the end of the frame in which
    // Application.LoadLevel was called, whatever the index.
    Engine.sceneLoader = level => Load("menu", null); // the game loads only scene 0
    // The name is set before any object is made, so every Start (run in the next Engine.Step)
    // already sees the new scene's name.
    Application.loadedLevelName = scene;
    // An unknown name throws only after Engine.Clear has already emptied the old scene.
    if (scene == "menu") Menu();
    else if (scene == "level1") Level(track ?? ".D.B...F");
    else if (scene == "endless") Endless();
    else if (scene == "mover") Obj("mover", 0, 0, 0).AddComponent<MoverTest>();
    else throw new System.ArgumentException("scenes: menu, level1, endless, mover");
  }

  /// <summary>
  /// The position is set before SetParent, and SetParent keeps the world position, so x, y and z
  /// are world coordinates even when a parent is given.
  /// </summary>
  static GameObject Obj(string name, float x, float y, float z, Transform parent = null)
  {
    GameObject go = new GameObject(name);
    go.transform.position = new Vector3(x, y, z);
    go.transform.SetParent(parent);
    return go;
  }

  /// <summary>
  /// The size is the whole extent, centred on the position; Physics.Linecast tests position ±
  /// size/2.
  /// </summary>
  static GameObject Box(string name, string tag, Vector3 position, Vector3 size, Transform parent = null)
  {
    GameObject go = Obj(name, position.x, position.y, position.z, parent);
    go.tag = tag;
    go.AddComponent<BoxCollider>().size = size;
    return go;
  }

  // A 1x1x1 tile whose top is at 0.5.
  static GameObject Tile(string name, string tag, float x, float z, bool diamond = false)
  {
    // The tile spans x-0.5 to x+0.5 and y -0.5 to 0.5.
    GameObject tile = Box(name, tag, new Vector3(x, 0, z), new Vector3(1, 1, 1));
    // The diamond floats 0.3 above the tile top as the tile's child, so it leaves the scene
    // together with the tile.
    if (diamond) Box("diamond", "collect", new Vector3(x, 0.8f, z), new Vector3(0.3f, 0.3f, 0.3f), tile.transform);
    return tile;
  }

  static Text Label(string name, Transform parent = null) { return Obj(name, 0, 0, 0, parent).AddComponent<Text>(); }

  static AudioSource Sound(string name, Transform parent = null)
  {
    AudioSource sound = Obj(name, 0, 0, 0, parent).AddComponent<AudioSource>();
    sound.clip = new AudioClip { name = name };
    return sound;
  }

  /// <summary>
  /// Engine.Remove takes the object and its children out of the scene, so Step, Linecast and
  /// FindGameObjectWithTag ignore it. It still serves as a template, and copies made by Instantiate
  /// join the scene as new objects.
  /// </summary>
  static GameObject Prefab(GameObject go)
  {
    Engine.Remove(go);
    return go;
  }

  static void Level(string track)
  {
    // Track letter i becomes a tile at x = i+1. With ".D.B...F", tile2 carries a diamond, tile4 is
    // tagged "boost", tile8 is tagged "Finish", and tile0 is the untagged start tile.
    Tile("tile0", "Untagged", 0, 0);
    for (int i = 0; i < track.Length; i++)
      Tile("tile" + (i + 1), tags[letters.IndexOf(track[i])], i + 1, 0, track[i] == 'D');
    // The floor is centred on the track and reaches 20 past each end. For 8 letters it is centred
    // at x = 4 and spans -20 to 28.
    Box("floor", "deathzone", new Vector3(track.Length / 2f, -3.5f, 0), new Vector3(track.Length + 40, 1, 40));
    // The point sits over the last tile, at ball height.
    Ball(false).teleporterPoint = Obj("teleporterPoint", track.Length, 0.8f, 0).transform;
    // This marks the top of tile0 at y = 0.5.
    Obj("platform", 0, 0.5f, 0);
  }

  static void Endless()
  {
    _MapGen gen = Obj("generator", 0, 0, 0).AddComponent<_MapGen>();
    // The four templates are built at the origin, over tile0, and then removed, so they never
    // collide with the ball there.
    gen.cube = Prefab(Tile("cube", "Untagged", 0, 0));
    gen.speeder = Prefab(Tile("speeder", "Untagged", 0, 0));
    gen.coin = Prefab(Tile("coin", "Untagged", 0, 0, true));
    gen.last = Prefab(Tile("last", "Untagged", 0, 0));
    gen.ordner = Obj("ordner", 0, 0, 0).transform;
    // The generator is given 30 as anzahl.
    gen.anzahl = 30;
    Tile("tile0", "Untagged", 0, 0);
    // There is no track length to fit here, so the floor is a fixed 200 by 200 around the origin.
    Box("floor", "deathzone", new Vector3(0, -3.5f, 0), new Vector3(200, 1, 200));
    _Steuerungzig ball = Ball(true);
    ball.generatorbenutzen = true;
    ball.mapgen = gen.gameObject;
  }

  // The ball on the start tile, its camera, level-end menu and sounds, and the ads object.
  static _Steuerungzig Ball(bool endless)
  {
    // The camera is made first, so that _HighScore.Start runs before _Steuerungzig.Start.
    GameObject cam = Obj("camera", -5, 3, 0);
    cam.AddComponent<Camera>();
    _HighScore hs = cam.AddComponent<_HighScore>();
    cam.AddComponent<_Camery>();
    _neumenuecam menuecam = cam.AddComponent<_neumenuecam>();

    GameObject ball = Obj("ball", 0, 0.8f, 0);
    ball.transform.rotation = Quaternion.AngleAxis(90, Vector3.up); // forward runs +x, left +z
    // The camera keeps its world spot at (-5, 3, 0), behind the ball on the -x side, and moves
    // with the ball from now on.
    cam.transform.SetParent(ball.transform);
    _Steuerungzig s = ball.AddComponent<_Steuerungzig>();
    s.endlessmode = endless;
    // Both fields start at the same 3.5.
    s.geschw = s.standartspeed = 3.5f;
    s.gravity = 10;
    s.offset2 = 0.3f;
    s.kontanzgrenze = 0.5f;
    s.mycam = cam.transform;
    // Both ball models are children placed on the ball itself. Only standartball stays active.
    s.standartball = Obj("standartball", 0, 0.8f, 0, ball.transform);
    s.specialball = Obj("specialball", 0, 0.8f, 0, ball.transform);
    s.specialball.SetActive(false);
    s.boosterfx = Sound("boosterfx", ball.transform);
    s.teleport = Sound("teleport", ball.transform);
    s.collect = Sound("collect", ball.transform);
    s.fail2 = Sound("fail2", ball.transform);
    s.yeahdone = Sound("yeahdone", ball.transform);
    // Five clips are made, named countdown0 to countdown4.
    s.countdown = Enumerable.Range(0, 5).Select(i => new AudioClip { name = "countdown" + i }).ToArray();
    // This is not a child of the ball, so it keeps the starting spot while the ball moves.
    s.startposition = Obj("startposition", 0, 0.8f, 0).transform;

    // The menu rides with the ball, 3 ahead (+x) and 5 to its right (-z). The viewpoint sits 4
    // further right and 2 higher.
    s._LEVELENDMENUE = Obj("menu", 3, 0.8f, -5, ball.transform);
    menuecam.target = Obj("viewpoint", 3, 2.8f, -9, s._LEVELENDMENUE.transform).transform;
    hs._infintyScore = Label("menuscore", s._LEVELENDMENUE.transform);
    hs._infintyBestScore = Label("menubest", s._LEVELENDMENUE.transform);
    // The menu is deactivated after its labels are added, so they become inactive in the hierarchy
    // too, and Step and Linecast skip them.
    s._LEVELENDMENUE.SetActive(false);

    hs.spieler = ball;
    hs.mycam = cam.transform;
    hs._InLEVELMODE_displayDias = true;
    hs.leveldias = Label("score", cam.transform); // _HighScore writes the score into leveldias
    hs.displayHighscoreTExt = Label("diamonds", cam.transform); // and the diamonds into displayHighscoreTExt

    GameObject ads = Obj("ads", 0, 0, 0);
    // This is the only object with this tag in these scenes, so FindGameObjectWithTag("googleads")
    // returns it.
    ads.tag = "googleads";
    ads.AddComponent<admobscript>().adUnitId = "level-interstitial";
    return s;
  }

  static void Menu()
  {
    GameObject cam = Obj("camera", 0, 1, -10);
    cam.AddComponent<Camera>();
    _HighScore hs = cam.AddComponent<_HighScore>();
    cam.AddComponent<_Camery>();
    _neumenuecam menuecam = cam.AddComponent<_neumenuecam>();
    // The camera eases from the start, but its target "view" lies on the camera's own spot, so it
    // holds still until CamSet gives it another target.
    menuecam.aktiviert = true;
    menuecam.target = Obj("view", 0, 1, -10).transform;
    hs.startmenue = true;
    hs.mycam = cam.transform;

    GameObject scores = Obj("scores", -5, 4, 0);
    _menue_spawn_entry list = scores.AddComponent<_menue_spawn_entry>();
    // The row template is a Text label, which _menue_spawn_entry copies once per entry.
    list.row = Prefab(Label("row").gameObject);
    list.content = Obj("content", -5, 3, 0, scores.transform).transform;
    hs.oBJ_score_ = scores;
    hs.diamonsdisplay = Label("diamonds").gameObject;
    hs.username = Obj("name", 0, 0, 0).AddComponent<InputField>().gameObject;

    _elevator_ball_select shop = Obj("shop", 10, 0, 0).AddComponent<_elevator_ball_select>();
    // There are eight stages, stacked at x = 10 and 2 units apart, from y = 0 to y = 14.
    shop.stages = Enumerable.Range(0, 8).Select(i => Obj("stage" + i, 10, 2 * i, 0).transform).ToArray();
    shop.ballnameGUI = Label("ballname").gameObject;
    shop.UnLockBallUI = Obj("lock", 10, 1, -1);
    shop.price = Label("price");
    shop.highscorler = hs;
    shop.campoin = menuecam;
    shop.nextpoin = Obj("nextpoin", 10, 1, -5).transform;
    shop.buysound = Sound("buysound");
    shop.myerror = Sound("myerror");
  }
}
