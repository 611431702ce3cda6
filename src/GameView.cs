/*
 * Turns touches on the driving screen into control events. Every button in ButtonDict gets a
 * press/release listener, and the touched button's name is mapped to a ViewEvent sent through
 * OnSendMessage, with true on press and false on release. Awake attaches a GameViewPresenter to
 * the same object. Pause takes the click path in HandButton instead and carries no payload.
 * UpdateImgFull drives the nitro bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameView : ViewMono {
    //静态常量
    //左转按钮
    public const string btnSteerLeft = "btnSteerLeft";
    //右转按钮
    public const string btnSteerRight = "btnSteerRight";
    //加速按钮
    public const string btnFull = "btnFull";
    //白色车 刹车
    public const string btnBrakeW = "btnBrakeW";
    //油门
    public const string btnThrottleW = "btnThrottleW";
    //大车刹车
    public const string btnBrakeG = "btnBrakeG";
    //油门
    public const string btnThrottleG = "btnThrottleG";

    /// <summary>
    /// Third set of pedal buttons; like the W and G sets, they map onto the plain Throttle and
    /// Brake events.
    /// </summary>
    public const string btnThrottleA = "btnThrottleA";
    public const string btnBrakeA = "btnBrakeA";
    //喇叭
    public const string btnHorn = "btnHorn";

    public const string btnCamera = "btnCamera";

    //组件
    private Image imgFull;

    protected override void Awake() {
        base.Awake();
        gameObject.AddComponent<GameViewPresenter>();
    }

    protected override void InitPanel() {
        base.InitPanel();

        //初始化按钮 加载触发器
        foreach(Button item in ButtonDict.Values) {
            // A listener is added to every button in ButtonDict, not just the steering ones. Any
            // button there whose name SendControl does not match is ignored.
            EventTriggerListener trigger = item.gameObject.AddComponent<EventTriggerListener>();
            // Holding a button is modelled by the down/up pair, so a held pedal stays active until
            // the finger lifts.
            trigger.onDown = OnDown;
            trigger.onUp = OnUp;
        }

        // The nitro bar image must exist under the name imgFull, because UpdateImgFull writes to
        // it.
        imgFull = ImgDict["imgFull"];
    }

    private void SendControl(GameObject go, bool b) {
        // Matching is by GameObject name, so scene objects must carry exactly these names. The W,
        // G and A pedal buttons collapse onto the same Throttle and Brake events, so the receiver
        // cannot tell which set was touched.
        switch(go.name) {
            case btnSteerLeft:
                if(OnSendMessage != null) OnSendMessage(ViewEvent.Left, b);
                break;
            case btnSteerRight:
                if(OnSendMessage != null) OnSendMessage(ViewEvent.Right, b);
                break;
            case btnFull:
                if(OnSendMessage != null) OnSendMessage(ViewEvent.Full, b);
                break;
            case btnBrakeW:
                if(OnSendMessage != null) OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnThrottleW:
                if(OnSendMessage != null) OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnBrakeG:
                if(OnSendMessage != null) OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnThrottleG:
                if(OnSendMessage != null) OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnThrottleA:
                if(OnSendMessage != null) OnSendMessage(ViewEvent.Throttle, b);
                break;
            case btnBrakeA:
                if(OnSendMessage != null) OnSendMessage(ViewEvent.Brake, b);
                break;
            case btnHorn:
                if(OnSendMessage != null) OnSendMessage(ViewEvent.Horn, b);
                break;
            case btnCamera:
                if(OnSendMessage != null) OnSendMessage(ViewEvent.CameraChange, b);
                break;
        }
    }

    private void OnUp(GameObject go) {
        SendControl(go, false);
    }

    private void OnDown(GameObject go) {
        SendControl(go, true);
    }

    //更新nitro条
    public void UpdateImgFull(float f) {
        // The value is scaled by a tenth before it fills the bar: f = 10 gives a full bar and f =
        // 5 gives half.
        imgFull.fillAmount = f * 0.1f;
    }

    protected override bool HandButton(GameObject btn) {
        // A true from the base means the click was already handled there, so this view's own
        // switch is skipped.
        if(base.HandButton(btn) == true) {
            return true;
        }

        switch(btn.name) {
            case "btnPause":
                OnSendMessage(ViewEvent.Pause, null);
                break;
        }

        return true;
    }

}
