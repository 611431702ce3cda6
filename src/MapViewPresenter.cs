/*
 * Keeps the map panel in step with GameMgr by copying coins, tickets, lock states, prices, best
 * scores and the selected map and type into the view on each Update. HandMessage stores the
 * selections, moves from the map sub-panel to the type sub-panel, returns to the menu, buys a
 * lockable map with coins and loads race scene 1. Since GameMgr is static, the selections outlast
 * the scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MapViewPresenter : Presenter<MapView> {
    private void Update() {
        GameMgr gameMgr = GameMgr.Instance;
        view.UpdatePlayerCoins(gameMgr.coins);
        view.UpdatePlayerTickets(gameMgr.tickets);
        // The bound comes from locked while price is read at the same index, so both arrays must
        // be the same length; there are two of each.
        for(int i = 0; i < gameMgr.locked.Length; i++) {
            view.UpdateImgLocked(i, gameMgr.locked[i]);
            view.UpdateTextPrice(i, gameMgr.price[i]);
        }
        // There is one best score per type, four in all.
        for(int i = 0; i < gameMgr.best.Length; i++) {
            view.UpdateTextScore(i, gameMgr.best[i]);
        }
        view.SetMapBgPos(gameMgr.map);
        view.SetMapBg2Pos(gameMgr.type);
    }

    protected override void HandMessage(ViewEvent viewEvent, object data) {
        base.HandMessage(viewEvent, data);
        GameMgr gameMgr = GameMgr.Instance;
        switch(viewEvent) {
            case ViewEvent.SelectedMap:
                gameMgr.map = (int)data;
                break;
            case ViewEvent.SelectedType:
                gameMgr.type = (int)data;
                break;
            case ViewEvent.Next:
                view.ShowImgType();
                break;
            case ViewEvent.Back:
                view.HidePanel();
                FindObjectOfType<MenuView>().ShowPanel();
                break;
            case ViewEvent.Locked:
                int id = (int)data;
                // Here data is the map's index. With 1000 coins and a price of 2000, a tip is
                // shown and nothing changes; with 2500 coins the coins drop to 500 and the map
                // unlocks.
                if(gameMgr.coins < gameMgr.price[id]) {
                    FindObjectOfType<TipViewPresenter>().Show("Not enough coins");
                    break;
                }
                gameMgr.coins -= gameMgr.price[id];
                gameMgr.locked[id] = false;
                break;
            case ViewEvent.LoadScene:
                // The loading object is shown before the scene changes.
                view.load.SetActive(true);
                SceneManager.LoadScene(1);
                break;
            case ViewEvent.OpenShop:
                FindObjectOfType<ShopView>().ShowPanel();
                break;
        }
    }
}
