using UnityEngine.SceneManagement;

public class OverViewPresenter : Presenter<OverView> {
    //the results while the panel is open; a higher score becomes the type's best
    private void Update() {
        if(!view.ViewObject.activeSelf) return;
        GameMgr mgr = GameMgr.Instance;
        if(mgr.score > mgr.best[mgr.type]) mgr.best[mgr.type] = mgr.score;
        view.UpdateOverInfo(mgr.score, mgr.coins, mgr.best[mgr.type], mgr.distance, mgr.miss, mgr.highSpeed);
    }

    protected override void HandMessage(ViewEvent e, object data) {
        base.HandMessage(e, data);
        if(e == ViewEvent.Restart) {
            view.load.SetActive(true);
            SceneManager.LoadScene(1);
        }
    }
}
