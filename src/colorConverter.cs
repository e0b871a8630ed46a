using System.Globalization;
using UnityEngine;

public class colorConverter {

    //red, green and blue from the first six hex digits, alpha from 0 to 255
    public static Color HexToColor (string hex, int alpha) {
        int rgb = int.Parse (hex.Substring (0, 6), NumberStyles.HexNumber);
        return new Color ((rgb >> 16) / 255f, (rgb >> 8 & 255) / 255f, (rgb & 255) / 255f, alpha / 255f);
    }
}
