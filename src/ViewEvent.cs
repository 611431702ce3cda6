/// <summary>
/// What a view sends to its presenter.
/// </summary>
public enum ViewEvent {
    //menu scene
    Shop, MoreGame, Exit, Next, Back, OpenShop, SelectedMap, SelectedType, Locked, LoadScene,
    //sent by several panels
    Game1, Game2, Rate, Share, Rank, Level, Achievement, FreeCoins,
    //race scene
    Left, Right, Full, Brake, Throttle, Horn, CameraChange, Pause,
    Resume, Mirrors, Sound, ControlChange, Restart
}
