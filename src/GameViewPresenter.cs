using UnityEngine;

public class GameViewPresenter : Presenter<GameView> {
    //the controls open when the race starts, with time running
    private void Start() {
        Time.timeScale = 1;
        view.ShowPanel();
    }

    private void Update() {
        view.UpdateImgFull(GameMgr.Instance.nitro);
    }

    protected override void HandMessage(ViewEvent e, object data) {
        base.HandMessage(e, data);
        GameMgr mgr = GameMgr.Instance;
        switch(e) {
            case ViewEvent.Left:
            case ViewEvent.Right:
            case ViewEvent.Full:
            case ViewEvent.Brake:
            case ViewEvent.Throttle:
            case ViewEvent.Horn:
                if((bool)data) mgr.held.Add(e);
                else mgr.held.Remove(e);
                break;
            case ViewEvent.CameraChange:
                //on press, the next of three camera views
                if((bool)data) mgr.camera = (mgr.camera + 1) % 3;
                break;
            case ViewEvent.Pause:
                FindObjectOfType<PauseView>().ShowPanel();
                Time.timeScale = 0;
                break;
        }
    }
}
