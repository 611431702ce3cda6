using System.Collections.Generic;

/// <summary>
/// The game's model, shared by the panels and the race.
/// </summary>
public class GameMgr {
    public static GameMgr Instance = new GameMgr();

    public Free freeType;
    public int coins = 1000;
    public int tickets = 10;
    //selected map and type
    public int map;
    public int type;
    //the two lockable maps
    public bool[] locked = { true, true };
    public int[] price = { 2000, 5000 };
    //best score of each type
    public int[] best = new int[4];
    //settings
    public bool mirrors;
    public bool sound = true;
    public int camera;
    public int control;
    //control events held down, shared by every car layout
    public HashSet<ViewEvent> held = new HashSet<ViewEvent>();
    //written by the race
    public int score;
    public float distance;
    public int miss;
    public float highSpeed;
    public float nitro;
    //addresses
    public string rateUrl = "https://example.com/rate";
    public string shareUrl = "https://example.com/share";
    public string game1Url = "https://example.com/game1";
    public string game2Url = "https://example.com/game2";
}
