/// <summary>
/// Opens the tip panel with a message and closes it through Invoke("Hide"), so that string must
/// match the method's name.
/// </summary>
public class TipViewPresenter : Presenter<TipView> {
    //shows the message for 2 s
    public void Show(string message) {
        view.UpdateTipMess(message);
        view.ShowPanel();
        Invoke("Hide", 2f);
    }

    private void Hide() {
        view.HidePanel();
    }
}
