/*
 * Refreshes the pause panel's race stats and the ON or OFF state of mirrors and sound on every
 * frame. HandMessage applies setting changes to GameMgr, resumes time, and loads the scene whose
 * index comes in data.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseViewPresenter : Presenter<PauseView> {
    private void Update() {
        GameMgr gameMgr = GameMgr.Instance;
        view.UpdatePauseInfo(gameMgr.score, gameMgr.distance, gameMgr.miss, gameMgr.highSpeed);
        view.UpdateMirrors(gameMgr.mirrors ? "ON" : "OFF");
        view.UpdateSound(gameMgr.sound ? "ON" : "OFF");
    }

    protected override void HandMessage(ViewEvent viewEvent, object data) {
        base.HandMessage(viewEvent, data);
        GameMgr gameMgr = GameMgr.Instance;
        switch(viewEvent) {
            case ViewEvent.Resume:
                view.HidePanel();
                Time.timeScale = 1;
                break;
            case ViewEvent.Mirrors:
                gameMgr.mirrors = !gameMgr.mirrors;
                break;
            case ViewEvent.Sound:
                gameMgr.sound = !gameMgr.sound;
                // Besides the flag, sound mutes or restores all audio by setting the listener
                // volume to 0 or 1.
                AudioListener.volume = gameMgr.sound ? 1 : 0;
                break;
            case ViewEvent.CameraChange:
                // Here the dropdown's index becomes the camera directly, unlike GameView's camera
                // button, which cycles through the views.
                gameMgr.camera = (int)data;
                break;
            case ViewEvent.ControlChange:
                gameMgr.control = (int)data;
                break;
            case ViewEvent.LoadScene:
                view.load.SetActive(true);
                // Here data must be a boxed int scene index.
                SceneManager.LoadScene((int)data);
                break;
        }
    }
}
