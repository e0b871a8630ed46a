/*
 * Locks and restyles the unlock button once the saved purchase info says the app is upgraded,
 * checking both on enable and on start. When the "Was Bought" pref is positive, a thank-you toast
 * also shows, and the key is then deleted so it appears once.
 */
using UnityEngine;
using UnityEngine.UI;
using MaterialUI;


public class UnlockButtonHandler : MonoBehaviour {

		public Button unlockButton;
		public Text unlockText;
		public Image unlockButtonImage;

		void OnEnable () {
				SetAsUnlocked ();
		}

	// Use this for initialization
	void Start () {
				SetAsUnlocked ();
	}

		public void SetAsUnlocked(){
				// When isUpgraded is false nothing is touched, so the button keeps whatever state
				// it already has.
				if (TaskManager.pdata.GetValue <PurchaseHandler> ("BuysInfo").isUpgraded) {
						unlockButton.interactable = false;
						unlockButtonImage.color = colorConverter.HexToColor ("272727FF", 255);
						unlockText.text = "Upgraded :)";
						if(PlayerPrefs.GetInt("Was Bought") > 0){
							ToastManager.Show("Thank You For Your Support", 2.0f
							,colorConverter.HexToColor ("FFFFFF", 255), colorConverter.HexToColor ("2196F3", 255), 12, null);

							PlayerPrefs.DeleteKey("Was Bought");
						}
				}
		}
		
		// Update is called once per frame
		void Update () {
		
		}
}
