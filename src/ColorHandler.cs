using UnityEngine;

public class ColorHandler {
    //the blue of the toasts
    public static Color defaultColor = colorConverter.HexToColor ("2196F3", 255);
    public static Color darkColor = colorConverter.HexToColor ("272727", 255);
}
