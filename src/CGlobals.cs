/*
 * Static state shared across scenes: selected level, level-advance flag, control-mode and sound
 * flags.
 */
using UnityEngine;

public static class CGlobals {
    public static int current_lvl = 10;
    public static bool isNextLevel = false;
    public static bool isStaring = false;



    public static bool isTilt = false;

    public static bool eng_sound = true;

}
