/*
 * Opens the menu when its scene starts, shows coins and tickets on every frame, and opens the
 * shop, map or share panel on its events after the base handler runs.
 */
using UnityEngine;

public class MenuViewPresenter : Presenter<MenuView> {
    //the menu opens when its scene starts
    private void Start() {
        view.ShowPanel();
    }

    private void Update() {
        view.UpdateInfo(GameMgr.Instance.coins, GameMgr.Instance.tickets);
    }

    protected override void HandMessage(ViewEvent viewEvent, object data) {
        base.HandMessage(viewEvent, data);
        switch(viewEvent) {
            case ViewEvent.Shop:
                FindObjectOfType<ShopView>().ShowPanel();
                break;
            case ViewEvent.Next:
                FindObjectOfType<MapView>().ShowPanel();
                break;
            case ViewEvent.MoreGame:
                FindObjectOfType<ShareView>().ShowPanel();
                // MoreGame opens the share prompt and calls HideYesNo, while Exit opens the same
                // prompt without that call.
                FindObjectOfType<ShareView>().HideYesNo();
                break;
            case ViewEvent.Exit:
                FindObjectOfType<ShareView>().ShowPanel();
                break;
        }
    }
}
