/*
 * Runs the main menu. Clicks become ViewEvents for the presenter added in Start. Showing the panel
 * restores normal time, starts a looping text pulse and slides the exit, more and play buttons
 * into place. The buttons' resting positions are captured once in Start, and every slide is
 * measured from them. Pressing play runs a short hop-and-drop animation, then after 0.3 seconds
 * sends Next and hides the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MenuView : ViewMono {
    //按钮
    public const string btnMore = "btnMore";
    public const string btnPlay = "btnPlay";
    public const string btnExit = "btnExit";
    public const string btnRate = "btnRate";
    public const string btnShare = "btnShare";
    public const string btnRank = "btnRank";
    public const string btnLevel = "btnLevel";
    public const string btnGetFree = "btnGetFree";
    public const string btnGame1 = "btnGame1";

    public const string txtTickets = "txtTickets";

    //组件
    public Text txt;

    //特效
    private RectTransform btnExitRct;
    private Vector3 btnExitPos;

    private RectTransform btnMoreRct;
    private Vector3 btnMorePos;

    private RectTransform btnPlayRct;
    private Vector3 btnPlayPos;

    /// <summary>
    /// The resting local positions are read here, before ShowPanel's slide-in can move the buttons.
    /// They are reused as the targets for every later show.
    /// </summary>
    private void Start() {
        gameObject.AddComponent<MenuViewPresenter>();

        btnExitRct = ButtonDict[btnExit].GetComponent<RectTransform>();
        btnMoreRct = ButtonDict[btnMore].GetComponent<RectTransform>();
        btnPlayRct = ButtonDict[btnPlay].GetComponent<RectTransform>();

        btnExitPos = btnExitRct.localPosition;
        btnMorePos = btnMoreRct.localPosition;
        btnPlayPos = btnPlayRct.localPosition;
    }

    public override void ShowPanel() {
        base.ShowPanel();

        // Other screens, such as the game-over panel, set the time scale to 0. WaitForSeconds in
        // Show runs on scaled time, so without this reset the slide-in would never begin.
        Time.timeScale = 1;

        // The coroutine is started by name so that StopCoroutine with the same name in HidePanel
        // can end its endless loop.
        StartCoroutine("TextAni");

        //显示特效
        StartCoroutine(Show());
    }

    public override void HidePanel() {
        base.HidePanel();

        StopCoroutine("TextAni");
    }

    protected override bool HandButton(GameObject btn) {
        if(base.HandButton(btn) == true) {
            return true;
        }

        switch(btn.name) {
            case "btnShop":
                OnSendMessage(ViewEvent.Shop, null);
                break;
            case btnPlay:
                //动画
                Vector3 playFrom = btnPlayRct.localPosition;
                UIAnimation.Instance.TransformPosition(btnPlayRct,
                    playFrom, playFrom + new Vector3(0, 20, 0), 0.1f);
                UIAnimation.Instance.TransformPosition(btnPlayRct,
                    playFrom + new Vector3(0, 20, 0), playFrom + new Vector3(0, -200, 0), 0.2f, 0.1f);
                StartCoroutine(Play());
                break;
            case btnMore:
                OnSendMessage(ViewEvent.MoreGame, null);
                break;
            case btnExit:
                OnSendMessage(ViewEvent.Exit, null);
                break;
            case btnGame1:
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case btnRate:
                OnSendMessage(ViewEvent.Rate, null);
                break;
            case btnShare:
                OnSendMessage(ViewEvent.Share, null);
                break;
            case btnRank:
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case btnLevel:
                OnSendMessage(ViewEvent.Level, null);
                break;
            case btnGetFree:
                GameMgr.Instance.freeType = Free.FreeCoins;
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
        }

        return true;
    }

    IEnumerator Play() {
        yield return new WaitForSeconds(0.3f);
        OnSendMessage(ViewEvent.Next, null);
        HidePanel();
    }

    IEnumerator TextAni() {
        float time = 0;
        bool add = false;
        txt.fontSize = 25;

        while(true) {
            // The direction flips at the ends of the 25–35 range: the size grows from 25 until it
            // reaches 35, then shrinks back. Lerp clamps, so once time passes 0.5 the size holds
            // at 35 and then starts falling. At time 0.25 the size is 30, and one full pulse takes
            // about a second.
            if(txt.fontSize == 25) {
                add = true;
            }
            else if(txt.fontSize == 35) {
                add = false;
            }
            if(add) {
                time += Time.deltaTime;
            }
            else {
                time -= Time.deltaTime;
            }

            txt.fontSize = (int)Mathf.Lerp(25, 35, time / 0.5f);
            yield return 1;
        }
    }

    public void UpdateInfo(int coins, int tickets) {
        TextDict["txtPlayerTickets"].text = tickets.ToString();
        TextDict["txtPlayerCoins"].text = coins.ToString();
    }

    IEnumerator Show() {
        yield return new WaitForSeconds(0.2f);

        // Each button starts off its rest position (200 units to the right, or 200 below for play)
        // and overshoots 50 units past its rest in 0.3 s. The next three calls pass 0.3 as an
        // extra argument, matching that duration, and bring each button back to rest in 0.1 s.
        UIAnimation.Instance.TransformPosition(btnExitRct,
            btnExitPos + new Vector3(200, 0, 0), btnExitPos + new Vector3(50, 0, 0), 0.3f);
        UIAnimation.Instance.TransformPosition(btnMoreRct,
            btnMorePos + new Vector3(200, 0, 0), btnMorePos + new Vector3(50, 0, 0), 0.3f);
        UIAnimation.Instance.TransformPosition(btnPlayRct,
            btnPlayPos + new Vector3(0, -200, 0), btnPlayPos + new Vector3(0, 50, 0), 0.3f);

        UIAnimation.Instance.TransformPosition(btnExitRct,
                btnExitPos + new Vector3(50, 0, 0), btnExitPos, 0.1f, 0.3f);
        UIAnimation.Instance.TransformPosition(btnMoreRct,
                btnMorePos + new Vector3(50, 0, 0), btnMorePos, 0.1f, 0.3f);
        UIAnimation.Instance.TransformPosition(btnPlayRct,
                btnPlayPos + new Vector3(0, 50, 0), btnPlayPos, 0.1f, 0.3f);
    }
}
