/*
 * A confirm dialog that doubles as a panel for other games. Each ShowPanel resets it to the QUIT
 * title with yes and no shown, and HideYesNo switches it to the MORE title without them. Yes quits
 * the application, no and close only hide the panel, and left and right send Game1 and Game2.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareView : ViewMono {
    public const string btnLeft = "btnLeft";
    public const string btnRight = "btnRight";
    public const string btnClose = "btnClose";
    public const string btnYes = "btnYes";
    public const string btnNo = "btnNo";
    public const string txtTitle = "txtTitle";

    public const string QUIT = "QUIT";
    public const string MORE = "MORE";

    protected override void Awake() {
        base.Awake();

        gameObject.AddComponent<ShareViewPresenter>();
    }

    public override void ShowPanel() {
        base.ShowPanel();

        // This runs on every show, so a panel last left in the MORE state reopens as the quit
        // prompt.
        ShowYesNo();
    }

    protected override bool HandButton(GameObject btn) {
        if(base.HandButton(btn)) {
            return true;
        }

        switch(btn.name) {
            case btnLeft:
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case btnRight:
                OnSendMessage(ViewEvent.Game2, null);
                break;
            case btnClose:
                HidePanel();
                break;
            case btnYes:
                 Application.Quit();
                break;
            case btnNo:
                HidePanel();
                break;
        }

        return true;
    }

    //显示yes no 按钮
    public void ShowYesNo() {
        SetButtonActive(btnYes, true);
        SetButtonActive(btnNo, true);

        TextDict[txtTitle].text = QUIT;
    }

    //隐藏yes no 按钮
    public void HideYesNo() {
        SetButtonActive(btnYes, false);
        SetButtonActive(btnNo, false);

        TextDict[txtTitle].text = MORE;
    }

}
