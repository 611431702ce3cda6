/*
 * Drives the pause menu and its settings sub-panel. Buttons and the two dropdowns send ViewEvents
 * to the presenter added in Awake, which writes back through the Update methods. Menu and restart
 * both send LoadScene and differ only in their payload. ShowSet and BtnCloseSet swap imgPause and
 * imgSet so that only one is visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseView : ViewMono {
    //组件
    //下拉菜单 camera
    public Dropdown dropCamera;
    //下拉菜单 控制
    public Dropdown dropControl;
    //loadScene 
    public GameObject load;

    protected override void Awake() {
        base.Awake();

        // The listeners are added in Awake, so both dropdowns must already be assigned when it
        // runs. The selected index is forwarded as the payload.
        dropCamera.onValueChanged.AddListener(DropCameraChange);

        dropControl.onValueChanged.AddListener(DropControlChange);

        gameObject.AddComponent<PauseViewPresenter>();
    }

    protected override bool HandButton(GameObject btn) {
        if(base.HandButton(btn) == true) {
            return true;
        }

        switch(btn.name) {
            case "btnResume":
                OnSendMessage(ViewEvent.Resume, null);
                break;
            case "btnMenu":
                // The scene index travels as the payload: 0 for the menu and 1 for a restart.
                OnSendMessage(ViewEvent.LoadScene,0);
                break;
            case "btnRestart":
                OnSendMessage(ViewEvent.LoadScene, 1);
                break;
            // Opening and closing the settings are handled inside the view and send no message.
            case "btnShowSet":
                ShowSet();
                break;
            case "btnMirrors":
                OnSendMessage(ViewEvent.Mirrors, null);
                break;
            case "btnSound":
                OnSendMessage(ViewEvent.Sound, null);
                break;
            case "btnCloseSet":
                BtnCloseSet();
                break;
            case "btnTG":
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case "btnLevel":
                OnSendMessage(ViewEvent.Level, null);
                break;
            case "btnRank":
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case "btnGetFreeCoins":
                GameMgr.Instance.freeType = Free.FreeCoins;
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
        }

        return true;
    }

    public void DropControlChange(int i) {
        OnSendMessage(ViewEvent.ControlChange, i);
    }

    public void DropCameraChange(int i) {
        OnSendMessage(ViewEvent.CameraChange, i);
    }

    public void UpdateMirrors(string str) {
        TextDict["txtMirrors"].text = str;
    }

    public void UpdateSound(string str) {
        TextDict["txtSound"].text = str;
    }

    public void ShowSet() {
        ImgDict["imgPause"].gameObject.SetActive(false);
        ImgDict["imgSet"].gameObject.SetActive(true);
    }

    public void BtnCloseSet() {
        ImgDict["imgPause"].gameObject.SetActive(true);
        ImgDict["imgSet"].gameObject.SetActive(false);
    }

    //更新信息
    public void UpdatePauseInfo(int score, float dis, int miss, float high) {
        TextDict["txtScore"].text = score + "";
        // Formats with one decimal and a unit suffix, so 3.26 becomes "3.3KM"; the top speed gets
        // "SEC" the same way.
        TextDict["txtDistance"].text = dis.ToString("0.0")+"KM";
        TextDict["txtMiss"].text = miss+"";
        TextDict["txtHightSpeed"].text = high.ToString("0.0") + "SEC";
    }

}
