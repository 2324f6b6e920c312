/*
 * Maps team numbers to HUD colors by offsetting into a three-entry array, so team -1 gives white,
 * 0 gives red and 1 gives blue. Any other value falls outside the array.
 */
using UnityEngine;

public static class HUDColorsUtil
{
    public static Color GrayTransparent { get { return grayTransparent; } }

    private static Color[] colors = new Color[] {Color.white, Color.red, Color.blue};
    private static Color grayTransparent = new Color(0.5f, 0.5f, 0.5f, 0.5f);

    public static Color GetColorByTeam(int team)
    {
        return colors[team + 1];
    }
}
