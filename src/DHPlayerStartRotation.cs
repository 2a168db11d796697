/*
 * Maps each listed scene name to a fixed Y value through a static switch; the class holds no
 * state.
 */
using UnityEngine;

public class DHPlayerStartRotation
{
    public DHPlayerStartRotation()
    {
    }

    public static float GetY(string InSceneName)
    {
        switch (InSceneName)
        {
            case "DHChapter2_1":   return 270f;
            case "DHChapter2_2":   return 90f;
            case "DHChapter2_3":   return 90f;
            case "DHChapter2_4":   return 270f;
            case "DHChapter2_5":   return 180f;
            case "DHChapter2_6":   return 0f;
            // Any other scene name, including null, returns 0, the same value as DHChapter2_6.
            default:               return 0f;
        }
    }
}
