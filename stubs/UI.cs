// Stand-in for Unity's UI, events and pointer input: only the members that the game, its start and its tests call.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
    /// <summary>
    /// Fires onClick with no check, unlike Unity, which ignores clicks on an inactive or
    /// non-interactable button.
    /// </summary>
    public class Button : Component, IPointerClickHandler {
        public UnityEvent onClick = new UnityEvent();
        public void OnPointerClick(PointerEventData eventData) => onClick.Invoke();
    }

    public class Image : Component {
        private float fill = 1;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Component {
        public string text = "";
        public int fontSize;
    }

    public class Dropdown : Component {
        private int current;
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        public int value {
            get => current;
            // Notifies on every set, unlike Unity, which clamps to the options and skips an
            // unchanged value.
            set {
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.Events {
    public class UnityEvent {
        private Action calls;
        public void AddListener(Action call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }

    public class UnityEvent<T> {
        private Action<T> calls;
        public void AddListener(Action<T> call) => calls += call;
        public void Invoke(T value) => calls?.Invoke(value);
    }
}

namespace UnityEngine.EventSystems {
    public class PointerEventData {
    }

    public interface IPointerDownHandler {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler {
        void OnPointerClick(PointerEventData eventData);
    }

    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
    }
}
