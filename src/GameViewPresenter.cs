/*
 * Drives the race controls. Start sets time running and opens the panel, and each Update passes
 * GameMgr.nitro to the full bar. HandMessage turns press and release events into entries in
 * GameMgr.held, cycles the camera and pauses the race. The base handler runs first for the shared
 * events.
 */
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

    protected override void HandMessage(ViewEvent viewEvent, object data) {
        base.HandMessage(viewEvent, data);
        GameMgr gameMgr = GameMgr.Instance;
        switch(viewEvent) {
            case ViewEvent.Left:
            case ViewEvent.Right:
            case ViewEvent.Full:
            case ViewEvent.Brake:
            case ViewEvent.Throttle:
            case ViewEvent.Horn:
                // Here data is a bool, true on press. Because held is a set, a repeated press adds
                // the event once and releasing an event that is not held does nothing.
                if((bool)data) gameMgr.held.Add(viewEvent);
                else gameMgr.held.Remove(viewEvent);
                break;
            case ViewEvent.CameraChange:
                //on press, the next of three camera views
                if((bool)data) gameMgr.camera = (gameMgr.camera + 1) % 3;
                break;
            case ViewEvent.Pause:
                FindObjectOfType<PauseView>().ShowPanel();
                // A time scale of 0 stops frame time until PauseViewPresenter's Resume sets it
                // back to 1.
                Time.timeScale = 0;
                break;
        }
    }
}
