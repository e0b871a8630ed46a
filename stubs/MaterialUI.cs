// Stand-in for MaterialUI (a Unity asset): the screen view, ripple, toasts, dialogs and icons the game calls.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace MaterialUI {
    public class ScreenView : MonoBehaviour {
        public GameObject[] screens;
        public int currentScreen;

        //shows screen i and hides the others
        public void Transition (int screenIndex) {
            currentScreen = screenIndex;
            for (int i = 0; i < screens.Length; i++) {
                screens[i].SetActive (i == screenIndex);
            }
        }

        //the screen before, staying on screen 0
        public void BackMod () {
            Transition (Math.Max (currentScreen - 1, 0));
        }
    }

    public class MaterialRipple : MonoBehaviour {
    }

    public class ImageData {
    }

    public static class MaterialIconHelper {
        public static ImageData GetIcon (string iconName) {
            return new ImageData ();
        }
    }

    public static class ToastManager {
        public static void Show (string content, float duration, Color panelColor, Color textColor, int fontSize, Transform parent) {
            Console.WriteLine ("toast: " + content);
        }
    }

    public static class DialogManager {
        //a dialog object holding a button named buttonText; clicking it closes the dialog, then calls onDismiss
        public static void ShowAlert (string bodyText, Action onDismissiveButtonClicked, string dismissiveButtonText, string titleText, ImageData icon) {
            Console.WriteLine ("dialog: " + titleText + ": " + bodyText + " [" + dismissiveButtonText + "]");
            GameObject dialog = new GameObject ("dialog");
            Button button = new GameObject (dismissiveButtonText).AddComponent<Button> ();
            button.transform.SetParent (dialog.transform);
            button.onClick.AddListener (() => {
                UnityEngine.Object.Destroy (dialog);
                onDismissiveButtonClicked ();
            });
        }
    }
}
