using UnityEngine;

/// <summary>
/// Base of the presenters: takes its view, hears what it sends and handles the events that several
/// panels share.
/// </summary>
public class Presenter<T> : MonoBehaviour where T : ViewMono {
    protected T view;

    protected void Awake() {
        view = GetComponent<T>();
        view.OnSendMessage += HandMessage;
    }

    protected virtual void HandMessage(ViewEvent viewEvent, object data) {
        GameMgr gameMgr = GameMgr.Instance;
        switch(viewEvent) {
            case ViewEvent.Game1:
                Application.OpenURL(gameMgr.game1Url);
                break;
            case ViewEvent.Game2:
                Application.OpenURL(gameMgr.game2Url);
                break;
            case ViewEvent.Rate:
                Application.OpenURL(gameMgr.rateUrl);
                break;
            case ViewEvent.Share:
                Application.OpenURL(gameMgr.shareUrl);
                break;
            case ViewEvent.Rank:
                Social.ShowLeaderboardUI();
                break;
            case ViewEvent.Level:
            case ViewEvent.Achievement:
                Social.ShowAchievementsUI();
                break;
            case ViewEvent.FreeCoins:
                if(RewardedAd.Show()) Reward(gameMgr);
                break;
        }
    }

    //gives what freeType asks once the ad was watched
    private void Reward(GameMgr gameMgr) {
        if(gameMgr.freeType == Free.FreeCoins) {
            gameMgr.coins += 200;
            return;
        }
        //a free life: the race goes on
        view.HidePanel();
        Time.timeScale = 1;
    }
}
