/*
 * The shop screen. Ten item buttons send a Shop event with their index 0–9, and the back and
 * free-coin buttons send their own events to the presenter added in Awake. While the shop is shown
 * the object at CarPos is hidden, and hiding the shop shows it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopView : ViewMono {
    public Transform CarPos;
    [HideInInspector]
    public Text txtPlayerTickets;
    [HideInInspector]
    public Text txtPlayerCoins;

    protected override void Awake() {
        base.Awake();

        // These texts are cached after base.Awake, and the lookups need TextDict to hold these
        // names by then. They are hidden from the inspector because they are set here.
        txtPlayerTickets = TextDict["txtPlayerTickets"];
        txtPlayerCoins = TextDict["txtPlayerCoins"];

        gameObject.AddComponent<ShopViewPresenter>();
    }

    public override void ShowPanel() {
        base.ShowPanel();

        CarPos.gameObject.SetActive(false);
    }

    public override void HidePanel() {
        base.HidePanel();

        CarPos.gameObject.SetActive(true);
    }

    protected override bool HandButton(GameObject btn) {
        // This override does not consult base.HandButton first, so every click reaches this switch
        // directly. Names that match no case fall through and still return true.
        switch(btn.name) {
            case "btnBack":
                OnSendMessage(ViewEvent.Back, null);
                break;
            case "btnShopItem0":
                OnSendMessage(ViewEvent.Shop, 0);
                break;
            case "btnShopItem1":
                OnSendMessage(ViewEvent.Shop, 1);
                break;
            case "btnShopItem2":
                OnSendMessage(ViewEvent.Shop, 2);
                break;
            case "btnShopItem3":
                OnSendMessage(ViewEvent.Shop, 3);
                break;
            case "btnShopItem4":
                OnSendMessage(ViewEvent.Shop, 4);
                break;
            case "btnShopItem5":
                OnSendMessage(ViewEvent.Shop, 5);
                break;
            case "btnShopItem6":
                OnSendMessage(ViewEvent.Shop, 6);
                break;
            case "btnShopItem7":
                OnSendMessage(ViewEvent.Shop, 7);
                break;
            case "btnShopItem8":
                OnSendMessage(ViewEvent.Shop, 8);
                break;
            case "btnShopItem9":
                OnSendMessage(ViewEvent.Shop, 9);
                break;
            case "btnGetFreeCoins":
                GameMgr.Instance.freeType = Free.FreeCoins;
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
        }
        return true;
    }
}
