/*
 * Fills the results panel only while it is open, raising the type's best when the race score beats
 * it, and reloads race scene 1 on Restart.
 */
using UnityEngine.SceneManagement;

public class OverViewPresenter : Presenter<OverView> {
    //the results while the panel is open; a higher score becomes the type's best
    private void Update() {
        if(!view.ViewObject.activeSelf) return;
        GameMgr gameMgr = GameMgr.Instance;
        // best is indexed by GameMgr.type, so the type must be between 0 and 3.
        if(gameMgr.score > gameMgr.best[gameMgr.type]) gameMgr.best[gameMgr.type] = gameMgr.score;
        view.UpdateOverInfo(gameMgr.score, gameMgr.coins, gameMgr.best[gameMgr.type], gameMgr.distance, gameMgr.miss, gameMgr.highSpeed);
    }

    protected override void HandMessage(ViewEvent viewEvent, object data) {
        base.HandMessage(viewEvent, data);
        if(viewEvent == ViewEvent.Restart) {
            view.load.SetActive(true);
            SceneManager.LoadScene(1);
        }
    }
}
