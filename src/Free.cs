/// <summary>
/// What a watched rewarded ad gives.
/// </summary>
public enum Free {
    FreeCoins,
    FreeLife
}
