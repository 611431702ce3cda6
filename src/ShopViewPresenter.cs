/*
 * Copies coins and tickets into the shop on every frame, hides the shop on Back, and on a Shop
 * event tries a store purchase, adding coins when it is paid or showing a tip when it is not.
 */
using UnityEngine;

public class ShopViewPresenter : Presenter<ShopView> {
    private void Update() {
        view.txtPlayerCoins.text = GameMgr.Instance.coins.ToString();
        view.txtPlayerTickets.text = GameMgr.Instance.tickets.ToString();
    }

    protected override void HandMessage(ViewEvent viewEvent, object data) {
        base.HandMessage(viewEvent, data);
        switch(viewEvent) {
            case ViewEvent.Back:
                view.HidePanel();
                break;
            case ViewEvent.Shop:
                //item i brings (i + 1) x 1000 coins
                int item = (int)data;
                // Item 2, once paid, adds 3000 coins.
                if(InAppStore.Buy(item)) GameMgr.Instance.coins += (item + 1) * 1000;
                else FindObjectOfType<TipViewPresenter>().Show("Purchase not completed");
                break;
        }
    }
}
