/*
 * Runs the game in a console with no Unity player. Start resets GameMgr, registers Build as the
 * scene builder, loads scene 0 and runs one frame. Main then reads lines until input ends or
 * Application.quitting fires. Each command acts on a control, found by object name in the topmost
 * visible panel, then advances frames and prints the time scale, held controls, camera, control,
 * volume and every open panel's texts and images. Build fills the shared views list with one view
 * per panel, each made by View from a compact spec that Add parses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the host's part. Builds the objects that scenes 0 and 1 would hold, runs frames and
/// takes typed commands, then prints the open panels.
/// </summary>
public static class Host {
    //one fixed frame, in seconds
    public const float Step = 0.02f;
    //the loaded scene's panels, the topmost last
    private static List<ViewMono> views = new List<ViewMono>();
    private static bool quit;

    public static void Main() {
        // Application.Quit raises quitting, and the loop checks quit before it reads the next
        // line.
        Application.quitting += () => quit = true;
        Start();
        string line;
        // ReadLine gives null at the end of input, which ends the loop.
        while(!quit && (line = Console.ReadLine()) != null) {
            Command(line);
        }
    }

    //a new game: scene 0 and its first frame
    public static void Start() {
        // A new GameMgr replaces the static instance, so coins, locks, bests and settings go back
        // to their initial values on each Start.
        GameMgr.Instance = new GameMgr();
        // BuildScene must be set before LoadScene, which calls it after destroying every root
        // object that is not kept.
        SceneManager.BuildScene = Build;
        SceneManager.LoadScene(0);
        // This first frame runs each behaviour's Start, for example MenuViewPresenter opening the
        // menu.
        Engine.Frame(Step);
    }

    public static void Command(string line) {
        // Empty entries are dropped so repeated spaces make no empty words; a blank line returns
        // without running a frame or printing.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if(word.Length == 0) return;
        // Every command but wait advances one frame, including unknown commands and failed
        // lookups.
        int frames = 1;
        switch(word[0]) {
            case "click":
            case "down":
            case "up":
                Button button = Find<Button>(word[1]);
                if(button == null) {
                    Console.WriteLine("no visible button " + word[1]);
                    break;
                }
                PointerEventData pointer = new PointerEventData();
                // click sends press, then release, then click, in that order; down sends only the
                // press and up only the release. These reach each pointer handler on the object,
                // such as an EventTriggerListener.
                if(word[0] != "up") foreach(IPointerDownHandler handler in button.gameObject.GetComponents<IPointerDownHandler>()) handler.OnPointerDown(pointer);
                if(word[0] != "down") foreach(IPointerUpHandler handler in button.gameObject.GetComponents<IPointerUpHandler>()) handler.OnPointerUp(pointer);
                if(word[0] == "click") button.OnPointerClick(pointer);
                break;
            case "pick":
                Dropdown dropdown = Find<Dropdown>(word[1]);
                if(dropdown == null) Console.WriteLine("no visible dropdown " + word[1]);
                else dropdown.value = int.Parse(word[2]);
                break;
            case "wait":
                // Seconds become whole frames: wait 1 gives 1 / 0.02 = 50 frames, and wait 0.01
                // gives 0.5, which Math.Round takes to the even 0, so no frame runs.
                frames = (int)Math.Round(float.Parse(word[1]) / Step);
                break;
            case "show":
                // The match is on the exact class name, such as PauseView; an unknown name opens
                // nothing but still runs the frame.
                views.Find(view => view.GetType().Name == word[1])?.ShowPanel();
                break;
            default:
                Console.WriteLine("commands: click NAME, down NAME, up NAME, pick NAME I, wait S, show VIEW");
                break;
        }
        // The frames run before printing so that each presenter's Update has copied GameMgr into
        // the texts shown below.
        for(int i = 0; i < frames; i++) Engine.Frame(Step);
        GameMgr gameMgr = GameMgr.Instance;
        Console.WriteLine("time " + Time.timeScale + ", held " + string.Join(",", gameMgr.held) + ", camera " + gameMgr.camera + ", control " + gameMgr.control + ", volume " + AudioListener.volume);
        // Only panels that are themselves active are printed. GetComponentsInChildren skips
        // inactive objects, so hidden sub-panels and objects marked with - are left out.
        foreach(ViewMono view in views.Where(view => view.ViewObject.activeSelf)) {
            Console.WriteLine(view.GetType().Name + ": "
                + string.Join(" ", view.ViewObject.GetComponentsInChildren<Text>().Select(text => text.name + "=" + text.text))
                + " | " + string.Join(" ", view.ViewObject.GetComponentsInChildren<Image>().Select(image => image.name)));
        }
    }

    //the topmost visible component of that name
    private static T Find<T>(string name) where T : Component {
        // The list is searched from its end, so the last-built view wins. Inactive objects are
        // skipped, so a button in a hidden panel gives "no visible button".
        return Enumerable.Reverse(views).SelectMany(view => view.GetComponentsInChildren<T>()).FirstOrDefault(item => item.name == name);
    }

    //the objects that scene i holds
    private static void Build(int scene) {
        // LoadScene has already destroyed the previous scene's roots, so their views are dropped
        // here.
        views.Clear();
        if(scene == 0) {
            // These root objects sit outside any panel and are handed to the map and shop views
            // through their set callbacks.
            GameObject car = new GameObject("carContatiner");
            GameObject carPos = new GameObject("CarPos");
            View<MenuView>("btnMore btnPlay btnExit btnRate btnShare btnRank btnLevel btnGetFree btnGame1 btnShop txtPlayerTickets txtPlayerCoins txt",
                (view, objects) => view.txt = objects["txt"].GetComponent<Text>());
            // Here load- starts inactive, imgScene holds the map buttons as children, and imgType-
            // starts inactive together with all its children.
            View<MapView>("btnBack btnPlay btnGetFreeCoins btnGetCoins txtPlayerCoins txtPlayerTickets load-"
                + " imgScene[imgMapbg btnMap0 btnMap1 btnMap2 btnMap3 btnNext btnLocked0 btnLocked1 txtMapPrice0 txtMapPrice1]"
                + " imgType-[imgMapbg2 btnType0 btnType1 btnType2 btnType3 btnBack1 txtTypeScore0 txtTypeScore1 txtTypeScore2 txtTypeScore3]",
                (view, objects) => {
                    view.load = objects["load"];
                    view.carContatiner = car;
                });
            View<ShopView>("btnBack btnShopItem0 btnShopItem1 btnShopItem2 btnShopItem3 btnShopItem4 btnShopItem5 btnShopItem6 btnShopItem7 btnShopItem8 btnShopItem9 btnGetFreeCoins txtPlayerTickets txtPlayerCoins",
                (view, objects) => view.CarPos = carPos.transform);
            View<ShareView>("txtTitle btnLeft btnRight btnClose btnYes btnNo");
            View<TipView>("txtMessage");
        }
        else {
            View<GameView>("btnSteerLeft btnSteerRight btnFull imgFull btnBrakeW btnThrottleW btnBrakeG btnThrottleG btnBrakeA btnThrottleA btnHorn btnCamera btnPause");
            View<PauseView>("imgPause[btnResume btnMenu btnRestart btnShowSet btnTG btnLevel btnRank btnGetFreeCoins txtScore txtDistance txtMiss txtHightSpeed]"
                + " imgSet-[btnMirrors btnSound btnCloseSet txtMirrors txtSound dropCamera dropControl] load-",
                (view, objects) => {
                    view.dropCamera = objects["dropCamera"].GetComponent<Dropdown>();
                    view.dropControl = objects["dropControl"].GetComponent<Dropdown>();
                    view.load = objects["load"];
                });
            View<OverView>("imgCrashed-[btnCancel btnFree] imgBroken- load-"
                + " imgOver-[btnGetFreeCoins btnRank btnMenu btnRestart btnLevel btnTG btnRate btnShare txtScore txtCoins txtHightScore txtDistance txtMiss txtHighSpeed]",
                (view, objects) => view.load = objects["load"]);
        }
    }

    //a view on its own object, its panel hidden; the inspector's fields are set before it wakes
    private static void View<T>(string panel, Action<T, Dictionary<string, GameObject>> set = null) where T : ViewMono, new() {
        // The object is named after the view's class, which is the name that show matches and the
        // output prints.
        GameObject go = new GameObject(typeof(T).Name);
        // The object stays inactive while the view is added so that its Awake waits until set has
        // filled the fields.
        go.SetActive(false);
        T view = go.AddComponent<T>();
        // The panel must be child 0, because ViewMono.InitPanel takes that child as ViewObject.
        GameObject panelObject = new GameObject("panel");
        panelObject.transform.SetParent(go.transform);
        // Panels start hidden; ShowPanel opens them.
        panelObject.SetActive(false);
        Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
        Add(panelObject.transform, panel, objects);
        set?.Invoke(view, objects);
        // Activating wakes the view and the active behaviours under it.
        go.SetActive(true);
        // Appending puts this view above all earlier ones for Find.
        views.Add(view);
    }

    //adds the named objects: btn a button, txt a text, drop a dropdown, else an image;
    //[ ] holds the last one's children, a trailing - leaves it inactive
    private static void Add(Transform parent, string spec, Dictionary<string, GameObject> objects) {
        // Each [ saves the current parent here, and the matching ] restores it.
        Stack<Transform> parents = new Stack<Transform>();
        Transform last = null;
        // Brackets are padded with spaces so that imgScene[imgMapbg splits into imgScene, [ and
        // imgMapbg.
        foreach(string token in spec.Replace("[", " [ ").Replace("]", " ] ").Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
            if(token == "[") {
                parents.Push(parent);
                // Children attach to the object created just before the [.
                parent = last;
                continue;
            }
            if(token == "]") {
                parent = parents.Pop();
                continue;
            }
            // A trailing - is stripped from the name, and since the name then differs from the
            // token the object starts inactive; load- gives an inactive object named load.
            string name = token.TrimEnd('-');
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent);
            // The x offset is 10 times the number of names added so far, so the third object sits
            // at x = 20.
            go.transform.localPosition = new Vector3(objects.Count * 10, 0, 0);
            go.SetActive(name == token);
            // A txt object gets a Text and a drop object a Dropdown instead of an Image; every
            // other object, buttons included, gets an Image.
            if(name.StartsWith("txt")) go.AddComponent<Text>();
            else if(name.StartsWith("drop")) go.AddComponent<Dropdown>();
            else go.AddComponent<Image>();
            if(name.StartsWith("btn")) go.AddComponent<Button>();
            // A repeated name replaces the earlier entry, so set sees only the last object of that
            // name.
            objects[name] = go;
            last = go.transform;
        }
    }
}
