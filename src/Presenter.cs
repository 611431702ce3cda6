using UnityEngine;

/// <summary>
/// Base of the presenters: takes its view, hears what it sends and handles the events that several
/// panels share.
/// </summary>
public class Presenter<T> : MonoBehaviour where T : ViewMono {
    protected T view;

    protected virtual void Awake() {
        view = GetComponent<T>();
        view.OnSendMessage += HandMessage;
    }

    protected virtual void HandMessage(ViewEvent e, object data) {
        GameMgr mgr = GameMgr.Instance;
        switch(e) {
            case ViewEvent.Game1:
                Application.OpenURL(mgr.game1Url);
                break;
            case ViewEvent.Game2:
                Application.OpenURL(mgr.game2Url);
                break;
            case ViewEvent.Rate:
                Application.OpenURL(mgr.rateUrl);
                break;
            case ViewEvent.Share:
                Application.OpenURL(mgr.shareUrl);
                break;
            case ViewEvent.Rank:
                Social.ShowLeaderboardUI();
                break;
            case ViewEvent.Level:
            case ViewEvent.Achievement:
                Social.ShowAchievementsUI();
                break;
            case ViewEvent.FreeCoins:
                if(RewardedAd.Show()) Reward(mgr);
                break;
        }
    }

    //gives what freeType asks once the ad was watched
    private void Reward(GameMgr mgr) {
        if(mgr.freeType == Free.FreeCoins) {
            mgr.coins += 200;
            return;
        }
        //a free life: the race goes on
        view.HidePanel();
        Time.timeScale = 1;
    }
}
