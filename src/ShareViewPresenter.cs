/// <summary>
/// The prompt's events (Game1, Game2) are the shared ones; its other buttons are the view's own.
/// </summary>
public class ShareViewPresenter : Presenter<ShareView> {
}
