using UnityEngine;
using UnityEngine.SceneManagement;

public class MapViewPresenter : Presenter<MapView> {
    private void Update() {
        GameMgr mgr = GameMgr.Instance;
        view.UpdatePlayCoins(mgr.coins);
        view.UpdatePlayerTickets(mgr.tickets);
        for(int i = 0; i < mgr.locked.Length; i++) {
            view.UpdateImgLocked(i, mgr.locked[i]);
            view.UpdateTextPrice(i, mgr.price[i]);
        }
        for(int i = 0; i < mgr.best.Length; i++) {
            view.UpdateTextScore(i, mgr.best[i]);
        }
        view.SetMapBgPos(mgr.map);
        view.SetMapBg2Pos(mgr.type);
    }

    protected override void HandMessage(ViewEvent e, object data) {
        base.HandMessage(e, data);
        GameMgr mgr = GameMgr.Instance;
        switch(e) {
            case ViewEvent.SelectedMap:
                mgr.map = (int)data;
                break;
            case ViewEvent.SelectedType:
                mgr.type = (int)data;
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
                if(mgr.coins < mgr.price[id]) {
                    FindObjectOfType<TipViewPresenter>().Show("Not enough coins");
                    break;
                }
                mgr.coins -= mgr.price[id];
                mgr.locked[id] = false;
                break;
            case ViewEvent.LoadScene:
                view.load.SetActive(true);
                SceneManager.LoadScene(1);
                break;
            case ViewEvent.OpenShop:
                FindObjectOfType<ShopView>().ShowPanel();
                break;
        }
    }
}
