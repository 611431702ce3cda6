using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the panels. ViewObject, the first child, is the panel; this object stays active so its
/// presenter keeps running.
/// </summary>
public class ViewMono : MonoBehaviour {
    public GameObject ViewObject;
    public Dictionary<string, Button> ButtonDict = new Dictionary<string, Button>();
    public Dictionary<string, Image> ImgDict = new Dictionary<string, Image>();
    public Dictionary<string, Text> TextDict = new Dictionary<string, Text>();
    public System.Action<ViewEvent, object> OnSendMessage;

    protected virtual void Awake() {
        InitPanel();
    }

    //the panel's components by name, inactive ones included; each click goes to HandButton
    protected virtual void InitPanel() {
        ViewObject = transform.GetChild(0).gameObject;
        foreach(Button item in ViewObject.GetComponentsInChildren<Button>(true)) {
            ButtonDict[item.name] = item;
            item.onClick.AddListener(() => HandButton(item.gameObject));
        }
        foreach(Image item in ViewObject.GetComponentsInChildren<Image>(true)) {
            ImgDict[item.name] = item;
        }
        foreach(Text item in ViewObject.GetComponentsInChildren<Text>(true)) {
            TextDict[item.name] = item;
        }
    }

    public virtual void ShowPanel() {
        ViewObject.SetActive(true);
    }

    public virtual void HidePanel() {
        ViewObject.SetActive(false);
    }

    /// <summary>
    /// No shared buttons: answers false so each view handles its own.
    /// </summary>
    protected virtual bool HandButton(GameObject btn) {
        return false;
    }

    public void SetButtonActive(string name, bool b) {
        ButtonDict[name].gameObject.SetActive(b);
    }
}
