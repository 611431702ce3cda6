/*
 * Drives the map and mode selection screen. Clicks on map buttons 0–3 and type buttons 0–3 are
 * sent as SelectedMap and SelectedType, with the index as payload. Other buttons send navigation,
 * unlock, shop and free-coin events. The presenter added in Awake answers through the public
 * Update and Set methods, which look up images, texts and buttons by building names such as
 * "btnMap" plus an index. The car container is hidden while this panel is shown, and the imgScene
 * and imgType sub-panels are shown one at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapView : ViewMono {
    //按钮
    public const string btnMap0 = "btnMap0";
    public const string btnMap1 = "btnMap1";
    public const string btnMap2 = "btnMap2";
    public const string btnMap3 = "btnMap3";
    public const string btnType0 = "btnType0";
    public const string btnType1 = "btnType1";
    public const string btnType2 = "btnType2";
    public const string btnType3 = "btnType3";
    public const string btnPlay = "btnPlay";
    public const string btnNext = "btnNext";
    public const string btnBack = "btnBack";
    public const string btnBack1 = "btnBack1";
    public const string btnLocked0 = "btnLocked0";
    public const string btnLocked1 = "btnLocked1";
    public const string btnGetFreeCoins = "btnGetFreeCoins";

    //组件

    public GameObject load;
    //车
    public GameObject carContatiner;

    protected override void Awake() {
        base.Awake();

        gameObject.AddComponent<MapViewPresenter>();
    }

    public override void ShowPanel() {
        base.ShowPanel();
        // The car display and this panel swap visibility: showing the map hides the car, and
        // HidePanel restores it.
        carContatiner.SetActive(false);
    }

    public override void HidePanel() {
        base.HidePanel();
        carContatiner.SetActive(true);
    }

    protected override bool HandButton(GameObject btn) {
        if(base.HandButton(btn) == true) {
            return true;
        }

        switch(btn.name) {
            case btnMap0:
                // The map index is the digit in the button name and is passed as the payload.
                OnSendMessage(ViewEvent.SelectedMap, 0);
                break;
            case btnMap1:
                OnSendMessage(ViewEvent.SelectedMap, 1);
                break;
            case btnMap2:
                OnSendMessage(ViewEvent.SelectedMap, 2);
                break;
            case btnMap3:
                OnSendMessage(ViewEvent.SelectedMap, 3);
                break;

            case btnType0:
                OnSendMessage(ViewEvent.SelectedType, 0);
                break;
            case btnType1:
                OnSendMessage(ViewEvent.SelectedType, 1);
                break;
            case btnType2:
                OnSendMessage(ViewEvent.SelectedType, 2);
                break;
            case btnType3:
                OnSendMessage(ViewEvent.SelectedType, 3);
                break;

            case btnPlay:
                OnSendMessage(ViewEvent.LoadScene, null);
                break;
            case btnNext:
                OnSendMessage(ViewEvent.Next, null);
                break;
            case btnBack:
                OnSendMessage(ViewEvent.Back, null);
                break;
            // This back button stays inside the view: it swaps from the type sub-panel back to the
            // scene sub-panel without sending a message.
            case btnBack1:
                ShowImgScene();
                break;
            case btnLocked0:
                OnSendMessage(ViewEvent.Locked, 0);
                break;
            case btnLocked1:
                OnSendMessage(ViewEvent.Locked, 1);
                break;
            case btnGetFreeCoins:
                // The reward kind is stored on GameMgr before the event goes out, so whoever
                // handles FreeCoins can read which reward was asked for.
                GameMgr.Instance.freeType = Free.FreeCoins;
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            case "btnGetCoins":
                OnSendMessage(ViewEvent.OpenShop, null);
                break;
        }

        return true;
    }

    //更新地图背景位置
    public void SetMapBgPos(int i) {
        // Moves the highlight image onto the chosen map button; for i = 2 it reads the position of
        // btnMap2. The index must match an existing button name.
        ImgDict["imgMapbg"].rectTransform.position = ButtonDict["btnMap" + i].GetComponent<RectTransform>().position;
    }

    //更新关卡背景位置
    public void SetMapBg2Pos(int i) {
        ImgDict["imgMapbg2"].rectTransform.position = ButtonDict["btnType" + i].GetComponent<RectTransform>().position;
    }

    //更新playerCoins
    public void UpdatePlayerCoins(int coins) {
        TextDict["txtPlayerCoins"].text = coins.ToString();
    }

    //更新Tickets
    public void UpdatePlayerTickets(int tickets) {
        TextDict["txtPlayerTickets"].text = tickets.ToString();
    }

    //更新是否锁住
    public void UpdateImgLocked(int id, bool b) {
        // b = true shows the lock button for that id, and false hides it.
        ButtonDict["btnLocked" + id].gameObject.SetActive(b);
    }

    //更新地点 价格
    public void UpdateTextPrice(int id, int price) {
        TextDict["txtMapPrice" + id].text = price.ToString();
    }

    //更新分数
    public void UpdateTextScore(int id, int score) {
        TextDict["txtTypeScore" + id].text = score.ToString();
    }

    //显示type
    public void ShowImgType() {
        // imgType and imgScene are shown one at a time; ShowImgScene does the inverse.
        ImgDict["imgType"].gameObject.SetActive(true);
        ImgDict["imgScene"].gameObject.SetActive(false);
    }

    //显示scene
    public void ShowImgScene() {
        ImgDict["imgScene"].gameObject.SetActive(true);
        ImgDict["imgType"].gameObject.SetActive(false);
    }
}
