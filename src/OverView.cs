/*
 * Shows the end-of-run panel. ShowPanel waits one second, then reveals the crash image and freezes
 * time with a time scale of 0. The cancel button then swaps the crash image for the summary image.
 * Show2 skips the crash step, opens the summary directly and also freezes time. Clicks become
 * ViewEvents for the presenter added in Awake, except btnMenu, which loads scene 0 itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OverView : ViewMono {
    //组件
    public GameObject load;

    protected override void Awake() {
        base.Awake();

        gameObject.AddComponent<OverViewPresenter>();
    }

    protected override bool HandButton(GameObject btn) {
        if(base.HandButton(btn) == true) {
            return true;
        }

        switch(btn.name) {
            case "btnCancel":
                btnCancelActive();
                break;
            case "btnFree":
                // FreeLife here and FreeCoins below both send the same FreeCoins event; only the
                // stored freeType tells them apart.
                GameMgr.Instance.freeType = Free.FreeLife;
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            case "btnGetFreeCoins":
                GameMgr.Instance.freeType = Free.FreeCoins;
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            case "btnRank":
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case "btnMenu":
                // Loads the first scene in the build list directly instead of sending an event.
                SceneManager.LoadScene(0);
                break;
            case "btnRestart":
                OnSendMessage(ViewEvent.Restart, null);
                break;
            case "btnLevel":
                OnSendMessage(ViewEvent.Achievement, null);
                break;
            case "btnTG":
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case "btnRate":
                OnSendMessage(ViewEvent.Rate, null);
                break;
            case "btnShare":
                OnSendMessage(ViewEvent.Share, null);
                break;
        }

        return true;
    }

    public void btnCancelActive() {
        ImgDict["imgCrashed"].gameObject.SetActive(false);
        ImgDict["imgOver"].gameObject.SetActive(true);
    }

    public override void ShowPanel() {
        base.ShowPanel();
        // Invoke's delay is measured in scaled time, so it has to be scheduled while time is still
        // running.
        Invoke("Show", 1f);
    }

    private void Show() {
        ImgDict["imgCrashed"].gameObject.SetActive(true);
        Time.timeScale = 0;
    }

    //Broken
    public void Show2() {
        // Activates ViewObject directly instead of going through ShowPanel, so the delayed crash
        // image is not scheduled.
        ViewObject.gameObject.SetActive(true);
        ImgDict["imgBroken"].gameObject.SetActive(false);
        ImgDict["imgOver"].gameObject.SetActive(true);
        Time.timeScale = 0;
    }

    //更新数据
    public void UpdateOverInfo(int score, int coins, int highScore, float dis, float miss, float highSpeed) {
        TextDict["txtScore"].text = score + "";
        TextDict["txtCoins"].text = coins + "";
        TextDict["txtHightScore"].text = highScore + "";
        // Distance and top speed are rounded to one decimal, so 12.345 becomes 12.3; miss is
        // written as it is.
        TextDict["txtDistance"].text = System.Math.Round(dis, 1)+"";
        TextDict["txtMiss"].text = miss+"";
        TextDict["txtHighSpeed"].text = System.Math.Round(highSpeed, 1) + "";
    }

}
