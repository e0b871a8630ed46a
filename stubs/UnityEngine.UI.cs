// Stand-in for Unity's UI and events (UnityEngine.UI, UnityEngine.Events): the widgets and events the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events {
    public delegate void UnityAction ();
    public delegate void UnityAction<T0> (T0 arg0);

    public abstract class UnityEventBase {
        internal List<Delegate> calls = new List<Delegate> ();

        //a copied widget gets its own listeners
        internal UnityEventBase copy () {
            UnityEventBase e = (UnityEventBase)MemberwiseClone ();
            e.calls = new List<Delegate> (calls);
            return e;
        }
    }

    public class UnityEvent : UnityEventBase {
        public void AddListener (UnityAction call) {
            calls.Add (call);
        }

        public void Invoke () {
            foreach (UnityAction call in calls.ToArray ()) {
                call ();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase {
        public void AddListener (UnityAction<T0> call) {
            calls.Add (call);
        }

        public void Invoke (T0 arg0) {
            foreach (UnityAction<T0> call in calls.ToArray ()) {
                call (arg0);
            }
        }
    }
}

namespace UnityEngine.UI {
    using UnityEngine.Events;

    public class Graphic : Behaviour {
        public Color color = Color.white;

        public CanvasRenderer canvasRenderer {
            get { return GetComponent<CanvasRenderer> () ?? gameObject.AddComponent<CanvasRenderer> (); }
        }

        //sets the renderer's alpha; the fade itself is not drawn
        public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) {
            canvasRenderer.SetAlpha (alpha);
        }
    }

    public class Image : Graphic {
        public Sprite sprite;
    }

    public class Text : Graphic {
        public string text = "";
    }

    public class Selectable : Behaviour {
        public bool interactable = true;
    }

    /// <summary>
    /// Only a list of listeners in this stub; Unity's Button ignores a press while it is inactive
    /// or not interactable, a check that here falls to whoever invokes onClick.
    /// </summary>
    public class Button : Selectable {
        public UnityEvent onClick = new UnityEvent ();
    }

    public class InputField : Selectable {
        string value = "";
        public UnityEvent<string> onValueChanged = new UnityEvent<string> ();

        public string text {
            get { return value; }
            set {
                if (this.value != value) {
                    this.value = value;
                    onValueChanged.Invoke (value);
                }
            }
        }
    }
}
