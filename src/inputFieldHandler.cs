/*
 * Tints this object's Image with the dark color when the DefaultColor preference is 1, and with
 * the default color otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class inputFieldHandler : MonoBehaviour
{
    InputField inputField;

    void Awake () {
        if(PlayerPrefs.GetInt("DefaultColor") == 1){
            GetComponent<Image>().color = ColorHandler.darkColor;
        }
        else{
            GetComponent<Image>().color = ColorHandler.defaultColor;
        }
        inputField = GetComponent<InputField> ();        
    }

    // Update is called once per frame
    void Update () {
		
	}
}
