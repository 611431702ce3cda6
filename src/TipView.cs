/*
 * A message popup: UpdateTipMess sets its text, and each ShowPanel plays the tip animation on the
 * view's RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipView : ViewMono {

    public const string txtMessage = "txtMessage";

    protected override void Awake() {
        base.Awake();

        gameObject.AddComponent<TipViewPresenter>();
    }

    //更新文字
    public void UpdateTipMess(string message) {
        TextDict[txtMessage].text = message;
    }

    public override void ShowPanel() {
        base.ShowPanel();
        UIAnimation.Instance.TipViewAni(ViewObject.GetComponent<RectTransform>());
    }
}
