using UnityEngine;
using MaterialUI;

/**
 * this is used in the tutorial swipehandling, swiping between tabs at the top
 */

public class SwipeReceiverTut : MonoBehaviour {
		//screenview from materialui
		public MaterialUI.ScreenView screenV;

		void OnSwipeLeft(){
				screenV.BackMod ();
		}

		void OnSwipeRight(){
				// Wraps across four screens, so swiping right from screen 3 goes to screen 0.
				screenV.Transition ((screenV.currentScreen + 1) % 4);
		}
}
