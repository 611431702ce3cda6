using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Reports a press and a release on its object.
/// </summary>
public class EventTriggerListener : EventTrigger {
    public System.Action<GameObject> onDown;
    public System.Action<GameObject> onUp;

    public override void OnPointerDown(PointerEventData eventData) {
        if(onDown != null) onDown(gameObject);
    }

    public override void OnPointerUp(PointerEventData eventData) {
        if(onUp != null) onUp(gameObject);
    }
}
