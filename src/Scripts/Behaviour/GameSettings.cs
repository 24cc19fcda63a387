/*
 * Menu choices live in static fields that survive scene loads; generators read them when they are
 * created.
 */
using UnityEngine;

public static class GameSettings
{
    public static float difficulty = 1;
    public static int mode = 1;
}
