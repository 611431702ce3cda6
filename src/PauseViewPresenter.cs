using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseViewPresenter : Presenter<PauseView> {
    private void Update() {
        GameMgr mgr = GameMgr.Instance;
        view.UpdatePauseInfo(mgr.score, mgr.distance, mgr.miss, mgr.highSpeed);
        view.UpdateMirrors(mgr.mirrors ? "ON" : "OFF");
        view.UpdateSound(mgr.sound ? "ON" : "OFF");
    }

    protected override void HandMessage(ViewEvent e, object data) {
        base.HandMessage(e, data);
        GameMgr mgr = GameMgr.Instance;
        switch(e) {
            case ViewEvent.Resume:
                view.HidePanel();
                Time.timeScale = 1;
                break;
            case ViewEvent.Mirrors:
                mgr.mirrors = !mgr.mirrors;
                break;
            case ViewEvent.Sound:
                mgr.sound = !mgr.sound;
                AudioListener.volume = mgr.sound ? 1 : 0;
                break;
            case ViewEvent.CameraChange:
                mgr.camera = (int)data;
                break;
            case ViewEvent.ControlChange:
                mgr.control = (int)data;
                break;
            case ViewEvent.LoadScene:
                view.load.SetActive(true);
                SceneManager.LoadScene((int)data);
                break;
        }
    }
}
